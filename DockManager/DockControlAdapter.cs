/*
 * Wraps a control as dockable content: the control fills the content and lends it its Text, and
 * GetPersistString returns the string set for saving the layout.
 */
using System.Windows.Forms;
using WeifenLuo.WinFormsUI;

namespace DockManager
{
	public class DockControlAdapter : DockContent
	{
		private Control innerControl;

		public Control InnerControl
		{
			get { return innerControl; }
			set
			{
				innerControl = value;
				value.Dock = DockStyle.Fill;
				Controls.Add(value);
				Text = value.Text;
			}
		}

		public string PersistString { get; set; }

		protected override string GetPersistString()
		{
			return PersistString;
		}
	}
}
