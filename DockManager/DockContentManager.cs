/*
 * Wraps Windows Forms controls as dock contents of a DockPanel and keeps their layout, together
 * with the main form's bounds, in one XML file next to the executable. The constructor can read a
 * default config once and keep its two XML parts as factories for fresh streams. In auto mode, the
 * form's Shown event loads the saved file (falling back to those defaults) and starts two timers:
 * one saves every 20 seconds, the other resyncs menu check marks every 2 seconds. FormClosing
 * saves once more, and Disposed stops the timers. A save writes the file only when the layout
 * bytes or the form bounds differ from what was last saved.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using WeifenLuo.WinFormsUI;

namespace DockManager
{
	/// <summary>
	/// Parameterless factory, used here for stream sources so that each call yields a new stream.
	/// </summary>
	public delegate T Getter<T>();

	public class DockContentManager : IDisposable
	{
		private readonly string DefaultLayoutFileName = "Layout.user.config";
		/// <summary>
		/// Each control maps to at most one adapter, since AddControl writes through the indexer
		/// and replaces any earlier entry.
		/// </summary>
		private readonly Dictionary<Control, DockControlAdapter> ControlsAndAdapters = new Dictionary<Control, DockControlAdapter>();
		private readonly List<ToolStripMenuItem> menuItems = new List<ToolStripMenuItem>();
		private readonly List<ToolStripMenuItem> fixItems = new List<ToolStripMenuItem>();

		/// <summary>
		/// Set only when the constructor's config source returned a stream. Each call builds a new
		/// MemoryStream over the captured string, so disposing one loaded stream does not affect
		/// later loads.
		/// </summary>
		private Getter<Stream> mainGetter;
		private Getter<Stream> layoutGetter;

		public DockContentManager(DockPanel dockPanel, Form mainForm, bool isAuto, Getter<Stream> configs)
		{
			this.dockPanel = dockPanel;
			this.mainForm = mainForm;
			if (configs != null)
			{
				// The config source is invoked once, here, so later changes to what it would
				// return are not seen.
				var configStream = configs();
				if (configStream != null)
				{
					var config = XmlSerialization.Load<ConfigHolder>(configStream);
					string layoutConfig = config.LayoutConfig.Xml;
					string mainConfig = config.MainConfig.Xml;
					if (layoutConfig == null)
						layoutConfig = "";
                    layoutGetter = () => new MemoryStream(Encoding.UTF8.GetBytes(layoutConfig));

					if (mainConfig == null)
						mainConfig = "";
                    mainGetter = () => new MemoryStream(Encoding.UTF8.GetBytes(mainConfig));
				}
			}

			// Without auto mode nothing is hooked and no timers run, so the caller must call
			// CommonLoadConfiguration and CommonSaveConfiguration itself.
			if (isAuto)
			{
				dockPanel.DocumentStyle = DocumentStyles.DockingWindow;
				mainForm.Shown += mainForm_Shown;
				mainForm.FormClosing += mainForm_FormClosing;
				mainForm.Disposed += mainForm_Disposed;
			}
		}

		private void mainForm_Disposed(object sender, EventArgs e)
		{
			Dispose();
		}

		private void mainForm_Shown(object sender, EventArgs e)
		{
			CommonLoadConfiguration(MapPath(DefaultLayoutFileName));

			// Timer resolves to the Windows Forms timer, so saves and menu resyncs run on the UI
			// thread between the form's own events.
			timer = new Timer();
			timer.Tick += timer_Tick;
			timer.Interval = 20000;
			timer.Start();

			menuItemsTimer = new Timer();
			menuItemsTimer.Tick += MenuItemsTimer_Tick;
			menuItemsTimer.Interval = 2000;
			menuItemsTimer.Start();
		}

		private static string MapPath(string filename)
		{
            return Path.Combine(Application.StartupPath,filename);
		}

		private void mainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			CommonSaveConfiguration(MapPath(DefaultLayoutFileName));
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			CommonSaveConfiguration(MapPath(DefaultLayoutFileName));
		}

		/// <summary>
		/// Refreshes check marks from the adapters' IsHidden state, which covers panes shown or
		/// hidden other than through the menu. Items whose control has since been removed keep
		/// their last mark.
		/// </summary>
		private void MenuItemsTimer_Tick(object sender, EventArgs e)
		{
			foreach (ToolStripMenuItem item in menuItems)
			{
				if (item.Tag is Control)
				{
					var control = item.Tag as Control;
					if (ControlsAndAdapters.ContainsKey(control))
						item.Checked = !ControlsAndAdapters[control].IsHidden;
				}
			}

			foreach (ToolStripMenuItem item in fixItems)
			{
				item.Checked = !AllowRedocking;
			}
		}

        #region Helpers
		/// <summary>
		/// Passed to LoadFromXml as the lookup from persist string to content. It searches
		/// linearly, returns the first match and gives null for an unknown string.
		/// </summary>
		private DockContent FindDocContent(string persistString)
		{
			foreach (var adapter in Adapters)
			{
				if (adapter.PersistString == persistString)
					return adapter;
			}

			return null;
		}

		private ICollection<DockControlAdapter> Adapters { get { return ControlsAndAdapters.Values; } }
	    #endregion

		#region AddControl

		public TControl AddControl<TControl>(TControl c, string uniqueName, string displayName) where TControl : Control
		{
			AddControl(c, null, uniqueName, displayName);
			return c;
		}

		public void AddControl(Control c, Icon icon, string uniqueName, string displayName)
		{
			if (displayName != null)
				c.Text = displayName;

			var adapter = new DockControlAdapter { InnerControl = c };

			// Example: uniqueName "Log" on a TextBox gives "Log : System.Windows.Forms.TextBox".
			// Two controls of the same type without unique names share one persist string, and
			// FindDocContent then returns only the first.
			string formAndPersist = "";
			if (!string.IsNullOrEmpty(uniqueName))
				formAndPersist = uniqueName + " : ";

			adapter.PersistString = formAndPersist + c.GetType();
			if (icon != null)
				adapter.Icon = icon;

			ControlsAndAdapters[c] = adapter;
		}

		/// <summary>
		/// Only the dictionary entry goes; a menu item already generated for the control keeps it
		/// as its Tag.
		/// </summary>
		public bool RemoveControl(Control c)
		{
			return ControlsAndAdapters.Remove(c);
		}
		#endregion

		#region Show/HideControl

		public void Show(Control c)
		{
			if (ControlsAndAdapters.ContainsKey(c))
			{
				DockControlAdapter adapter = ControlsAndAdapters[c];
				adapter.Show(dockPanel);
			}
		}

		public void ShowAll()
		{
			foreach (var a in Adapters)
			{
				a.Show(dockPanel);
			}
		}

		/// <summary>
		/// Marks the adapter hidden through IsHidden; controls that were never added are ignored.
		/// </summary>
		public void Hide(Control c)
		{
			if (ControlsAndAdapters.ContainsKey(c))
			{
				var adapter = ControlsAndAdapters[c];
				adapter.IsHidden = true;
			}
		}

		/// <summary>
		/// Detaches every content from the panel so that LoadFromXml can dock them again from the
		/// saved layout.
		/// </summary>
		public void CloseAll()
		{
			foreach (var a in Adapters)
			{
                a.DockPanel = null;
			}
		}

		#endregion

		#region DockContent Configuration

		/// <summary>
		/// Bounds from the last save. It is null until then, and Equals(null) is false, so the
		/// first save of a non-minimized form always counts as a change.
		/// </summary>
		private DockMainFormInfo cacheMain;

		#region Common

		/// <summary>
		/// Reads the saved file first. Only if it is missing or fails to parse are both parts taken
		/// from the constructor's defaults. A parsed file yields two non-null streams, empty ones
		/// for missing parts, so the defaults are then not used.
		/// </summary>
		public void CommonLoadConfiguration(string commonFileName)
		{
			Stream layoutConfig = null;
			Stream mainConfig = null;

			if (File.Exists(commonFileName))
			{
				using (var file = File.Open(commonFileName, FileMode.Open))
				{
					try
					{
						var config = XmlSerialization.Load<ConfigHolder>(file);
						string layout = config.LayoutConfig.Xml;
						// Uses the implicit conversion, which yields null when the MainConfig
						// element was absent.
						string main = config.MainConfig;
						if (layout == null)
							layout = "";
						layoutConfig = new MemoryStream(Encoding.UTF8.GetBytes(layout));

						if (main == null)
							main = "";
						mainConfig = new MemoryStream(Encoding.UTF8.GetBytes(main));
					}
					catch (Exception exc)
					{
						System.Diagnostics.Trace.Write(exc);
						mainConfig = null;
						layoutConfig = null;
					}
				}
			}

			// With no defaults the stream stays null, and LoadConfiguration then shows every
			// control instead of loading a layout.
			if (mainConfig == null)
			{
				if (mainGetter != null)
				{
					mainConfig = mainGetter();
				}
				else
				{
					mainConfig = null;
				}
			}

			if (layoutConfig == null)
			{
				if (layoutGetter != null)
				{
					layoutConfig = layoutGetter();
				}
				else
				{
					layoutConfig = null;
				}
			}

			// Both streams are disposed after the load. This is harmless for the defaults because
			// their getters build new streams on every call.
			LoadConfiguration(layoutConfig, mainConfig);

			if (layoutConfig != null)
				layoutConfig.Dispose();
			if (mainConfig != null)
				mainConfig.Dispose();
		}
		#endregion

		/// <summary>
		/// Applies main-form state before the layout. An exception in the form part is traced and
		/// does not stop the layout load. A null layout shows all controls at their default places.
		/// </summary>
		public void LoadConfiguration(Stream layout, Stream main)
		{
			try
			{
				if (main != null)
				{
					try
					{
						var info = XmlSerialization.Load<DockMainFormInfo>(main);
						mainForm.WindowState = info.WindowState;
						mainForm.Left = info.Left;
						mainForm.Top = info.Top;
						mainForm.Width = info.Width;
						mainForm.Height = info.Height;
					}
					catch (Exception exc)
					{
						System.Diagnostics.Trace.Write(exc);
					}
				}

				if (layout != null)
				{
					CloseAll();
					dockPanel.LoadFromXml(layout, FindDocContent);
				}
				else
				{
					ShowAll();
				}
			}
			catch (Exception exc)
			{
				System.Diagnostics.Trace.Write(exc);
			}
		}

		/// <summary>
		/// Example: "dir/Layout.user.config" becomes "dir/Main.Layout.user.config".
		/// </summary>
		private string MakeMainFileName(string filename)
		{
            return Path.Combine(Path.GetDirectoryName(filename), "Main."+Path.GetFileName(filename));
		}

		#region Save Configuration

		/// <summary>
		/// Builds both parts on every call but writes only when one differs from its cache. While
		/// the form is minimized MainConfig is left unset, so a layout change saved then produces a
		/// file without main-form bounds.
		/// </summary>
		public void CommonSaveConfiguration(string commonFileName)
		{
			var config = new ConfigHolder();
			bool saved = false;
			try
			{
				if (commonFileName == null)
					throw new ArgumentNullException("commonFileName");

				using (MemoryStream stream = new MemoryStream())
				{
					dockPanel.SaveAsXml(stream, Encoding.UTF8);

					var data = stream.ToArray();
					bool equal = false;
					// A byte-by-byte comparison with the last saved layout. A null cache or a
					// different length counts as changed.
					if (cacheLayout != null && cacheLayout.Length == data.Length)
					{
						equal = true;
						for (int i = 0; i < data.Length; i++)
						{
							if (data[i] != cacheLayout[i])
							{
								equal = false;
								break;
							}
						}
					}

					var str = Encoding.UTF8.GetString(data);
					// Removes the byte-order mark that the UTF-8 encoding can place in front, so
					// the text begins at the XML itself.
					str = str.TrimStart('\ufeff');

					var doc = new System.Xml.XmlDocument();
					doc.LoadXml(str);
					// The root element's OuterXml drops the XML declaration, so WriteRaw can place
					// the fragment inside the Configs document without a second declaration.
					str = doc.DocumentElement.OuterXml;

					config.LayoutConfig = new XmlStringHolder(str);

					if (!equal)
					{
						cacheLayout = data;
						saved = true;
					}
				}

				// A minimized form's bounds are not recorded, so cacheMain and the file keep the
				// last non-minimized values.
				if (mainForm.WindowState != FormWindowState.Minimized)
				{
					var info = new DockMainFormInfo();
					info.WindowState = mainForm.WindowState;
					info.Left = mainForm.Left;
					info.Top = mainForm.Top;
					info.Width = mainForm.Width;
					info.Height = mainForm.Height;

					var serializer = new XmlSerializer(info.GetType());
					var strBuilder = new StringBuilder();
					using (var writer = new System.Xml.XmlTextWriter(new StringWriter(strBuilder)))
						serializer.Serialize(writer, info);

					var doc = new System.Xml.XmlDocument();
					doc.LoadXml(strBuilder.ToString());
					var str = doc.DocumentElement.OuterXml;
					config.MainConfig = new XmlStringHolder(str);

					if (!info.Equals(cacheMain))
					{
						cacheMain = info;
						saved = true;
					}
				}

				if (saved)
				{
					XmlSerialization.Save(config, commonFileName);
				}
			}
			catch (Exception exc)
			{
				System.Diagnostics.Trace.Write(exc);
			}
		}
		#endregion
		#endregion

		/// <summary>
		/// Stops both timers. The fields are nulled, so repeated calls do nothing. In auto mode
		/// this runs from the form's Disposed handler.
		/// </summary>
		public void Dispose()
		{
			if (timer != null)
			{
				timer.Dispose();
				timer = null;
			}
			if (menuItemsTimer != null)
			{
				menuItemsTimer.Dispose();
				menuItemsTimer = null;
			}
		}

		#region app
		Timer timer;
		Timer menuItemsTimer;
		Form mainForm;
		DockPanel dockPanel;
		byte[] cacheLayout;
		/// <summary>
		/// Forwards to the panel; the lock menu item displays the inverse of this value.
		/// </summary>
		public bool AllowRedocking
		{
			get
			{
				return dockPanel.AllowRedocking;
			}
			set
			{
				dockPanel.AllowRedocking = value;
			}
		}
		#endregion

		#region Menu

		/// <summary>
		/// Supplies the default captions, which are in Russian.
		/// </summary>
		public ToolStripMenuItem GenerateMenu()
		{
			return GenerateMenu("Окна", "Показать все", "Закрепить", "Расположить по умолчанию");
		}

		/// <summary>
		/// Adds one check item per registered control, in dictionary order, and records each in
		/// menuItems so the timer can resync it. Calling this twice adds a second set of items, and
		/// both sets are then updated.
		/// </summary>
		public ToolStripMenuItem GenerateMenu(string windows,string showAll,string lockPos,string defaultPos)
		{
			ToolStripMenuItem windowsMenu = new ToolStripMenuItem(windows); //	"Окна"

			ToolStripMenuItem item;
			foreach (Control key in ControlsAndAdapters.Keys)
			{
				item = new ToolStripMenuItem(key.Text, null, OnItemClick);
				item.Checked = !ControlsAndAdapters[key].IsHidden;
				item.CheckOnClick = true;
				item.Tag = key;
				menuItems.Add(item);
				windowsMenu.DropDownItems.Add(item);
			}

			windowsMenu.DropDownItems.Add(new ToolStripSeparator());

			item = new ToolStripMenuItem(showAll, null, OnShowAll); //"Показать все"
			item.CheckOnClick = false;
			windowsMenu.DropDownItems.Add(item);

			item = new ToolStripMenuItem(lockPos, null, OnFix); //"Закрепить"
			item.CheckOnClick = true;
			// Generating the menu turns redocking off. The lock item's check mark catches up on
			// the next menu timer tick.
			AllowRedocking = false;
			fixItems.Add(item);

			windowsMenu.DropDownItems.Add(item);

			// The default-layout item is offered only when the constructor received defaults,
			// because the getters are set only there.
			if (layoutGetter != null || mainGetter != null)
			{
				item = new ToolStripMenuItem(defaultPos, null, OnStandart); //"Расположить по умолчанию"
				item.CheckOnClick = false;
				windowsMenu.DropDownItems.Add(item);
			}
			return windowsMenu;
		}

		/// <summary>
		/// CheckOnClick has already flipped the check mark; visibility is toggled from IsHidden. A
		/// Tag that is not a Control makes the cast throw, which is traced.
		/// </summary>
		public void OnItemClick(object sender, EventArgs arg)
		{
			if (sender != null)
			{
				try
				{
					ToolStripMenuItem item = (ToolStripMenuItem)sender;
					if (item.Tag != null)
					{
						Control c = (Control)item.Tag;
						if (ControlsAndAdapters.ContainsKey(c))
						{
							if (ControlsAndAdapters[c].IsHidden)
							{
								ControlsAndAdapters[c].Show(dockPanel);
							}
							else
							{
								ControlsAndAdapters[c].Hide();
							}
						}
					}
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.Write(e);
				}
			}
		}

		public void OnShowAll(object sender, EventArgs arg)
		{
			ShowAll();
			foreach (ToolStripMenuItem item in menuItems)
			{
				item.Checked = true;
			}
		}

		/// <summary>
		/// The lock item's CheckOnClick flips its mark together with this toggle.
		/// </summary>
		public void OnFix(object sender, EventArgs arg)
		{
			AllowRedocking = !AllowRedocking;
		}

		/// <summary>
		/// Reloads the constructor's defaults through the same path as a file load. Both getters
		/// are set together, so both parts are supplied.
		/// </summary>
		public void OnStandart(object sender, EventArgs arg)
		{
			Stream layout = null;
			Stream main = null;
			if (layoutGetter != null)
				layout = layoutGetter();
			if (mainGetter != null)
				main = mainGetter();

			LoadConfiguration(layout, main);
		}
		#endregion
	}
	#region Classes

	/// <summary>
	/// Root "Configs" holds the layout fragment and the main-form fragment as child elements.
	/// </summary>
	[XmlRoot("Configs")]
	public class ConfigHolder
	{
		public XmlStringHolder LayoutConfig;
		public XmlStringHolder MainConfig;
	}


	public class DockMainFormInfo
	{
		public int Top;
		public int Left;
		public int Width;
		public int Height;
		public System.Windows.Forms.FormWindowState WindowState;

		/// <summary>
		/// Objects of another type, including null, fall back to reference equality. Two minimized
		/// infos are equal whatever their bounds; in every other case only Top, Left, Width and
		/// Height are compared.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (!(obj is DockMainFormInfo))
				return base.Equals(obj);
			var other = obj as DockMainFormInfo;
			if (other.WindowState == WindowState)
				if (WindowState == FormWindowState.Minimized)
					return true;

			return other.Top == Top
				&& other.Left == Left
				&& other.Width == Width
				&& other.Height == Height;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
	#endregion

	#region XmlSerialization
	public class XmlSerialization
	{
		public static T Load<T>(Stream stream)
		{
			XmlSerializer ser = new XmlSerializer(typeof(T));
			return (T)ser.Deserialize(stream);
		}


		/// <summary>
		/// Serializes into memory before creating the file, so an exception from the serializer
		/// leaves an existing file untouched.
		/// </summary>
		public static void Save(object obj, string fileName)
		{
			using (MemoryStream memoryStream = new MemoryStream())
			{
				XmlSerializer ser = new XmlSerializer(obj.GetType());
				ser.Serialize(memoryStream, obj);
				using (FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
				{
					memoryStream.WriteTo(fileStream);
				}
			}
		}
	}

	/// <summary>
	/// Allows Xml to serialize strings directly to XmlText
	/// </summary>
	public class XmlStringHolder : IXmlSerializable
	{
		public string Xml;
		public XmlStringHolder()
		{
			
		}

		public XmlStringHolder(string xml)
		{
			Xml = xml;
		}

		#region IXmlSerializable Members

		public System.Xml.Schema.XmlSchema GetSchema()
		{
			return null;
		}

		/// <summary>
		/// ReadInnerXml returns the element's content as text and moves the reader past the
		/// element, as the serializer expects of IXmlSerializable.
		/// </summary>
		public void ReadXml(System.Xml.XmlReader reader)
		{
			Xml = reader.ReadInnerXml();
		}

		public void WriteXml(System.Xml.XmlWriter writer)
		{
			// Writes the stored string unescaped, so it must already be well-formed XML to keep
			// the whole file readable.
			writer.WriteRaw(Xml);
		}
		#endregion

		public static implicit operator string(XmlStringHolder holder)
		{
			if (holder == null) return null;
			return holder.Xml;
		}

		/// <summary>
		/// Lets a string be assigned where a holder is expected; a null string gives a holder whose
		/// Xml is null.
		/// </summary>
		public static implicit operator XmlStringHolder(string xml)
		{
			return new XmlStringHolder(xml);
		}
	}
	#endregion
}
