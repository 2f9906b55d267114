/*
 * Builds the About dialog: a localized title, and a label with the localized editor name on one
 * line and the localized word for version with the running assembly's version on the next.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace dotNetStiEditor
{
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
            Text = LocalizerNameSpace.Localizer.GetString("About");
            label.Text = String.Format("{0}\n{1} {2}", LocalizerNameSpace.Localizer.GetString("StiEditor"),
                LocalizerNameSpace.Localizer.GetString("Version"), Assembly.GetExecutingAssembly().GetName().Version);
        }
    }
}
