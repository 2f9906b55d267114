namespace dotNetStiEditor
{
	partial class WorkSpace
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.проигратьToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.проигратьСинхронноToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// flowLayoutPanel
			// 
			this.flowLayoutPanel.AutoScroll = true;
			this.flowLayoutPanel.ContextMenuStrip = this.contextMenuStrip1;
			this.flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanel.Name = "flowLayoutPanel";
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.проигратьToolStripMenuItem,
			this.проигратьСинхронноToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			// 
			// проигратьToolStripMenuItem
			// 
			this.проигратьToolStripMenuItem.Name = "проигратьToolStripMenuItem";
			this.проигратьToolStripMenuItem.Text = "Проиграть";
			this.проигратьToolStripMenuItem.Click += new System.EventHandler(this.проигратьToolStripMenuItem_Click);
			// 
			// проигратьСинхронноToolStripMenuItem
			// 
			this.проигратьСинхронноToolStripMenuItem.Name = "проигратьСинхронноToolStripMenuItem";
			this.проигратьСинхронноToolStripMenuItem.Text = "Проиграть синхронно";
			this.проигратьСинхронноToolStripMenuItem.Click += new System.EventHandler(this.проигратьСинхронноToolStripMenuItem_Click);
			// 
			// WorkSpace
			// 
			this.Controls.Add(this.flowLayoutPanel);
			this.Name = "WorkSpace";
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem проигратьToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem проигратьСинхронноToolStripMenuItem;
	}
}
