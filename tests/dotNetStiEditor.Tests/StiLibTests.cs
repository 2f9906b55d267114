using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LocalizerNameSpace;
using StiLib;
using Xunit;

namespace dotNetStiEditor.Tests
{
    /// <summary>Files of each kind, opened as File > Open opens them: Browser.AddList, then the editor's own AddRowToLibrary.</summary>
    public class StiLibTests : IDisposable
    {
        /// <summary>
        /// Deleted again in Dispose, together with every file the tests wrote into it.
        /// </summary>
        readonly string folder = Editor.Folder("images");
        readonly EditorMainForm form = Editor.Start();
        readonly Browser browser;

        public StiLibTests()
        {
            browser = Editor.Find<Browser>(form, "Browser");
        }

        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(folder, true);
        }

        List<Bitmap> Frames(int row)
        {
            DataGridView library = Editor.Find<DataGridView>(form, "libDataGridView");
            // Column 0 holds the row's name, so frames start at column 1. Counting stops at the
            // first empty cell, so a row shorter than the widest row counts only its own frames.
            return Enumerable.Range(1, library.ColumnCount - 1).Select(column => (Bitmap)library[column, row].Value).TakeWhile(frame => frame != null).ToList();
        }

        IList Info(string grid)
        {
            return (IList)Editor.Find<DataGridView>(form, grid).DataSource;
        }

        static void AssertColours(Bitmap frame, params Color[] colours)
        {
            // Only the top pixel row is compared, and there must be exactly one colour for each
            // pixel of the frame's width.
            Assert.Equal(colours.Select(colour => colour.ToArgb()), Enumerable.Range(0, frame.Width).Select(x => frame.GetPixel(x, 0).ToArgb()));
        }

        [Fact]
        public void IndexedStiGivesEveryFrameOrOneDirectionWithTransparencyOffsetsAndApplicationData()
        {
            string file = ImageFiles.IndexedSti(Path.Combine(folder, "walk.sti"), 16, 3, 2);
            // Direction 0 gives all 16 frames in row 0. Direction 3 gives a second row that holds
            // two frames.
            browser.AddList(file, 0);
            browser.AddList(file, 3);

            Assert.Equal(16, Frames(0).Count);
            // Frame 5 has a transparent first column, then palette colour 6, which is colour k + 1
            // for frame k.
            AssertColours(Frames(0)[5], Color.FromArgb(0), ImageFiles.PaletteColor(6), ImageFiles.PaletteColor(6));
            // Colours 5 and 6 make these frames 4 and 5.
            Assert.Equal(new[] { ImageFiles.PaletteColor(5), ImageFiles.PaletteColor(6) }, Frames(1).Select(frame => frame.GetPixel(1, 1)));
            // One header entry for each of the two AddList calls.
            Assert.Equal(2, Info("dataGridView3").Count);
            Assert.Equal(16, ((ETRLEData)Info("dataGridView4")[0]).NumberOfSubImages);

            ExtendedBitmap first = IndexedConverter.ConvertEtrleDataToBitmaps(IndexedConverter.LoadIndexedImageData(new StciData(file, 0)), 3)[0];
            // Offsets (-4, -8) follow the (-k, -2k) rule for frame 4, which matches the first
            // frame of row 1.
            Assert.Equal(new[] { -4, -8, 4 }, new[] { first.OffsetX, first.OffsetY, first.ApplicationData[0] });
        }

        [Fact]
        public void RgbStiGivesOneFrameInItsHeadersColours()
        {
            browser.AddList(ImageFiles.RgbSti(Path.Combine(folder, "rgb.sti")), 0);

            AssertColours(Frames(0).Single(), Color.FromArgb(255, 0, 0), Color.FromArgb(0, 0, 255));
            Assert.Equal((ushort)2, ((StciData)Info("dataGridView3")[0]).Width);
            // A file in RGB gives no ETRLE entry.
            Assert.Empty(Info("dataGridView4"));
        }

        [Fact]
        public void GifWithALocalPaletteLoadsWithAWarning()
        {
            // Dialogs returns the forms shown while the action runs, so an empty list means no
            // message box.
            List<Form> quiet = Editor.Dialogs(() => browser.AddList(ImageFiles.GifWithGlobalPalette(Path.Combine(folder, "global.gif")), 0));
            List<Form> warned = Editor.Dialogs(() => browser.AddList(ImageFiles.GifWithLocalPalette(Path.Combine(folder, "local.gif")), 0));

            Assert.Empty(quiet);
            Assert.Equal(Localizer.GetString("Attention"), warned.Single().Text);
            Assert.Equal(Localizer.GetString("FileContainsLocaPalettes"), Editor.MessageText(warned.Single()));
            // The warning does not stop loading, and each file gets its own row.
            AssertColours(Frames(0).Single(), Color.FromArgb(255, 0, 0));
            AssertColours(Frames(1).Single(), Color.FromArgb(0, 255, 0));
        }

        [Fact]
        public void TiffGivesAFrameEachPage()
        {
            browser.AddList(ImageFiles.Tiff(Path.Combine(folder, "pages.tif")), 0);

            List<Bitmap> pages = Frames(0);
            Assert.Equal(2, pages.Count);
            AssertColours(pages[0], Color.FromArgb(255, 0, 0), Color.FromArgb(255, 0, 0));
            AssertColours(pages[1], Color.FromArgb(0, 0, 255), Color.FromArgb(0, 0, 255));
        }

        [Fact]
        public void PcxRunsAndPaletteGiveTheFrame()
        {
            browser.AddList(ImageFiles.Pcx(Path.Combine(folder, "image.pcx")), 0);

            Color red = Color.FromArgb(255, 0, 0);
            AssertColours(Frames(0).Single(), red, red, red, Color.FromArgb(0, 0, 255));
        }

        [Fact]
        public void DamagedIndexedStiShowsTheLoadingErrorAndTheEditorGoesOn()
        {
            string file = ImageFiles.IndexedSti(Path.Combine(folder, "damaged.sti"), 2, 3, 2);
            using (FileStream stream = File.OpenWrite(file))
                stream.SetLength(64 + 768 + 2 * 16 + 3);

            Form message = Editor.Dialogs(() => browser.AddList(file, 0)).Single();

            Assert.StartsWith(Localizer.GetString("LoadingError"), Editor.MessageText(message));
            // Nothing from the failed file stays in the library or the ETRLE list.
            Assert.Empty(Frames(0));
            Assert.Empty(Info("dataGridView4"));
        }
    }
}
