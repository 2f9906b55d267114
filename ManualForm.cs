/*
 * A window whose read-only multiline box shows the localized manual text under the localized help
 * title.
 */
using System.Windows.Forms;

namespace dotNetStiEditor
{
    /// <summary>
    /// Shows the short user manual.
    /// </summary>
    public partial class ManualForm : Form
    {
        public ManualForm()
        {
            InitializeComponent();
            Text = LocalizerNameSpace.Localizer.GetString("Help");
            textBox.Text = LocalizerNameSpace.Localizer.GetString("Manual");
        }
    }
}
