/*
 * A tree node for one side of a compared entry. It carries the file it shows, a display state, the
 * view that styles it, and a link to the matching node on the other side. Directory nodes can
 * defer their children: turning LazyLoading on adds a placeholder child so the node can be
 * expanded. BeforeExpand then replaces the placeholder with real children through DoLazyLoading.
 */
using System;
using System.Windows.Forms;

namespace foldshot
{
    public class DiffTreeNode : TreeNode, ILazyLoadTreeNode
    {
        public enum DiffState
        {
            Common, Accent, NonExist, Diff
        }
        private DiffState state;
        private foldshot.View.DiffTreeNodeView view;
        private File file;
        private bool lazyLoading;
        public Action<DiffTreeNode> DoLazyLoading;
        private DiffTreeNode brotherNode;
        public bool LazyLoading
        {
            get
            {
                return lazyLoading;
            }
            set
            {
                // Only directory nodes get the placeholder. Setting the flag to false does not
                // remove the placeholder; the load action clears the children itself.
                if (file.IsDirectory)
                {
                    if (value)
                    {
                        Nodes.Add(new TreeNode("dummy"));
                    }
                }
                lazyLoading = value;
            }
        }

        public DiffTreeNode BrotherNode
        {
            get
            {
                return brotherNode;
            }
            set
            {
                brotherNode = value;
            }
        }
        public DiffState State
        {
            get
            {
                return state;
            }
        }
        public foldshot.View.DiffTreeNodeView View
        {
            get
            {
                return view;
            }
            set
            {
                view = value;
            }
        }

        public File File
        {
            get
            {
                return file;
            }
        }

        /// <summary>
        /// The node's text is file.name. The view configures the node's appearance once here, after
        /// the state is set. State has no setter, so the appearance chosen here stays fixed.
        /// </summary>
        public DiffTreeNode(File file, DiffState state, foldshot.View.DiffTreeNodeView view) : base(file.name)
        {
            this.file = file;
            this.state = state;
            this.View = view;
            view.ConfigureGui(this);
        }

        public string genShortDescr()
        {
            return View.GetShortDescription(this);
        }

        public void BeforeExpand()
        {
            // Loads only while the flag is set and a load action exists. The load action clears
            // the flag, so later expansions keep the children already built.
            if (lazyLoading && file.IsDirectory && DoLazyLoading != null)
            {
                Nodes.Clear();
                DoLazyLoading(this);
            }
        }
    }
}
