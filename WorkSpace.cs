using System;
using System.Collections.Generic;
using System.Windows.Forms;
using StiLib;

namespace dotNetStiEditor
{
    /// <summary>
    /// The Working area: frames gathered one after another, played in the Player from its context menu.
    /// </summary>
    public partial class WorkSpace : UserControl
    {
        EditorMainForm mainForm;
        List<ExtendedBitmap> frames = new List<ExtendedBitmap>();

        public WorkSpace(EditorMainForm mainForm)
        {
            InitializeComponent();
            this.mainForm = mainForm;
            проигратьToolStripMenuItem.Text = LocalizerNameSpace.Localizer.GetString("Play");
            проигратьСинхронноToolStripMenuItem.Text = LocalizerNameSpace.Localizer.GetString("PlaySynchronously");
        }

        public void Add(ExtendedBitmap exBm)
        {
            frames.Add(exBm);
            PictureBox pictureBox = new PictureBox();
            pictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox.Image = exBm.Bm;
            flowLayoutPanel.Controls.Add(pictureBox);
        }

        private void проигратьToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mainForm.Play(new List<ExtendedBitmap>(frames), true);
        }

        private void проигратьСинхронноToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mainForm.Play(new List<ExtendedBitmap>(frames), false);
        }
    }
}
