// Stand-in for the DockPanel Suite's DockPanel (namespace WeifenLuo.WinFormsUI), which no registry serves here:
// only the members that dotNetStiEditor calls. Each shown content is a tab; the layout is one XML document.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace WeifenLuo.WinFormsUI
{
	/// <summary>
	/// Shows each non-hidden content as a tab of one TabControl and saves only AllowRedocking and
	/// each content's key, hidden and active flags, where the library lays out docked panes and
	/// floating windows.
	/// </summary>
	public enum DocumentStyles { DockingWindow }

	public delegate DockContent DeserializeDockContent(string persistString);

	public class DockPanel : Control
	{
		private readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
		internal readonly List<DockContent> Contents = new List<DockContent>();

		public DockPanel()
		{
			Controls.Add(tabs);
		}

		/// <summary>
		/// Stored but never read in this stub, unlike the library, which lays out documents by this
		/// style.
		/// </summary>
		public DocumentStyles DocumentStyle { get; set; }
		public bool AllowRedocking { get; set; }
		public DockContent ActiveAutoHideContent { get; set; }

		public DockContent ActiveContent
		{
			get { return tabs.SelectedTab == null ? null : (DockContent)tabs.SelectedTab.Tag; }
		}

		internal void Arrange(DockContent active)
		{
			tabs.TabPages.Clear();
			foreach (DockContent content in Contents)
			{
				if (content.IsHidden)
					continue;
				content.Page.Text = content.Text;
				tabs.TabPages.Add(content.Page);
			}
			if (active != null && tabs.TabPages.Contains(active.Page))
				tabs.SelectedTab = active.Page;
		}

		public void SaveAsXml(Stream stream, Encoding encoding)
		{
			var writer = new XmlTextWriter(stream, encoding);
			writer.WriteStartElement("DockPanel");
			writer.WriteAttributeString("AllowRedocking", AllowRedocking.ToString());
			foreach (DockContent content in Contents)
			{
				writer.WriteStartElement("Content");
				writer.WriteAttributeString("PersistString", content.PersistString);
				writer.WriteAttributeString("IsHidden", content.IsHidden.ToString());
				writer.WriteAttributeString("IsActive", (content == ActiveContent).ToString());
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
			writer.Flush();
		}

		public void LoadFromXml(Stream stream, DeserializeDockContent deserializeContent)
		{
			var document = new XmlDocument();
			document.Load(stream);
			AllowRedocking = bool.Parse(document.DocumentElement.GetAttribute("AllowRedocking"));
			DockContent active = null;
			foreach (XmlElement element in document.DocumentElement.ChildNodes)
			{
				DockContent content = deserializeContent(element.GetAttribute("PersistString"));
				if (content == null)
					continue;
				content.DockPanel = this;
				content.IsHidden = bool.Parse(element.GetAttribute("IsHidden"));
				if (bool.Parse(element.GetAttribute("IsActive")))
					active = content;
			}
			Arrange(active);
		}
	}
}
