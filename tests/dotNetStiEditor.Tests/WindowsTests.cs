using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LocalizerNameSpace;
using Xunit;

namespace dotNetStiEditor.Tests
{
    /// <summary>The Files window, the library's context menu, the Working area and the Player as the editor joins them.</summary>
    public class WindowsTests : IDisposable
    {
        /// <summary>
        /// Frame corners for the Player's single view and for the second, synchronous one.
        /// </summary>
        static readonly Point left = new Point(65, 110);
        static readonly Point right = new Point(195, 110);
        readonly string folder = Editor.Folder("images");
        readonly string file;
        readonly EditorMainForm form;
        readonly DataGridView library;
        readonly Browser browser;

        public WindowsTests()
        {
            file = ImageFiles.IndexedSti(Path.Combine(folder, "walk.sti"), 16, 3, 2);
            form = Editor.Start();
            library = Editor.Find<DataGridView>(form, "libDataGridView");
            browser = Editor.Find<Browser>(form, "Browser");
        }

        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(folder, true);
        }

        void Select(params int[] frames)
        {
            library.ClearSelection();
            foreach (int frame in frames)
                library[frame + 1, 0].Selected = true;
        }

        static void Click(ToolStrip menu, string key)
        {
            Editor.MenuItem(menu, key).PerformClick();
        }

        Bitmap PlayerView()
        {
            Editor.Activate(form, "Player");
            Player player = Editor.Find<Player>(form, "Player");
            Bitmap view = new Bitmap(player.Width, player.Height);
            player.DrawToBitmap(view, new Rectangle(Point.Empty, player.Size));
            // Putting the Library back in front keeps the steps after a capture working on the
            // same window as before it.
            Editor.Activate(form, "Library");
            return view;
        }

        // Frame k has offsets (-k, -2k) and a transparent first column: one pixel to the right of its corner shows palette colour k + 1.
        static void AssertFrameAt(Bitmap view, Point origin, int frame)
        {
            // For frame 3 at left (65, 110) this checks pixel (63, 104).
            Assert.Equal(ImageFiles.PaletteColor(frame + 1).ToArgb(), view.GetPixel(origin.X - frame + 1, origin.Y - 2 * frame).ToArgb());
        }

        int WorkingAreaFrames()
        {
            return Editor.Find<FlowLayoutPanel>(form, "flowLayoutPanel").Controls.Count;
        }

        string[] RowNames()
        {
            return Enumerable.Range(0, library.RowCount).Select(row => (string)library[0, row].Value).ToArray();
        }

        [Fact]
        public void FilesWindowAddsAFileOnceEachForeshorteningAndAgainAfterItsRowIsDeleted()
        {
            TreeView tree = Editor.Find<TreeView>(form, "treeView");
            TreeNode images = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(node => node.Text == "images");
            images.Expand();
            tree.SelectedNode = images.Nodes.Cast<TreeNode>().Single();
            ComboBox foreshortening = Editor.Find<ComboBox>(form, "foreshorteningComboBox");
            ToolStripItem add = tree.ContextMenuStrip.Items[0];
            string name = Path.Combine("images", "walk.sti");
            string secondDirection = name + "_" + Localizer.GetString("Foreshortening") + "_2";

            add.PerformClick();
            // The second click, with the same file and foreshortening, adds no row.
            add.PerformClick();
            foreshortening.SelectedIndex = 2;
            add.PerformClick();
            Assert.Equal(new[] { name, secondDirection }, RowNames());

            library.Rows[0].Selected = true;
            // ProcessDeleteKey is not public, so it is called by reflection to act as a Delete key
            // press on the selected row.
            typeof(DataGridView).GetMethod("ProcessDeleteKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(library, new object[] { Keys.Delete });
            Assert.Equal(new[] { secondDirection }, RowNames());

            foreshortening.SelectedIndex = 0;
            add.PerformClick();
            // After its row is deleted, the file can be added again, and the new row goes last.
            Assert.Equal(new[] { secondDirection, name }, RowNames());
        }

        [Fact]
        public void FileOpenWithAGifFirstPutsTheFramesOfAllTheFilesInOneRow()
        {
            string gif = ImageFiles.GifWithGlobalPalette(Path.Combine(folder, "red.gif"));
            browser.AddList(new[] { gif, file }, 0);
            Assert.Equal(new[] { Path.Combine("images", "red.gif") }, RowNames());
            // One column for the name, one for the GIF's frame and 16 for the STI's frames, all in
            // the GIF's row.
            Assert.Equal(1 + 1 + 16, library.ColumnCount);
        }

        [Fact]
        public void LibraryContextMenuPlaysCopiesAndAddsTheSelectedFrames()
        {
            browser.AddList(file, 0);
            ContextMenuStrip menu = library.ContextMenuStrip;

            Select(1);
            Click(menu, "View");
            AssertFrameAt(PlayerView(), left, 1);

            Click(menu, "CopyToBuffer");
            Select(3);
            Click(menu, "ViewSynchronously");
            Click(menu, "AddToWorking");
            // AddToPlayer adds frame 5 while frame 1 stays. Both sit at the left corner, but their
            // check pixels differ, (65, 108) and (61, 100), so each can be seen.
            Select(5);
            Click(menu, "AddToPlayer");

            Bitmap view = PlayerView();
            AssertFrameAt(view, left, 1);
            AssertFrameAt(view, right, 3);
            AssertFrameAt(view, left, 5);
            // Only AddToWorking put a frame into the Working area.
            Assert.Equal(1, WorkingAreaFrames());
        }

        [Fact]
        public void WorkingAreaPlaysItsFramesAloneOrBesideTheBuffer()
        {
            browser.AddList(file, 0);
            Select(1);
            Click(library.ContextMenuStrip, "CopyToBuffer");
            Select(3);
            Click(library.ContextMenuStrip, "AddToWorking");
            ContextMenuStrip menu = Editor.Find<FlowLayoutPanel>(form, "flowLayoutPanel").ContextMenuStrip;

            Click(menu, "Play");
            Bitmap alone = PlayerView();
            AssertFrameAt(alone, left, 3);
            // (195, 108) is where frame 1 would be checked at the right corner. It matching the
            // background shows that Play alone leaves the buffer out.
            Assert.Equal(alone.GetPixel(0, 0), alone.GetPixel(right.X, right.Y - 2));

            Click(menu, "PlaySynchronously");
            Bitmap beside = PlayerView();
            AssertFrameAt(beside, left, 3);
            AssertFrameAt(beside, right, 1);
        }

        [Fact]
        public void PlayerAddsWhatItPlaysToTheWorkingArea()
        {
            browser.AddList(file, 0);
            Select(1, 2);
            Click(library.ContextMenuStrip, "AddToWorking");
            Click(Editor.Find<FlowLayoutPanel>(form, "flowLayoutPanel").ContextMenuStrip, "Play");

            Click(Editor.Find<Player>(form, "Player").ContextMenuStrip, "AddToWorking");

            // The two frames played from the Working area are added back to it, which makes four.
            Assert.Equal(4, WorkingAreaFrames());
        }
    }
}
