/*
 * Starts the editor. A culture name taken from the first argument, or else from the cultureInfo
 * app setting, sets the UI culture, and the form is given only the argument value.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace dotNetStiEditor
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            string cultureInfo = args.Length > 0 ? args[0] : null;
            string culture = cultureInfo ?? ConfigurationManager.AppSettings.Get("cultureInfo");
            if (!string.IsNullOrEmpty(culture))
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
            Application.Run(new EditorMainForm(cultureInfo));
        }
    }
}
