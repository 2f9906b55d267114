using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LocalizerNameSpace;
using Xunit;

namespace dotNetStiEditor.Tests
{
    public class StartTests
    {
        static string[] MenuTexts(Form form)
        {
            return form.MainMenuStrip.Items.Cast<ToolStripItem>().Select(item => item.Text).ToArray();
        }

        [Fact]
        public void MainWindowShowsItsSixWindowsAndMenusInEnglishOrInRussian()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
                using (EditorMainForm form = Editor.Start())
                {
                    Assert.Equal(new[] { "Library", "Files", "Working area", "Player", "Info", "Info2" }, Editor.TabTexts(form));
                    Assert.Equal(new[] { "File", "Help", "Windows" }, MenuTexts(form));
                }
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("ru");
                using (EditorMainForm form = Editor.Start())
                {
                    Assert.Equal(new[] { "Библиотека", "Файлы", "Рабочая область", "Проигрыватель", "Информация", "Информация 2" }, Editor.TabTexts(form));
                    Assert.Equal(new[] { "Файл", "Справка", "Окна" }, MenuTexts(form));
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }

        [Fact]
        public void LocalizerFallsBackToTheKeyAndReadsTheAskedCulture()
        {
            Assert.Equal("NoSuchKey", Localizer.GetString("NoSuchKey"));
            Assert.Equal("Открыть", Localizer.GetString("Open", new CultureInfo("ru")));
            Assert.Equal("Open", Localizer.GetString("Open", CultureInfo.InvariantCulture));
        }

        [Fact]
        public void HelpMenuOpensAboutAndTheManual()
        {
            using (EditorMainForm form = Editor.Start())
            {
                Form about = Editor.Dialogs(() => Editor.MenuItem(form.MainMenuStrip, "Information", "About").PerformClick()).Single();
                Assert.Contains(Localizer.GetString("StiEditor"), Editor.Find<Label>(about, "label").Text);

                Editor.MenuItem(form.MainMenuStrip, "Information", "Help").PerformClick();
                using (ManualForm manual = Application.OpenForms.OfType<ManualForm>().Single())
                    Assert.Equal(Localizer.GetString("Manual"), Editor.Find<TextBox>(manual, "textBox").Text);
            }
        }
    }
}
