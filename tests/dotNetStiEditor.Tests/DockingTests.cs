using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace dotNetStiEditor.Tests
{
    public class DockingTests : IDisposable
    {
        static readonly string[] allWindows = { "Library", "Files", "Working area", "Player", "Info", "Info2" };
        static readonly string[] withoutFiles = { "Library", "Working area", "Player", "Info", "Info2" };
        readonly string layoutFile = Path.Combine(Application.StartupPath, "Layout.user.config");

        public DockingTests()
        {
            File.Delete(layoutFile);
        }

        public void Dispose()
        {
            File.Delete(layoutFile);
        }

        [Fact]
        public void LayoutAndBoundsComeBackAtTheNextStartAndDefaultPositionRestoresTheDefault()
        {
            EditorMainForm form = Editor.Start();
            Assert.Equal(allWindows, Editor.TabTexts(form));
            Editor.MenuItem(form.MainMenuStrip, "Windows", "Files").PerformClick();
            form.Bounds = new Rectangle(30, 20, 700, 500);
            form.Close();

            using (form = Editor.Start())
            {
                Assert.Equal(withoutFiles, Editor.TabTexts(form));
                Assert.Equal(new Size(700, 500), form.Size);

                Editor.MenuItem(form.MainMenuStrip, "Windows", "DefaultPosition").PerformClick();
                Assert.Equal(allWindows, Editor.TabTexts(form));
                Assert.Equal(new Size(900, 640), form.Size);
            }
        }

        [Fact]
        public void LayoutSavedWhileMinimizedComesBack()
        {
            EditorMainForm form = Editor.Start();
            Editor.MenuItem(form.MainMenuStrip, "Windows", "Files").PerformClick();
            form.Close();
            // Saved while minimized, the file has no MainConfig
            XmlDocument saved = new XmlDocument();
            saved.Load(layoutFile);
            saved.DocumentElement.RemoveChild(saved.DocumentElement["MainConfig"]);
            saved.Save(layoutFile);

            using (form = Editor.Start())
                Assert.Equal(withoutFiles, Editor.TabTexts(form));
        }
    }
}
