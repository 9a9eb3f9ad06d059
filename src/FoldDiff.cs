/*
 * Builds a tree of diff nodes from two parsed snapshot folders. CreateDiffTree checks that both
 * sides sort compatibly and stores the walk direction in the shared descending field, then
 * recurses. Each folder merges its files, then its subfolders, through one generic merge walk that
 * uses diffFiles or createDiffTree to compare a pair. A folder with no differences below it gets a
 * lazy loader instead of child lists. DiffOnly hides unchanged nodes, and Pattern keeps only
 * entries whose name matches or that contain a match.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace foldshot
{
    public class FoldDiff
    {
        public FoldDiff()
        {
            DiffOnly = false;
            Pattern = null;
        }

        public Boolean DiffOnly { get; set; }
        public Regex Pattern { get; set; }
        /// <summary>
        /// Set on each CreateDiffTree call; lazy loaders read it when they run, not when they are
        /// created.
        /// </summary>
        private bool descending;
        /// <summary>
        /// Both snapshots must list children sorted by name in the same direction, because the
        /// merge walk pairs entries by name order; reverse="true" walks them descending. If either
        /// side lacks sort or reverse, the check is skipped and the order is assumed.
        /// </summary>
        public DirectoryDiffNode CreateDiffTree(Directory a, Directory b)
        {
            if (a.sort != null && b.sort != null && a.reverse != null && b.reverse != null)
            {
                if (!(a.sort.Equals("name") && b.sort.Equals("name") &&
                a.reverse.Equals(b.reverse)))
                {
                    throw new ArgumentException("incompatible directory sorting");
                }
            }
            descending = "true".Equals(a.reverse ?? b.reverse, StringComparison.OrdinalIgnoreCase);
            return createDiffTree(a, b, DiffState.Same);
        }

        private DirectoryDiffNode createDiffTree(Directory a, Directory b, DiffState predefinedState = DiffState.Same) {

            var t = new DirectoryDiffNode() { A = a, B = b };

            // Inside a one-sided subtree both sides are the same folder, so every pair matches and
            // keeps the inherited state, and hasDiffs stays false there.
            var hasDiffs = false;
            // A folder whose own name matches is kept even if nothing below it matches; with no
            // Pattern everything matches.
            var hasMatched = Pattern == null || Pattern.IsMatch(a.name);

            //files first
            var filesResult = createFilesDiffNodesList(a, b , predefinedState);
            hasDiffs |= filesResult.hasDiffs;
            hasMatched |= filesResult.hasMatched;

            var directoriesResult = createDirectoryDiffNodesList(a, b, predefinedState);
            hasDiffs |= directoriesResult.hasDiffs;
            hasMatched |= directoriesResult.hasMatched;

            // Null tells the parent walk to skip this folder entirely.
            if(!hasMatched)
            {
                return null;
            }
            // Only changed folders keep the lists built above; an unchanged folder drops them and
            // its LazyLoader rebuilds them when invoked.
            if (hasDiffs) {
                t.InnerFileNodes = filesResult.list;
                t.InnerDirectoryNodes = directoriesResult.list;
                t.State = DiffState.Diff;
            }
            else
            {
                t.State = predefinedState;
                t.LazyLoader = lazyCreatorFactory(predefinedState);
            }
            return t;
        }

        /// <summary>
        /// The returned delegate captures state, so every rebuilt child inherits it; it returns
        /// directories first, then files, even though files are built first.
        /// </summary>
        private Func<Directory, Directory, Tuple<List<DirectoryDiffNode>, List<FileDiffNode>>> lazyCreatorFactory(DiffState state)
        {
            return delegate(Directory pa, Directory pb) {

                var filesResult = createFilesDiffNodesList(pa, pb, state);

                var directoriesResult = createDirectoryDiffNodesList(pa, pb, state);

                return Tuple.Create(
                    directoriesResult.list, filesResult.list);
            };
        }

        private ListResult<DirectoryDiffNode> createDirectoryDiffNodesList(Directory a, Directory b, DiffState state)
        {

            return createDiffNodesList<DirectoryDiffNode, Directory>(a.InnerDirectories, b.InnerDirectories, state, createDiffTree);
        }

        private ListResult<FileDiffNode> createFilesDiffNodesList(Directory a, Directory b, DiffState state)
        {
            return createDiffNodesList<FileDiffNode, File>(a.InnerFiles, b.InnerFiles, state, diffFiles);
        }

        /// <summary>
        /// Equal means the same timestamp and size; contents are not read. An inherited Aexists or
        /// Bexists state passes through untouched. A name that fails Pattern yields null and is
        /// skipped.
        /// </summary>
        private FileDiffNode diffFiles(File x, File y, DiffState predefinedState = DiffState.Same)
        {
            var ds = predefinedState;

            if (Pattern != null && !Pattern.IsMatch(x.name))
            {
                return null;
            }
            if (ds == DiffState.Same)
            {
                if (!x.lastModified.Equals(y.lastModified) || !x.size.Equals(y.size))
                {
                    ds = DiffState.Diff;
                }
            }
            return new FileDiffNode() { A = x, B = y, State = ds };
        }

        /// <summary>
        /// Carries one merged list plus whether any entry differed from the inherited state and
        /// whether any entry passed the filter.
        /// </summary>
        struct ListResult<T>
        {
            public List<T> list;
            
            public bool hasDiffs;
            public bool hasMatched;
            
            public ListResult(List<T> list, bool hasDiffs, bool hasMatched)
            {
                this.list = list;
                
                this.hasDiffs = hasDiffs;
                this.hasMatched = hasMatched;
            }
        };

        /// <summary>
        /// Merge walk over two name-sorted lists, like a sorted merge join. Equal names are
        /// compared deeply; the name that sorts first exists on one side only. For example,
        /// A=[a,c] and B=[b,c] give a(Aexists), b(Bexists), c(compared).
        /// </summary>
        private ListResult<TN> createDiffNodesList<TN, T>(List<T> af, List<T> bf, DiffState predefinedstate,
            Func<T, T, DiffState, TN> deepcompare)
            where TN : DiffNode<T>, new()
            where T : File
        {

            // Capacity only; the merged list can hold up to af.Count + bf.Count entries.
            var list = new List<TN>(Math.Max(af.Count, bf.Count));

            bool hasDiff = false;
            // With no Pattern the list counts as matched even when it is empty.
            bool hasMatched = Pattern == null;

            var i = 0;
            var j = 0;

            while (i < af.Count || j < bf.Count)
            {

                // default(T) is null here and marks an exhausted list, so one side can keep
                // draining after the other ends.
                var localA = i >= af.Count ? default(T) : af[i];
                var localB = j >= bf.Count ? default(T) : bf[j];
                // Ordinal case-sensitive match, so names differing only in case take the one-sided
                // branches.
                if (localA != null && localB != null && localA.name.Equals(localB.name))
                {

                    var n = deepcompare(localA, localB, predefinedstate);
                    if (n != null)
                    {
                        // DiffOnly hides only Same nodes; the flags below are still updated for
                        // hidden ones.
                        if (n.State != DiffState.Same || !DiffOnly)
                        {
                            list.Add(n);
                        }
                        // Measured against the inherited state, not Same: in an Aexists subtree an
                        // Aexists child is no difference.
                        hasDiff |= n.State != predefinedstate;
                        hasMatched = true;
                    }
                    
                    i++; j++;
                    continue;
                }


                // The A entry is emitted when it sorts before B in the snapshots' direction, or when
                // B is exhausted. The ordinal comparison must agree with how the snapshot sorted names.
                if (localA != null && (localB == null || (string.CompareOrdinal(localA.name, localB.name) < 0) != descending))
                {
                    // A one-sided entry always counts as a difference, whatever the inherited
                    // state.
                    var n = makeOneSidedNode<TN, T>(localA, DiffState.Aexists);
                    if (n != null) { 
                        list.Add(n);
                        hasDiff = true; hasMatched = true;
                    }
                    i++;
                    continue;
                }
                // Reached when A is exhausted or B's name comes first, so localB is non-null here.
                var nb = makeOneSidedNode<TN, T>(localB, DiffState.Bexists);
                if (nb != null)
                {
                    list.Add(nb);

                    hasDiff = true;
                    hasMatched = true;
                }
                j++;
            }
            return new ListResult<TN>(list, hasDiff, hasMatched);
        }

        /// <summary>
        /// A and B both point to the single existing entry, so a lazy load of a one-sided folder
        /// walks it against itself.
        /// </summary>
        private TN makeOneSidedNode<TN, T>(T entry, DiffState ds) where TN : DiffNode<T>, new() where T : File
        {
            var hasMatched = (Pattern == null || Pattern.IsMatch(entry.name));
            var t = new TN() { A = entry, B = entry, State = ds };

            var d = t as DirectoryDiffNode;
            if (d != null)
            {
                d.LazyLoader = lazyCreatorFactory(ds);
                if (Pattern != null)
                {
                    // With a filter, the whole one-sided subtree is built just to learn whether
                    // any descendant matches; the built tree is not kept.
                    var sub = createDiffTree(d.A, d.B, ds);
                    hasMatched |= (sub != null);
                }
            }
            if (!hasMatched) {
                return default(TN);
            }
            return t;
        }
    }
}
