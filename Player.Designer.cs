namespace dotNetStiEditor
{
	partial class Player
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
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.добавитьВРабочуюОбластьToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// timer
			// 
			this.timer.Enabled = true;
			this.timer.Interval = 150;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.добавитьВРабочуюОбластьToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			// 
			// добавитьВРабочуюОбластьToolStripMenuItem
			// 
			this.добавитьВРабочуюОбластьToolStripMenuItem.Name = "добавитьВРабочуюОбластьToolStripMenuItem";
			this.добавитьВРабочуюОбластьToolStripMenuItem.Text = "Добавить в рабочую область";
			this.добавитьВРабочуюОбластьToolStripMenuItem.Click += new System.EventHandler(this.добавитьВРабочуюОбластьToolStripMenuItem_Click);
			// 
			// Player
			// 
			this.ContextMenuStrip = this.contextMenuStrip1;
			this.Name = "Player";
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private System.Windows.Forms.Timer timer;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem добавитьВРабочуюОбластьToolStripMenuItem;
	}
}
