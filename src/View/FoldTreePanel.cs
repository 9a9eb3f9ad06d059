/*
 * A user control that shows one snapshot side: a button to pick a snapshot XML file, a tree view,
 * and a status line describing the selected node. BindTo links two panels. After binding,
 * selecting a node in this panel shows a description of it here and a description of its brother
 * node in the other panel, and leaving the tree clears both status lines. Double-clicking a node
 * opens its folder, or the folder that contains its file, through Process.Start.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace foldshot.View
{
    public partial class FoldTreePanel : UserControl
    {
        public FoldTreePanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised after the user confirms a file in the dialog, by which point File already returns
        /// that file.
        /// </summary>
        public event Action OnFileOpened;

        /// <summary>
        /// Records the chosen snapshot file, shows its name with a tooltip giving the full path and
        /// last write time, then raises OnFileOpened.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                file = new System.IO.FileInfo(openFileDialog.FileName);
                fileNameLabel.Text = file.Name;
                toolTip.SetToolTip(fileNameLabel, file.FullName + "\n" + "lastmodified: " + file.LastWriteTime.ToShortDateString() + " " +file.LastWriteTime.ToShortTimeString());
                OnFileOpened();
            }
        }

        /// <summary>
        /// The status line and its tooltip get the same short description from the node's view.
        /// </summary>
        public void TooltipNode(DiffTreeNode node)
        {
            statusLabel.Text = node.genShortDescr();
            toolTip.SetToolTip(statusLabel, node.genShortDescr());
        }
        public void UntooltipNode()
        {
            statusLabel.Text = "";
            toolTip.SetToolTip(statusLabel, null);
        }

        public System.IO.FileInfo File
        {
            get
            {
                return file;
            }
        }

        public FoldTreeView FoldTreeView
        {
            get
            {
                return foldTreeView;
            }
        }

        private bool isBinded;
        /// <summary>
        /// Only the first call adds handlers, so repeated calls do not make each selection update
        /// the status lines twice. The wiring runs one way, from this tree's events to both panels;
        /// each panel needs its own call for both trees to react.
        /// </summary>
        public void BindTo(FoldTreePanel another)
        {
            if (!isBinded)
            {
                foldTreeView.BindTo(another.FoldTreeView);

                foldTreeView.AfterSelect += new TreeViewEventHandler((sender, e) =>
                {
                    var tn = e.Node as DiffTreeNode;
                    if (tn != null)
                    {
                        TooltipNode(tn);
                        // The brother is the matching node built on the other side. It sits at the
                        // same position in the other tree, so both status lines describe the same
                        // entry.
                        another.TooltipNode(tn.BrotherNode);
                    }
                });

                foldTreeView.Leave += new EventHandler((sender, e) =>
                {
                    this.UntooltipNode();
                    another.UntooltipNode();
                });

                isBinded = true;
            }
        }

        /// <summary>
        /// Opens the node's path if it is an existing directory. If it is not, but the path is an
        /// existing file, the file's parent directory is opened instead. When neither exists, or
        /// the parent folder is missing, the method only writes a line to the console.
        /// </summary>
        private void foldTreeView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DiffTreeNode tn = foldTreeView.GetNodeAt(e.Location) as DiffTreeNode;
            if (tn != null)
            {
                var dir = new System.IO.DirectoryInfo(tn.File.absolutePath);
                if (dir.Exists)
                {
                    Console.Out.WriteLine("Opening: " + dir.FullName);
                    Process.Start(dir.FullName);
                }
                else
                {
                    Console.Out.WriteLine("folder " + tn.File.absolutePath + " does not exist");
                    var fi = new System.IO.FileInfo(tn.File.absolutePath);
                    if (fi.Exists)
                    {
                        var di = fi.Directory;
                        if (di != null)
                        {
                            if (di.Exists)
                            {
                                Console.Out.WriteLine("Opening: " + di.FullName);
                                Process.Start(di.FullName);
                            }
                            else
                            {
                                Console.Out.WriteLine("folder " + di.FullName + " does not exist");
                            }
                        }
                        else
                        {
                            Console.Out.WriteLine("folder for file " + tn.File.absolutePath + " does not exist");
                        }
                    }
                }
            }
        }
    }


}
