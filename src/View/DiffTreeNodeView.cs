/*
 * Lets the form choose a diff node's colours and its size-and-date caption.
 */
namespace foldshot.View
{
    public interface DiffTreeNodeView
    {
        void ConfigureGui(DiffTreeNode diffTreeNode);
        string GetShortDescription(DiffTreeNode diffTreeNode);
    }
}
