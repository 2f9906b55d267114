/*
 * Loads image files into a virtual-mode library grid, one row per loaded list, and routes selected
 * frames to a player, a work area and a copy buffer. The constructor reads or asks for the root
 * folder, creates the browser, work area and player, and registers every panel with a dock
 * manager. Library rows live in `lists`, and the grid only asks for cell values through
 * `libDataGridView_CellValueNeeded`. Each context-menu action first filters and sorts the selected
 * cells, then maps them to frames through `getExtendedMovieFromLibraryCells`. Changed settings are
 * marked by clearing `configExists` and are written out in `Dispose`.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using WeifenLuo.WinFormsUI;
using DockManager;
using StiLib;
using System.Reflection;
using System.Configuration;
using System.Text;

namespace dotNetStiEditor
{
    public partial class EditorMainForm : Form
    {
        /// <summary>
        /// Cleared whenever the constructor changes a setting; `Dispose` saves the configuration
        /// only while this is false.
        /// </summary>
        public static bool configExists = true;
        /// <summary>
        /// Opened once, when the type is first used, and shared by all instances; edits stay in
        /// memory until `Dispose` saves them.
        /// </summary>
        public static Configuration config = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
        public EditorMainForm(string cultureInfo)
        {
            // Must run first, because the folder dialog and the dock panel used below are created
            // by the designer code.
            Initialize();
            // A non-empty culture argument replaces any stored `cultureInfo` setting and marks the
            // configuration for saving.
            if ((cultureInfo!= null) && (cultureInfo != ""))
            {
                configExists = false;
                config.AppSettings.Settings.Remove("cultureInfo");
                config.AppSettings.Settings.Add("cultureInfo", cultureInfo);
            }
            
            string path = null;
            
            // The relative file name is resolved against the current directory, which need not be
            // the executable's folder.
            if (File.Exists("dotNetStiEditor.exe.config"))
            {
                path = ConfigurationManager.AppSettings.Get("RootDir");
            }
            
            // A missing or non-existent root folder triggers a prompt; cancelling it still leaves
            // `configExists` false, so the configuration is saved anyway.
            if (path == null || !Directory.Exists(path))
            {
                configExists = false;
                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {
                    path = folderBrowserDialog1.SelectedPath;
                    config.AppSettings.Settings.Remove("RootDir");
                    config.AppSettings.Settings.Add("RootDir", path);
                }
            }
            // Reached only when the dialog was cancelled, so the program falls back to its startup
            // folder.
            if (path == null)
                path = Application.StartupPath;
            // `CreateDirectory` returns the folder's info and does nothing if the folder already
            // exists.
            browser = new Browser(this, Directory.CreateDirectory(path));
            workSpace = new WorkSpace(this);
            // The player takes the work area, so the work area has to be created first.
            player = new Player(workSpace);
            // Both branches pass the manager a delegate that opens the layout stream; the second
            // branch wraps the bytes of the `Layout_user` resource in a `MemoryStream`.
            if(File.Exists(Path.Combine(Application.StartupPath, "Layout.user.config")))
                dockManager = new DockContentManager(panel, this, true, () => 
                { return Assembly.GetAssembly(GetType()).GetManifestResourceStream(GetType(), "Layout.user.config");});
            else
                dockManager = new DockContentManager(panel, this, true, () =>
                { return new MemoryStream(Properties.Resources.Layout_user); });

            // Each control is registered with a string key and a localized caption.
            dockManager.AddControl(libDataGridView, "libDataGridView", LocalizerNameSpace.Localizer.GetString("Library"));
            dockManager.AddControl(browser, "browser", LocalizerNameSpace.Localizer.GetString("Files"));
            dockManager.AddControl(workSpace, "workSpace", LocalizerNameSpace.Localizer.GetString("WorkingArea"));
            player.Dock = DockStyle.Fill;
            dockManager.AddControl(player, "player", LocalizerNameSpace.Localizer.GetString("Player"));
            dockManager.AddControl(dataGridView3, "dataGridView3", LocalizerNameSpace.Localizer.GetString("Info"));
            dockManager.AddControl(dataGridView4, "dataGridView4", LocalizerNameSpace.Localizer.GetString("Info2"));
            
            // The window menu is appended after the File and Information menus built by the
            // designer.
            menuStrip1.Items.Add(dockManager.GenerateMenu(LocalizerNameSpace.Localizer.GetString("Windows"), LocalizerNameSpace.Localizer.GetString("ShowAll"), LocalizerNameSpace.Localizer.GetString("Lock"), LocalizerNameSpace.Localizer.GetString("DefaultPosition")));
        }
        private void Initialize()
        {
            InitializeComponent();
            // Overrides the designer's fixed menu texts with localized strings, so it has to
            // follow `InitializeComponent`.
            добавитьToolStripMenuItem.Text = LocalizerNameSpace.Localizer.GetString("AddToWorking");
            оПрограммеToolStripMenuItem1.Text = LocalizerNameSpace.Localizer.GetString("About");
            копироватьВБуферToolStripMenuItem.Text = LocalizerNameSpace.Localizer.GetString("CopyToBuffer");
            файлToolStripMenuItem.Text = LocalizerNameSpace.Localizer.GetString("File");
            оПрограммеToolStripMenuItem.Text = LocalizerNameSpace.Localizer.GetString("Information");
            открытьToolStripMenuItem.Text = LocalizerNameSpace.Localizer.GetString("Open");
            Text = LocalizerNameSpace.Localizer.GetString("StiEditor");
            просмотретьToolStripMenuItem.Text = LocalizerNameSpace.Localizer.GetString("View");
            просмотретьСинхронноToolStripMenuItem.Text = LocalizerNameSpace.Localizer.GetString("ViewSynchronously");
            помощьToolStripMenuItem.Text = LocalizerNameSpace.Localizer.GetString("Help");
            добавитьВПроигрывательToolStripMenuItem.Text = LocalizerNameSpace.Localizer.GetString("AddToPlayer");
        }
        protected override void Dispose(bool disposing)
        {
            // Saving happens before the components are disposed, and it happens on every call,
            // whether `disposing` is true or false.
            if (!configExists)
            config.Save(ConfigurationSaveMode.Full);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        DockContentManager dockManager;
        Player player;
        WorkSpace workSpace;
        Browser browser;
        /// <summary>
        /// One entry per library row; row index r always corresponds to `lists[r]`.
        /// </summary>
        List<BitmapsList> lists = new List<BitmapsList>();
        /// <summary>
        /// Grows by one entry for each STI file loaded and is shown as a snapshot in
        /// `dataGridView3`.
        /// </summary>
        List<StciData> infoData = new List<StciData>();
        List<ETRLEData> infoEtrleData = new List<ETRLEData>();
        /// <summary>
        /// Frames copied by the copy menu item; used as the second track for synchronous viewing
        /// and for `Play`.
        /// </summary>
        public List<ExtendedBitmap> Buffer = new List<ExtendedBitmap>();
        /// <summary>
        /// Throws if the active dock content is null or is not a `DockControlAdapter`.
        /// </summary>
        Control activeControl { get { return ((DockControlAdapter)panel.ActiveContent).InnerControl; } }

        /// <summary>
        /// Joins the frames of all the given files into a single row named after the first file. An
        /// empty array throws at `bitmapFileNames[0]`, and a file with an unsupported extension
        /// makes `AddRange` throw because `getImageList` returns null.
        /// </summary>
        public void AddRowToLibrary(string[] bitmapFileNames, int foreshortening)
        {
            if (libDataGridView.Columns.Count == 0) libDataGridView.Columns.Add("File", LocalizerNameSpace.Localizer.GetString("File"));
            List<ExtendedBitmap> imageList = new List<ExtendedBitmap>();
            foreach (string fileName in bitmapFileNames)
            {
                imageList.AddRange(getImageList(fileName, foreshortening));
            }

            BitmapsList li = new BitmapsList(bitmapFileNames[0], foreshortening, imageList);
            lists.Add(li);
            int columnsCount = libDataGridView.Columns.Count;
            // Column 0 holds the name and columns 1..n hold frames. Example: with only the File
            // column and 3 frames, i runs 1..3 and adds columns "1", "2" and "3". A later row with
            // 2 frames adds nothing, because columns are never removed.
            if (columnsCount - 1 < imageList.Count)
                for (int i = columnsCount; i <= imageList.Count; ++i)
                {
                    DataGridViewImageColumn column = new DataGridViewImageColumn();
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    column.HeaderText = i.ToString();
                    libDataGridView.Columns.Add(column);
                }

            // In virtual mode the grid stores no values; `RowCount` tells it how many rows to
            // request from `CellValueNeeded`.
            libDataGridView.RowCount = lists.Count;
        }

        public void AddRowToLibrary(string fileName, int foreshortening)
        {
            if (libDataGridView.Columns.Count == 0) libDataGridView.Columns.Add("File", LocalizerNameSpace.Localizer.GetString("File"));
            List<ExtendedBitmap> imageList = getImageList(fileName, foreshortening);
            BitmapsList li = new BitmapsList(fileName, foreshortening, imageList);
            lists.Add(li);
            int columnsCount = libDataGridView.Columns.Count;
            if (columnsCount - 1 < imageList.Count)
                for (int i = columnsCount; i <= imageList.Count; ++i)
                {
                    DataGridViewImageColumn column = new DataGridViewImageColumn();
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    column.HeaderText = i.ToString();
                    libDataGridView.Columns.Add(column);
                }

            libDataGridView.RowCount = lists.Count;
            // New list copies give each grid a fresh snapshot of the info entries collected so
            // far.
            dataGridView3.DataSource = new List<StciData>(infoData);
            dataGridView4.DataSource = new List<ETRLEData>(infoEtrleData);
        }

        /// <summary>
        /// Chooses a decoder by case-insensitive extension and returns null for any other
        /// extension. Only indexed STI uses `foreshortening`; every other format gets offsets 0,0.
        /// </summary>
        List<ExtendedBitmap> getImageList(string fileName, int foreshortening)
        {
            if (fileName.EndsWith(".sti", StringComparison.InvariantCultureIgnoreCase))
            {
                StciData si = new StciData(fileName, 0);
                // The entry is recorded before decoding, so a file that fails to decode still
                // appears in the info grid.
                infoData.Add(si);
                List<ExtendedBitmap> l = new List<ExtendedBitmap>();
                if (si._Indexed != null)
                {
                    try
                    {
                        ETRLEData data = IndexedConverter.LoadIndexedImageData(si);
                        l = IndexedConverter.ConvertEtrleDataToBitmaps(data, foreshortening);
                        // Added only after a successful conversion, so `infoEtrleData` can be
                        // shorter than `infoData`.
                        infoEtrleData.Add(data);
                    }
                    catch (Exception exp)
                    {
                        // On failure the error is shown and the empty list is returned, which
                        // gives a row with no frames.
                        MessageBox.Show(String.Format("{3} {0}\n{1}\n{2}", fileName, exp.Message, exp.StackTrace, LocalizerNameSpace.Localizer.GetString("LoadingError")));
                    }
                }
                else
                {
                    ExtendedBitmap exBitmap = RGBConverter.GetBitmap(si);
                    exBitmap.ApplicationData = null;
                    l.Add(exBitmap);
                }

                return l;

            }
            if (fileName.EndsWith(".tif", StringComparison.InvariantCultureIgnoreCase))
            {
                List<Bitmap> tl = TIFF.ConvertTiffToBitmaps(fileName);
                return tl.ConvertAll<ExtendedBitmap>
                    (delegate(Bitmap bm) { return new ExtendedBitmap(bm, 0, 0); });
            }
            if (fileName.EndsWith(".gif", StringComparison.InvariantCultureIgnoreCase))
            {
                List<ExtendedBitmap> tl = new List<ExtendedBitmap>();

                try
                {
                    bool hasLocalPalette;
                    tl = GIF.ConvertGifToBitmaps(fileName, 0, out hasLocalPalette);
                    // Shown only after a successful conversion; a failed conversion shows the
                    // exception message and returns the empty list.
                    if (hasLocalPalette)
                        MessageBox.Show(LocalizerNameSpace.Localizer.GetString("FileContainsLocaPalettes"), LocalizerNameSpace.Localizer.GetString("Attention"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message, LocalizerNameSpace.Localizer.GetString("Attention"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return tl;
            }
            if (fileName.EndsWith(".bmp", StringComparison.InvariantCultureIgnoreCase))
            {
                List<ExtendedBitmap> l = new List<ExtendedBitmap>();
                // GDI+ keeps the source file open for as long as a bitmap built from a path is
                // alive.
                Bitmap bm = new Bitmap(fileName);
                l.Add(new ExtendedBitmap(bm, 0, 0));
                return l;
            }
            if (fileName.EndsWith(".pcx", StringComparison.InvariantCultureIgnoreCase))
            {
                List<ExtendedBitmap> l = new List<ExtendedBitmap>();
                Bitmap bm = PCX.ConvertPcxToBitmap(fileName);
                l.Add(new ExtendedBitmap(bm, 0, 0));
                return l;
            }

            return null;
        }


        private void открытьToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "Image Files (*.sti, *.gif, *.tif, *.bmp, *.pcx)|*.sti; *.gif; *.tif; *.bmp; *.pcx";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string[] fileNames = openFileDialog1.FileNames;
                // The check is case-sensitive. A value above 0 means the first file is a GIF and a
                // later one is not, so all files go in as one list. Example: ["a.gif","b.sti"]
                // gives 1 and one combined call; ["a.sti","b.gif"] gives 0 and one list per file;
                // -1 (all GIFs) also gives one list per file.
                int firstNotGifIndex = Array.FindIndex<string>(fileNames, fileName => !fileName.EndsWith(".gif"));
                if (firstNotGifIndex > 0)
                {
                    browser.AddList(fileNames, browser.Foreshortening);
                    return;
                }
                foreach (string fileName in fileNames)
                {
                    browser.AddList(fileName, browser.Foreshortening);
                }
            }
        }

        private void просмотретьToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The cast assumes the active dock content is a grid; any other control throws.
            List<DataGridViewCell> cells = sortSelectedCells(((DataGridView)activeControl).SelectedCells);
            player.SetMovie(getExtendedMovieFromLibraryCells(cells), new List<ExtendedBitmap>());
        }

        /// <summary>
        /// Column j of row i maps to frame j-1 of `lists[i]`; for example, row 2, column 3 maps to
        /// `lists[2][2]`. Column-0 name cells are skipped, and a `DBNull` value stops the walk
        /// completely.
        /// </summary>
        private List<ExtendedBitmap> getExtendedMovieFromLibraryCells(System.Collections.IList cells)
        {
            List<ExtendedBitmap> exBms = new List<ExtendedBitmap>();
            int i = 0, j = 0;
            foreach (DataGridViewCell cell in cells)
            {
                if (cell.Value == DBNull.Value) break;
                i = cell.RowIndex;
                j = cell.ColumnIndex;
                if (j == 0) continue;
                ExtendedBitmap exBm = lists[i][j - 1];
                exBms.Add(exBm);
            }
            return exBms;
        }

        private void просмотретьСинхронноToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<DataGridViewCell> cells = sortSelectedCells(((DataGridView)activeControl).SelectedCells);
            // The buffer plays as the first track and the selection as the second.
            player.SetMovie(Buffer, getExtendedMovieFromLibraryCells(cells));
        }

        private void добавитьToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<DataGridViewCell> cells = sortSelectedCells(libDataGridView.SelectedCells);
            foreach (ExtendedBitmap bm in getExtendedMovieFromLibraryCells(cells))
            {
                // Each frame is added as a clone rather than as the library's own object.
                workSpace.Add(bm.Clone());
            }
        }

        /// <summary>
        /// Drops cells whose value is null, which `CellValueNeeded` gives to columns past a row's
        /// frame count. Sorts by column only; `List.Sort` is unstable, so cells from different rows
        /// in the same column come back in no fixed order.
        /// </summary>
        private List<DataGridViewCell> sortSelectedCells(DataGridViewSelectedCellCollection selectedCells)
        {
            List<DataGridViewCell> cells = new List<DataGridViewCell>();
            foreach (DataGridViewCell cell in selectedCells)
                if (cell.Value != null)
                    cells.Add(cell);
            cells.Sort((x, y) => { return (x.ColumnIndex.CompareTo(y.ColumnIndex)); });
            return cells;
        }

        private List<Bitmap> extendedBitmapsToBitmaps(List<ExtendedBitmap> exBms)
        {
            // Takes the `Bm` of each extended bitmap and keeps their order.
            return new List<Bitmap>(Array.ConvertAll<ExtendedBitmap, Bitmap>(exBms.ToArray(), exBm => exBm.Bm));
        }

        private void libDataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // Rows at or past `lists.Count` leave `e.Value` untouched.
                int r = e.RowIndex;
                int c = e.ColumnIndex;
                if (r < lists.Count)
                {
                    BitmapsList li = lists[r];
                    // Example: a row with 3 frames in a grid with 6 columns gets its name in
                    // column 0, frames in columns 1..3 and null in columns 4 and 5.
                    if (c == 0)
                        e.Value = li.ListName;
                    else if (c <= li.Count)
                        e.Value = li[c - 1].Bm;
                    else e.Value = null;
                }
            }
            catch
            {
                // Any exception, such as `getShortName` failing on a path without separators,
                // gives a blank cell instead of an error.
                e.Value = null;
            }
        }

        private void libDataGridView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Mono never raises UserDeletingRow; RowsRemoved also comes when the grid is cleared as it is disposed
            if (lists.Count == libDataGridView.RowCount) return;
            // The same index is removed from `lists` and from the browser, so both stay aligned
            // with the grid rows.
            int rowIndex = e.RowIndex;
            lists.RemoveAt(rowIndex);
            browser.RemoveList(rowIndex);
        }

        internal void Play(List<ExtendedBitmap> left, bool mono)
        {
            List<ExtendedBitmap> right = new List<ExtendedBitmap>();
            // The right track is the `Buffer` list itself, not a copy.
            if (!mono) right = Buffer;
            player.SetMovie(left, right);
        }

        private void копироватьВБуферToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<DataGridViewCell> cells = sortSelectedCells(libDataGridView.SelectedCells);
            // Replaces the reference; a player that already got the old `Buffer` keeps the old
            // frames.
            Buffer = getExtendedMovieFromLibraryCells(cells);
        }

        private void помощьToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The manual opens modeless, while the About box below is modal.
            new ManualForm().Show();
        }

        private void оПрограммеToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            new AboutForm().ShowDialog();
        }

        private void добавитьВПроигрывательToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<DataGridViewCell> cells = sortSelectedCells(((DataGridView)activeControl).SelectedCells);
            // The selection is added to the player at a fixed point and does not replace the
            // current movie.
            player.AddMovie(getExtendedMovieFromLibraryCells(cells), new Point(65, 110));
        }

        class BitmapsList
        {
            public BitmapsList(string fileName, int foreshortening, List<ExtendedBitmap> bitmaps)
            {
                this.fileName = fileName;
                this.foreshortening = foreshortening;
                this.bitmaps = bitmaps;
            }

            /// <summary>
            /// Example: "C:\data\anims\run.sti" with foreshortening 2 becomes
            /// "anims\run.sti_&lt;localized word&gt;_2"; the suffix is added after the extension
            /// and before shortening.
            /// </summary>
            public string ListName
            {
                get
                {
                    string name = fileName;
                    if (foreshortening != 0)
                        name += String.Format("_{0}_{1}", LocalizerNameSpace.Localizer.GetString("Foreshortening"), foreshortening);
                    return getShortName(name);
                }
            }
            public ExtendedBitmap this[int index]
            {
                get
                {
                    // Bounds are checked only by the underlying list.
                    return bitmaps[index];
                }

            }
            public int Count
            {
                get { return bitmaps.Count; }
            }

            private string getShortName(string fullName)
            {
                // Keeps the last folder and the file name. A name with no separator gives a single
                // part, so index -2 throws.
                string[] names = fullName.Split(Path.DirectorySeparatorChar);
                return Path.Combine(names[names.Length - 2], names[names.Length - 1]);
            }

            private string fileName;
            private int foreshortening;
            private List<ExtendedBitmap> bitmaps;
        }
    }
}
