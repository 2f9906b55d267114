/*
 * Animates several frame lists at once. A timer raises a shared step counter and repaints, and
 * each list shows the frame at step modulo its own length, drawn at its origin shifted by that
 * frame's offsets. SetMovie replaces all lists with a left and a right one at fixed points, and
 * AddMovie appends one. The context menu copies every frame of every list into the workspace.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using StiLib;

namespace dotNetStiEditor
{
    /// <summary>
    /// Plays movies (lists of frames) in step, each frame drawn at its movie's origin plus the frame's offsets.
    /// </summary>
    public partial class Player : UserControl
    {
        static readonly Point leftOrigin = new Point(65, 110);
        static readonly Point rightOrigin = new Point(195, 110);
        WorkSpace workSpace;
        /// <summary>
        /// Each entry pairs a frame list with the point it is drawn from.
        /// </summary>
        List<KeyValuePair<List<ExtendedBitmap>, Point>> movies = new List<KeyValuePair<List<ExtendedBitmap>, Point>>();
        /// <summary>
        /// Goes up by one on each tick and is not reset here, so lists of different lengths wrap
        /// independently.
        /// </summary>
        int step;

        public Player(WorkSpace workSpace)
        {
            InitializeComponent();
            this.workSpace = workSpace;
            // Double buffering keeps the repaint on every tick from flickering.
            DoubleBuffered = true;
            добавитьВРабочуюОбластьToolStripMenuItem.Text = LocalizerNameSpace.Localizer.GetString("AddToWorking");
        }

        public void SetMovie(List<ExtendedBitmap> left, List<ExtendedBitmap> right)
        {
            movies.Clear();
            AddMovie(left, leftOrigin);
            AddMovie(right, rightOrigin);
        }

        public void AddMovie(List<ExtendedBitmap> frames, Point origin)
        {
            movies.Add(new KeyValuePair<List<ExtendedBitmap>, Point>(frames, origin));
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (KeyValuePair<List<ExtendedBitmap>, Point> movie in movies)
            {
                // Empty lists are skipped, since the modulo below would divide by zero.
                if (movie.Key.Count == 0)
                    continue;
                // With 3 frames, step 7 shows frame 7 % 3 = 1.
                ExtendedBitmap frame = movie.Key[step % movie.Key.Count];
                e.Graphics.DrawImage(frame.Bm, movie.Value.X + frame.OffsetX, movie.Value.Y + frame.OffsetY, frame.Bm.Width, frame.Bm.Height);
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            ++step;
            Invalidate();
        }

        private void добавитьВРабочуюОбластьToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (KeyValuePair<List<ExtendedBitmap>, Point> movie in movies)
                foreach (ExtendedBitmap frame in movie.Key)
                    workSpace.Add(frame);
        }
    }
}
