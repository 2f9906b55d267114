namespace dotNetStiEditor
{
	partial class Browser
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
			this.treeView = new System.Windows.Forms.TreeView();
			this.foreshorteningComboBox = new System.Windows.Forms.ComboBox();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.добавитьВБиблиотекуToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// treeView
			// 
			this.treeView.ContextMenuStrip = this.contextMenuStrip1;
			this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView.Name = "treeView";
			this.treeView.Sorted = true;
			this.treeView.TabIndex = 1;
			this.treeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_BeforeExpand);
			this.treeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseClick);
			this.treeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseDoubleClick);
			// 
			// foreshorteningComboBox
			// 
			this.foreshorteningComboBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.foreshorteningComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.foreshorteningComboBox.Name = "foreshorteningComboBox";
			this.foreshorteningComboBox.TabIndex = 0;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.добавитьВБиблиотекуToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			// 
			// добавитьВБиблиотекуToolStripMenuItem
			// 
			this.добавитьВБиблиотекуToolStripMenuItem.Name = "добавитьВБиблиотекуToolStripMenuItem";
			this.добавитьВБиблиотекуToolStripMenuItem.Text = "Добавить в библиотеку";
			this.добавитьВБиблиотекуToolStripMenuItem.Click += new System.EventHandler(this.добавитьВБиблиотекуToolStripMenuItem_Click);
			// 
			// Browser
			// 
			this.Controls.Add(this.treeView);
			this.Controls.Add(this.foreshorteningComboBox);
			this.Name = "Browser";
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private System.Windows.Forms.TreeView treeView;
		private System.Windows.Forms.ComboBox foreshorteningComboBox;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem добавитьВБиблиотекуToolStripMenuItem;
	}
}
