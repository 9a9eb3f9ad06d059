/*
 * Contract for tree nodes that fill their children just before they expand.
 */
namespace foldshot
{
    interface ILazyLoadTreeNode
    {
        void BeforeExpand();
    }
}
