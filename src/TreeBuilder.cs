/*
 * Wraps a parsed folder in a tree node that expands lazily.
 */
using System.Windows.Forms;

namespace foldshot
{
    class TreeBuilder
    {
        public static TreeNode buildTree(Directory dir)
        {
            return new FoldTreeNode(dir);
        }
    }
}
