/*
 * Result of comparing one entry: unchanged, changed, or present only in A or B.
 */
using System.Windows.Forms;

namespace foldshot
{
    public enum DiffState
    {
        Same,
        Diff,
        Aexists,
        Bexists
    }
}
