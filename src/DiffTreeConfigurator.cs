/*
 * Turns a comparison of two directories into a pair of parallel WinForms trees, one per side.
 * BuildNodes asks FoldDiff for a diff tree, filtered by DiffOnly and SearchPattern.
 * buildDirsRecursive then creates a DiffTreeNode for each side of every entry and links the two as
 * brothers. A directory's child nodes are created only when one of its two nodes is expanded,
 * through a load action shared by both sides. FillTrees then places the two roots into two tree
 * views.
 */
using System;
using foldshot.View;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace foldshot
{
    public class DiffTreeConfigurator
    {
        FoldDiff foldDiff = new FoldDiff();
        private TreeNode aTreeNode;
        public TreeNode ATreeNode { get { return aTreeNode; } }
        private DiffTreeNodeView diffNodeView;
        private TreeNode bTreeNode;
        public TreeNode BTreeNode { get { return bTreeNode; } }
        public Directory ADirectory { get; set; }
        public Directory BDirectory { get; set; }

        public bool DiffOnly
        {
            get
            {
                return foldDiff.DiffOnly;
            }

            set
            {
                foldDiff.DiffOnly = value;
            }
        }

        /// <summary>
        /// A non-empty value is wrapped in asterisks and matched case-insensitively, so "log"
        /// becomes "*log*" and matches any name containing "log". Null or empty removes the filter.
        /// The trees are rebuilt only when BuildNodes is called again.
        /// </summary>
        public string SearchPattern { set
            {
                if (string.IsNullOrEmpty(value))
                {
                    foldDiff.Pattern = null;
                }
                else
                {
                    foldDiff.Pattern = new Wildcard("*" + value + "*", RegexOptions.IgnoreCase);
                }
            } }

        /// <summary>
        /// This constructor builds no trees, so BuildNodes must run before FillTrees has anything
        /// to show.
        /// </summary>
        public DiffTreeConfigurator(DiffTreeNodeView diffNodeView)
        {
            this.diffNodeView = diffNodeView;
        }

        public DiffTreeConfigurator(Directory a, Directory b, DiffTreeNodeView diffNodeView)
        {
            this.diffNodeView = diffNodeView;
            BuildNodes(a, b);
        }
        public void BuildNodes(Directory a, Directory b)
        {
            this.ADirectory = a;
            this.BDirectory = b;
            BuildNodes();
        }
        /// <summary>
        /// Reuses the stored ADirectory and BDirectory, so after changing DiffOnly or SearchPattern
        /// this rebuilds for the same pair.
        /// </summary>
        public void BuildNodes()
        {
            var difftree = foldDiff.CreateDiffTree(ADirectory, BDirectory);
            buildNodes(difftree);
        }
        private void buildNodes(DirectoryDiffNode difftree)
        {
            if (difftree != null)
            {
                Tuple<DiffTreeNode, DiffTreeNode> result = buildDirsRecursive(difftree);
                aTreeNode = result.Item1;
                bTreeNode = result.Item2;
            }
            else
            {
                // When FoldDiff returns no tree, both roots become null and FillTrees leaves both
                // views empty.
                aTreeNode = bTreeNode = null;
            }
        }


        private Tuple<DiffTreeNode, DiffTreeNode> buildDirsRecursive(DirectoryDiffNode root)
        {
            var t = buildNodeBase<DirectoryDiffNode, Directory>(root);
            var ares = t.Item1;
            var bres = t.Item2;

            // Setting LazyLoading to true gives each directory node a placeholder child, so the
            // tree shows an expand glyph before any children exist.
            ares.LazyLoading = true;
            bres.LazyLoading = true;

            var aSubnodes = ares.Nodes;
            var bSubnodes = bres.Nodes;
            // The same action is given to both the A node and the B node, and it always refills
            // both child collections. Expanding either side therefore builds the children of both
            // sides, keeping the two trees aligned row for row.
            Action<DiffTreeNode> loadAction = delegate(DiffTreeNode arg)
            {
                // Clearing both collections removes the placeholders. It also removes anything
                // from an earlier load.
                aSubnodes.Clear();
                bSubnodes.Clear();

                // Reading InnerDirectoryNodes and InnerFileNodes may call the diff node's own
                // loader, so the comparison of this level also happens here, at expand time.
                foreach (var dir in root.InnerDirectoryNodes)
                {
                    Tuple<DiffTreeNode, DiffTreeNode> tdir = buildDirsRecursive(dir);
                    aSubnodes.Add(tdir.Item1);
                    bSubnodes.Add(tdir.Item2);
                }

                foreach (var file in root.InnerFileNodes)
                {
                    Tuple<DiffTreeNode, DiffTreeNode> tfile = buildNodeBase<FileDiffNode, File>(file);
                    aSubnodes.Add(tfile.Item1);
                    bSubnodes.Add(tfile.Item2);
                }

                // Turning LazyLoading off on both nodes means that expanding the brother
                // afterwards does not run the load a second time.
                ares.LazyLoading = false;
                bres.LazyLoading = false;
            };
            ares.DoLazyLoading = loadAction;
            bres.DoLazyLoading = loadAction;
            // A node the view already marked expanded (a changed folder) gets no BeforeExpand
            // under Mono, so it loads here.
            if (ares.IsExpanded)
            {
                loadAction(ares);
            }
            return Tuple.Create(ares,bres);
        }
        /// <summary>
        /// Maps the comparison state to a display state for each side. Same gives Common and
        /// Common. Aexists gives Accent on A and NonExist on B. Bexists is the mirror of Aexists.
        /// Diff marks both sides as Diff. For a one-sided entry, A and B hold the same object, so
        /// the missing side still shows the entry's name.
        /// </summary>
        private Tuple<DiffTreeNode,DiffTreeNode> buildNodeBase<NT, T>(NT root) where NT:DiffNode<T> where T:File
        {
            Func<DiffTreeNode.DiffState, DiffTreeNode.DiffState, Tuple<DiffTreeNode, DiffTreeNode>> createNodes = delegate(DiffTreeNode.DiffState astate, DiffTreeNode.DiffState bstate)
            {
                var a = new DiffTreeNode(root.A, astate, diffNodeView);
                var b = new DiffTreeNode(root.B, bstate, diffNodeView);

                a.BrotherNode = b;
                b.BrotherNode = a;

                return Tuple.Create(a, b);
            };
            switch (root.State)
            {
                case DiffState.Same:
                    return createNodes(DiffTreeNode.DiffState.Common, DiffTreeNode.DiffState.Common);
                case DiffState.Aexists:
                    return createNodes(DiffTreeNode.DiffState.Accent, DiffTreeNode.DiffState.NonExist);
                case DiffState.Bexists:
                    return createNodes(DiffTreeNode.DiffState.NonExist, DiffTreeNode.DiffState.Accent);
                case DiffState.Diff:
                    return createNodes(DiffTreeNode.DiffState.Diff, DiffTreeNode.DiffState.Diff);
                default:
                    throw new ArgumentOutOfRangeException("impossible error");
            }
        }

        /// <summary>
        /// Both views are cleared first, so calling this after a rebuild replaces the old roots
        /// rather than adding to them.
        /// </summary>
        public void FillTrees(FoldTreeView tw1, FoldTreeView tw2)
        {
            tw1.Nodes.Clear();
            tw2.Nodes.Clear();
            if (aTreeNode != null)
            {
                tw1.Nodes.Add(aTreeNode);
            }
            if (bTreeNode != null)
            {
                tw2.Nodes.Add(bTreeNode);
            }
        }
    }
}
