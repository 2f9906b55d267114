using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using dotNetStiEditor;
using LocalizerNameSpace;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace dotNetStiEditor.Tests
{
    /// <summary>
    /// Starts the editor as Program does (App.config gives it the RootDir ".", so no folder dialog opens)
    /// and reaches its windows and menus as a user does.
    /// </summary>
    static class Editor
    {
        public static EditorMainForm Start()
        {
            EditorMainForm form = new EditorMainForm(null);
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        public static TabControl Tabs(Control form)
        {
            return (TabControl)Find<Control>(form, "panel").Controls[0];
        }

        public static string[] TabTexts(Control form)
        {
            return Tabs(form).TabPages.Cast<TabPage>().Select(page => page.Text).ToArray();
        }

        public static void Activate(Control form, string windowKey)
        {
            TabControl tabs = Tabs(form);
            tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(page => page.Text == Localizer.GetString(windowKey));
            Application.DoEvents();
        }

        public static ToolStripMenuItem MenuItem(ToolStrip strip, params string[] keys)
        {
            ToolStripItemCollection items = strip.Items;
            ToolStripMenuItem item = null;
            foreach (string key in keys)
            {
                item = items.OfType<ToolStripMenuItem>().First(i => i.Text == Localizer.GetString(key));
                items = item.DropDownItems;
            }
            return item;
        }

        /// <summary>Runs the action and closes each modal window that it opens; returns those windows.</summary>
        public static List<Form> Dialogs(Action action)
        {
            List<Form> dialogs = new List<Form>();
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal);
                    if (dialog != null)
                    {
                        dialogs.Add(dialog);
                        dialog.Close();
                    }
                };
                timer.Start();
                action();
            }
            return dialogs;
        }

        public static string MessageText(Form messageBox)
        {
            return (string)messageBox.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(messageBox);
        }

        /// <summary>A folder for the test's files under the working folder, which the Files window shows.</summary>
        public static string Folder(string name)
        {
            string folder = Path.GetFullPath(name);
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            return Directory.CreateDirectory(folder).FullName;
        }
    }
}
