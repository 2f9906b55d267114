// Stand-in for the DockPanel Suite's DockContent (namespace WeifenLuo.WinFormsUI): a form shown as a tab of a DockPanel.
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI
{
	public class DockContent : Form
	{
		private DockPanel dockPanel;
		private bool isHidden = true;
		internal readonly TabPage Page = new TabPage();

		public DockContent()
		{
			TopLevel = false;
			FormBorderStyle = FormBorderStyle.None;
			Dock = DockStyle.Fill;
			Page.Tag = this;
			Page.Controls.Add(this);
			Visible = true;
		}

		internal string PersistString
		{
			get { return GetPersistString(); }
		}

		protected virtual string GetPersistString()
		{
			return GetType().ToString();
		}

		public DockPanel DockPanel
		{
			get { return dockPanel; }
			set
			{
				if (dockPanel == value)
					return;
				DockPanel old = dockPanel;
				dockPanel = value;
				if (old != null)
				{
					old.Contents.Remove(this);
					old.Arrange(old.ActiveContent);
				}
				if (value != null)
					value.Contents.Add(this);
			}
		}

		public bool IsHidden
		{
			get { return isHidden; }
			set
			{
				isHidden = value;
				if (dockPanel != null)
					dockPanel.Arrange(dockPanel.ActiveContent);
			}
		}

		public void Show(DockPanel panel)
		{
			DockPanel = panel;
			isHidden = false;
			panel.Arrange(this);
		}

		public new void Hide()
		{
			IsHidden = true;
		}
	}
}
