/*
 * Shows a directory as a tree that fills in as it is expanded, and sends files that are
 * double-clicked or picked from the context menu to the editor form's library with the
 * foreshortening chosen in the combo box. Each directory node keeps its DirectoryInfo in Tag, and
 * its real children are read only when it is expanded. The rows list remembers which file and
 * foreshortening pairs have been sent, so a repeat is skipped. RemoveList drops an entry by its
 * position in that list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace dotNetStiEditor
{
    /// <summary>
    /// The Files window: the folder of STI files as a tree, and the foreshortening with which a file is added to the library.
    /// </summary>
    public partial class Browser : UserControl
    {
        /// <summary>
        /// Only files with these extensions, compared in lower case, are listed in the tree.
        /// </summary>
        static readonly string[] extensions = { ".sti", ".gif", ".tif", ".bmp", ".pcx" };
        EditorMainForm editorForm;
        /// <summary>
        /// Pairs of file name and foreshortening already added, kept in the order they were added.
        /// </summary>
        List<KeyValuePair<string, int>> rows = new List<KeyValuePair<string, int>>();

        public Browser(EditorMainForm editorForm, DirectoryInfo root)
        {
            InitializeComponent();
            this.editorForm = editorForm;
            добавитьВБиблиотекуToolStripMenuItem.Text = LocalizerNameSpace.Localizer.GetString("AddToLibrary");
            foreshorteningComboBox.Items.Add(LocalizerNameSpace.Localizer.GetString("All"));
            // Index 0 is "All" and indexes 1 to 8 are the single directions, so SelectedIndex is
            // the foreshortening value itself.
            for (int i = 1; i <= 8; ++i)
                foreshorteningComboBox.Items.Add(i.ToString());
            foreshorteningComboBox.SelectedIndex = 0;
            // Expanding the root at once raises BeforeExpand, which loads its first level.
            addDirectory(treeView.Nodes, root).Expand();
        }

        /// <summary>
        /// 0 means all frames and 1 to 8 mean one direction, matching the combo box index.
        /// </summary>
        public int Foreshortening { get { return foreshorteningComboBox.SelectedIndex; } }

        public void AddList(string fileName, int foreshortening)
        {
            addRow(fileName, foreshortening, () => editorForm.AddRowToLibrary(fileName, foreshortening));
        }

        public void AddList(string[] fileNames, int foreshortening)
        {
            // For a set of files, the first name together with the foreshortening is the key
            // checked against duplicates.
            addRow(fileNames[0], foreshortening, () => editorForm.AddRowToLibrary(fileNames, foreshortening));
        }

        public void RemoveList(int row)
        {
            rows.RemoveAt(row);
        }

        void addRow(string fileName, int foreshortening, Action addToLibrary)
        {
            KeyValuePair<string, int> row = new KeyValuePair<string, int>(fileName, foreshortening);
            // KeyValuePair compares by field values, so the same file with the same foreshortening
            // is added once, while the same file with another foreshortening makes a new row.
            if (rows.Contains(row))
                return;
            // The pair is recorded only after the library call returns, so a call that throws
            // leaves it unrecorded.
            addToLibrary();
            rows.Add(row);
        }

        TreeNode addDirectory(TreeNodeCollection nodes, DirectoryInfo directory)
        {
            TreeNode node = nodes.Add(directory.Name);
            node.Tag = directory;
            // Placeholder child so the node shows an expand sign before its contents are read.
            node.Nodes.Add("");
            return node;
        }

        private void treeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            DirectoryInfo directory = (DirectoryInfo)e.Node.Tag;
            // Clearing first drops the placeholder and any earlier listing, so each expansion
            // reads the directory again.
            e.Node.Nodes.Clear();
            foreach (DirectoryInfo subdirectory in directory.GetDirectories())
                addDirectory(e.Node.Nodes, subdirectory);
            foreach (FileInfo file in directory.GetFiles())
                if (Array.IndexOf(extensions, file.Extension.ToLowerInvariant()) >= 0)
                    e.Node.Nodes.Add(file.Name).Tag = file;
        }

        private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Any click selects the node under the mouse, so a right-click makes the context menu
            // act on that node.
            treeView.SelectedNode = e.Node;
        }

        private void treeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            addFile(e.Node);
        }

        private void добавитьВБиблиотекуToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addFile(treeView.SelectedNode);
        }

        void addFile(TreeNode node)
        {
            // Directory nodes hold a DirectoryInfo and the placeholder holds nothing, so only file
            // nodes pass.
            FileInfo file = node == null ? null : node.Tag as FileInfo;
            if (file != null)
                AddList(file.FullName, Foreshortening);
        }
    }
}
