using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace dotNetStiEditor.Tests
{
    public class DockingTests
    {
        static readonly string[] allWindows = { "Library", "Files", "Working area", "Player", "Info", "Info2" };

        [Fact]
        public void LayoutAndBoundsComeBackAtTheNextStartAndDefaultPositionRestoresTheDefault()
        {
            string layoutFile = Path.Combine(Application.StartupPath, "Layout.user.config");
            File.Delete(layoutFile);
            try
            {
                EditorMainForm form = Editor.Start();
                Assert.Equal(allWindows, Editor.TabTexts(form));
                Editor.MenuItem(form.MainMenuStrip, "Windows", "Files").PerformClick();
                form.Bounds = new Rectangle(30, 20, 700, 500);
                form.Close();

                using (form = Editor.Start())
                {
                    Assert.Equal(new[] { "Library", "Working area", "Player", "Info", "Info2" }, Editor.TabTexts(form));
                    Assert.Equal(new Size(700, 500), form.Size);

                    Editor.MenuItem(form.MainMenuStrip, "Windows", "DefaultPosition").PerformClick();
                    Assert.Equal(allWindows, Editor.TabTexts(form));
                    Assert.Equal(new Size(900, 640), form.Size);
                }
            }
            finally
            {
                File.Delete(layoutFile);
            }
        }

        [Fact]
        public void LayoutSavedWhileMinimizedComesBack()
        {
            string layoutFile = Path.Combine(Application.StartupPath, "Layout.user.config");
            File.Delete(layoutFile);
            try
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
                    Assert.Equal(new[] { "Library", "Working area", "Player", "Info", "Info2" }, Editor.TabTexts(form));
            }
            finally
            {
                File.Delete(layoutFile);
            }
        }
    }
}
