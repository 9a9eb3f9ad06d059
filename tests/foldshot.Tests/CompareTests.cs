/*
 * Drives end-to-end comparisons of two folder snapshots, loaded from data/a.xml and data/b.xml,
 * and checks the names and diff states that appear in two linked tree views. xUnit runs the
 * constructor for every test, so each test gets a fresh configurator and pair of trees. A test
 * sets options such as DiffOnly or SearchPattern and then calls Rebuild, which must run BuildNodes
 * before FillTrees. Node and Names find nodes by their display text. Two tests skip the trees and
 * call FoldDiff directly, to check the order in which names pair and the refusal of mismatched
 * sorting.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using S = foldshot.DiffTreeNode.DiffState;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace foldshot.Tests
{
    /// <summary>
    /// Joins the classes as MainForm does: FoldParser, a DiffTreeConfigurator built with MainForm's own
    /// DiffTreeNodeViewImpl, then FillTrees into two bound FoldTreeViews.
    /// </summary>
    public class CompareTests
    {
        /// <summary>
        /// The view implementation is a non-public nested type of MainForm. It is found by
        /// reflection and created with its parameterless constructor, so renaming or removing that
        /// type breaks every test at construction.
        /// </summary>
        readonly DiffTreeConfigurator dtf = new DiffTreeConfigurator((View.DiffTreeNodeView)Activator.CreateInstance(
            typeof(MainForm).GetNestedType("DiffTreeNodeViewImpl", BindingFlags.NonPublic)));
        readonly FoldTreeView ta = new FoldTreeView();
        readonly FoldTreeView tb = new FoldTreeView();

        public CompareTests()
        {
            // The A and B snapshots are assigned before any Rebuild, because BuildNodes compares
            // these two directories.
            dtf.ADirectory = Load("a.xml");
            dtf.BDirectory = Load("b.xml");
            // The binding runs both ways, so expanding a node in either tree is mirrored in the
            // other; the expansion checks depend on this.
            ta.BindTo(tb);
            tb.BindTo(ta);
        }

        static Directory Load(string name)
        {
            // Snapshots are read from a data folder beside the test assembly, so the XML files
            // must be copied to the output directory.
            return new FoldParser().loadfromfile(new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name)));
        }

        void Rebuild()
        {
            // Nodes are rebuilt from the current options before filling, so a changed DiffOnly or
            // SearchPattern takes effect only after both calls.
            dtf.BuildNodes();
            dtf.FillTrees(ta, tb);
        }

        /// <summary>
        /// Starts at the first root node and goes down one child for each name; an empty path
        /// returns the root itself. Single throws if a name is absent or repeated, so the test
        /// fails instead of getting null.
        /// </summary>
        static DiffTreeNode Node(FoldTreeView tree, params string[] path)
        {
            TreeNode n = tree.Nodes[0];
            foreach (var name in path)
            {
                n = n.Nodes.Cast<TreeNode>().Single(c => c.Text == name);
            }
            return (DiffTreeNode)n;
        }

        static string[] Names(TreeNode n)
        {
            return n.Nodes.Cast<TreeNode>().Select(c => c.Text).ToArray();
        }

        static S[] States(TreeNode n)
        {
            // The cast assumes every child is a DiffTreeNode; any other TreeNode throws
            // InvalidCastException.
            return n.Nodes.Cast<DiffTreeNode>().Select(c => c.State).ToArray();
        }

        [Fact]
        public void CompareMarksEachSideAndExpandingAnUnchangedFolderFillsBothTrees()
        {
            Rebuild();

            var names = new[] { "old", "same", "sub", "onlya.dat", "onlyb.bin" };
            Assert.Equal(names, Names(Node(ta)));
            Assert.Equal(names, Names(Node(tb)));
            // States line up with names by position: "old" is Accent in ta and NonExist in tb,
            // "onlyb.bin" the reverse, and "sub" is Diff on both sides.
            Assert.Equal(new[] { S.Accent, S.Common, S.Diff, S.Accent, S.NonExist }, States(Node(ta)));
            Assert.Equal(new[] { S.NonExist, S.Common, S.Diff, S.NonExist, S.Accent }, States(Node(tb)));

            // Only ta's node is expanded here; tb's matching node must be filled and expanded
            // through the binding.
            Node(ta, "same").Expand();
            Assert.Equal(new[] { "a.txt" }, Names(Node(ta, "same")));
            Assert.Equal(new[] { "a.txt" }, Names(Node(tb, "same")));
            Assert.True(Node(tb, "same").IsExpanded);
        }

        [Fact]
        public void ChangedFoldersHoldTheirEntriesAtOnceInBothTrees()
        {
            Rebuild();

            // Unlike "same", "sub" is not expanded first; its entries must already be present
            // after Rebuild.
            Assert.Equal(new[] { "changed.log" }, Names(Node(ta, "sub")));
            Assert.Equal(new[] { "changed.log" }, Names(Node(tb, "sub")));
            Assert.Equal(new[] { S.Diff }, States(Node(tb, "sub")));
        }

        [Fact]
        public void ShowOnlyDifferentHidesUnchangedEntriesAndUncheckingBringsThemBack()
        {
            dtf.DiffOnly = true;
            Rebuild();
            Assert.Equal(new[] { "old", "sub", "onlya.dat", "onlyb.bin" }, Names(Node(ta)));
            Assert.Equal(new[] { "changed.log" }, Names(Node(tb, "sub")));

            dtf.DiffOnly = false;
            Rebuild();
            Assert.Contains("same", Names(Node(tb)));

            // Ticked before both snapshots are loaded, it waits for them.
            using (var form = new MainForm())
            {
                ((CheckBox)typeof(MainForm).GetField("diffOnlyCB", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Checked = true;
            }
        }

        [Fact]
        public void NameFilterMatchesAnywhereIgnoringCaseWithWildcards()
        {
            // Matching ignores case and is not anchored to the whole name, so "TXT" keeps "old"
            // and "same" at the root and "a.txt" inside "same".
            dtf.SearchPattern = "TXT";
            Rebuild();
            Assert.Equal(new[] { "old", "same" }, Names(Node(tb)));
            Node(ta, "same").Expand();
            Assert.Equal(new[] { "a.txt" }, Names(Node(tb, "same")));

            dtf.SearchPattern = "onl?a";
            Rebuild();
            Assert.Equal(new[] { "onlya.dat" }, Names(Node(ta)));

            dtf.SearchPattern = "";
            Rebuild();
            // An empty pattern filters nothing, so all five root entries return.
            Assert.Equal(5, Node(ta).Nodes.Count);

            // '.' is literal: "d.t" would match "onlya.dat" as a regular expression.
            dtf.SearchPattern = "d.t";
            // With no match anywhere, both trees end up with no nodes, not even a root.
            Rebuild();
            Assert.Empty(ta.Nodes);
            Assert.Empty(tb.Nodes);
        }

        [Fact]
        public void StatusDescribesSizeInUnitsDateAndAbsence()
        {
            Rebuild();
            Node(ta, "same").Expand();

            // Sizes are scaled to one unit: 100 bytes shows as "100b", larger files as K, M or G.
            // A folder shows only its modified time, and a side without the entry shows "Non
            // exist".
            Assert.StartsWith("100b modified:", Node(ta, "sub", "changed.log").genShortDescr());
            Assert.StartsWith("3M modified:", Node(tb, "sub", "changed.log").genShortDescr());
            Assert.StartsWith("2K modified:", Node(tb, "same", "a.txt").genShortDescr());
            Assert.StartsWith("2G modified:", Node(tb, "onlyb.bin").genShortDescr());
            Assert.StartsWith("modified:", Node(ta, "same").genShortDescr());
            Assert.Equal("Non exist", Node(ta, "onlyb.bin").genShortDescr());
        }

        [Fact]
        public void NamesPairInOrdinalOrder()
        {
            Func<string, File> file = name => new File { name = name, size = 1, lastModified = new DateTime(2026, 1, 1) };
            var a = new Directory { name = "r" };
            a.Add(file("README.md"));
            a.Add(file("docs"));
            var b = new Directory { name = "r" };
            b.Add(file("docs"));

            // Names compare ordinally, so uppercase "README.md" comes before "docs": it is
            // Aexists, and "docs" pairs as Same.
            var files = new FoldDiff().CreateDiffTree(a, b).InnerFileNodes;
            Assert.Equal(new[] { "README.md", "docs" }, files.Select(f => f.A.name));
            Assert.Equal(new[] { DiffState.Aexists, DiffState.Same }, files.Select(f => f.State).ToArray());

            // reverse="true": both lists run descending, and "README.md" still pairs.
            a = new Directory { name = "r", sort = "name", reverse = "true" };
            a.Add(file("docs"));
            a.Add(file("README.md"));
            b = new Directory { name = "r", sort = "name", reverse = "true" };
            b.Add(file("notes"));
            b.Add(file("README.md"));

            files = new FoldDiff().CreateDiffTree(a, b).InnerFileNodes;
            // Both lists run descending, and the merge yields notes, docs, README.md; the name is
            // read from A even for the B-only "notes".
            Assert.Equal(new[] { "notes", "docs", "README.md" }, files.Select(f => f.A.name));
            Assert.Equal(new[] { DiffState.Bexists, DiffState.Aexists, DiffState.Same }, files.Select(f => f.State).ToArray());
        }

        [Fact]
        public void MalformedOrIncompatibleSnapshotsAreRefused()
        {
            var bad = Path.GetTempFileName();
            System.IO.File.WriteAllText(bad, "<directory name=\"x\"");
            // Truncated XML must come out of the parser as an XmlException.
            Assert.Throws<XmlException>(() => new FoldParser().loadfromfile(new FileInfo(bad)));
            System.IO.File.Delete(bad);

            Func<string, string, Directory> dir = (sort, reverse) => new Directory { name = "r", sort = sort, reverse = reverse };
            // Size sorting on both sides is refused, and so is a reverse flag that differs between
            // the sides; both give the same message.
            var e = Assert.Throws<ArgumentException>(() => new FoldDiff().CreateDiffTree(dir("size", "false"), dir("size", "false")));
            Assert.Equal("incompatible directory sorting", e.Message);
            e = Assert.Throws<ArgumentException>(() => new FoldDiff().CreateDiffTree(dir("name", "false"), dir("name", "true")));
            Assert.Equal("incompatible directory sorting", e.Message);
        }
    }
}
