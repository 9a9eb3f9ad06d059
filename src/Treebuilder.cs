using System.Windows.Forms;

namespace foldshot
{
    class TreeBuilder
    {
        /// <summary>
        /// Returns only the root; deeper levels load on expand.
        /// </summary>
        public static TreeNode buildTree(Directory dir)
        {
            var root = new FoldTreeNode(dir);
            return root;
        }
    }
}
