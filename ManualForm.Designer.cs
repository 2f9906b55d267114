namespace dotNetStiEditor
{
	partial class ManualForm
	{
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.textBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// textBox
			// 
			this.textBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox.Multiline = true;
			this.textBox.Name = "textBox";
			this.textBox.ReadOnly = true;
			this.textBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox.TabIndex = 0;
			// 
			// ManualForm
			// 
			this.ClientSize = new System.Drawing.Size(520, 400);
			this.Controls.Add(this.textBox);
			this.Name = "ManualForm";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private System.Windows.Forms.TextBox textBox;
	}
}
