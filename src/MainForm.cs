/*
 * Main window that compares two snapshot files side by side. Once both panels hold a file, it
 * parses both and hands them, with the DiffOnly flag and the name filter, to a
 * DiffTreeConfigurator that fills both trees. The checkbox and the filter button each change one
 * setting and rebuild from the already parsed pair without rereading files. A nested view class
 * colours the diff nodes and formats their size and date text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace foldshot
{
    public partial class MainForm : Form
    {
        DiffTreeConfigurator dtf;
        FoldParser parser = null;
       

        public MainForm()
        {
            // The view implementation decides each node's colour and caption while the
            // configurator builds nodes.
            dtf = new DiffTreeConfigurator(new DiffTreeNodeViewImpl());
            parser = new FoldParser();
            InitializeComponent();
            


            // Each panel is bound to the other so that scrolling or expanding either one moves
            // both.
            foldTreePanel1.BindTo(foldTreePanel2);
            foldTreePanel2.BindTo(foldTreePanel1);

            foldTreePanel1.OnFileOpened += new Action(checkifPossibleAndStartDiff);
            foldTreePanel2.OnFileOpened += new Action(checkifPossibleAndStartDiff);
        }

        class DiffTreeNodeViewImpl : foldshot.View.DiffTreeNodeView {

            /// <summary>
            /// A Diff node is also expanded so its changed children are visible at once.
            /// </summary>
            public void ConfigureGui(DiffTreeNode n)
            {
                switch (n.State)
                {
                    case DiffTreeNode.DiffState.Accent:
                        n.ForeColor = Color.Green;
                        break;
                    case DiffTreeNode.DiffState.Diff:
                        n.ForeColor = Color.OrangeRed;
                        n.Expand();
                        break;
                    case DiffTreeNode.DiffState.NonExist:
                        n.ForeColor = Color.DimGray;
                        break;

                }
            }

            public string GetShortDescription(DiffTreeNode n)
            {

                // A missing side shows no size or date.
                if (n.State == DiffTreeNode.DiffState.NonExist)
                {
                    return "Non exist";
                }

                // Folders show only the date; files put the size in front.
                return (!n.File.IsDirectory ? stringsize(n.File.size) + " " : "") +
                       "modified:" + n.File.lastModified.ToShortDateString() + " " + n.File.lastModified.ToShortTimeString()
                       + " ";
            }

            /// <summary>
            /// Picks the largest unit whose value, rounded to one decimal, exceeds 0.4. For
            /// example, 524288000 bytes gives 0.488 GB, which rounds to 0.5 and yields "0.5G". 400
            /// bytes gives 0.39 K, which rounds to 0.4, is not above 0.4, and yields "400b".
            /// </summary>
            private String stringsize(UInt64 size)
            {
                //Gigabytes: bytes divided by 1,073,741,824
                //Megabytes: bytes divided by 1,048,576
                //Kilobytes: bytes divided by 1024

                double sg = Math.Round(size / 1073741824d, 1);
                if (sg > 0.4)
                {
                    return sg + "G";
                }

                double sm = Math.Round(size / 1048576d, 1);
                if (sm > 0.4)
                {
                    return sm + "M";
                }

                double sk = Math.Round(size/1024d,1);
                if (sk > 0.4)
                {
                    return sk + "K";
                }

                return size + "b";
            }
        }

        void processAndShowDiff()
        {
            var f1 = foldTreePanel1.File;
            var f2 = foldTreePanel2.File;

            this.UseWaitCursor = true;
            // Lets the wait cursor paint before the parse blocks the UI thread.
            Application.DoEvents();
            try
            {
                var dirA = parser.loadfromfile(f1);
                var dirB = parser.loadfromfile(f2);

                dtf.ADirectory = dirA;
                dtf.BDirectory = dirB;
                dtf.DiffOnly = diffOnlyCB.Checked;
                dtf.SearchPattern = filterTextBox.Text;

                rebuildTrees();
            }
            catch (Exception ex) when (ex is XmlException || ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException)
            {
                // A failed load leaves no pair for the checkbox and the filter to rebuild.
                dtf.ADirectory = dtf.BDirectory = null;
                MessageBox.Show(this, "error while reading file: " + ex.Message,
                    "error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                this.UseWaitCursor = false;
                Application.DoEvents();
            }
        }

        private void rebuildTrees()
        {
            // Nothing to compare until both snapshots have loaded.
            if (dtf.ADirectory == null || dtf.BDirectory == null)
            {
                return;
            }
            // Nodes must be built before they are placed into the two views.
            dtf.BuildNodes();

            dtf.FillTrees(foldTreePanel1.FoldTreeView, foldTreePanel2.FoldTreeView);

        }


        private void checkifPossibleAndStartDiff()
        {

            // Runs whenever either panel opens a file and does nothing until both have one.
            if (foldTreePanel1.File != null && foldTreePanel2.File != null)
            {
                processAndShowDiff();
                // Enabled even if loading failed; rebuildTrees then returns early because the pair
                // was cleared.
                filterBtn.Enabled = true;
            }
        }
       

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Rebuilds from the parsed pair kept in dtf; the files are not reread.
            dtf.DiffOnly = diffOnlyCB.Checked;
            rebuildTrees();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            dtf.SearchPattern = filterTextBox.Text;
            rebuildTrees();
        }


    }
}
