/*
 * A WinForms tree node for one snapshot entry that creates a folder's children only when it
 * expands. A folder gets one placeholder child so the expand arrow shows. BeforeExpand, called
 * from FoldTreeView, replaces it with nodes for subfolders and then files, rebuilt on every
 * expand.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace foldshot
{
    class FoldTreeNode : TreeNode, ILazyLoadTreeNode
    {

        Directory dir;
        public FoldTreeNode(File file)
            : base(file.name)
        {
            if (file.IsDirectory)
            {
                this.dir = file.asDirectory();
                this.Nodes.Add(new TreeNode("dummy"));
            }
            
            this.configureGUI(file);
        }

        private void configureGUI(File file) { }

        public void BeforeExpand()
        {
            if (dir != null)
            {
                this.Nodes.Clear();

                Nodes.AddRange(dir.InnerDirectories.Select(d => new FoldTreeNode(d)).ToArray());

                Nodes.AddRange(dir.InnerFiles.Select(f => new FoldTreeNode(f)).ToArray());
            }
        }
    }
}
