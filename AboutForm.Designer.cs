namespace dotNetStiEditor
{
	partial class AboutForm
	{
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label
			// 
			this.label.Location = new System.Drawing.Point(12, 12);
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(260, 40);
			this.label.TabIndex = 0;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(197, 60);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 1;
			this.okButton.Text = "OK";
			// 
			// AboutForm
			// 
			this.AcceptButton = this.okButton;
			this.ClientSize = new System.Drawing.Size(284, 95);
			this.Controls.Add(this.label);
			this.Controls.Add(this.okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
		#endregion

		private System.Windows.Forms.Label label;
		private System.Windows.Forms.Button okButton;
	}
}
