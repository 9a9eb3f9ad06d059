/*
 * A TreeView that mirrors expansion and scroll position onto a partner view. BeforeExpand is
 * routed to nodes that implement ILazyLoadTreeNode so they can fill their children on demand.
 * BindTo hooks this view's expand, collapse, scroll, selection and wheel events to copy state onto
 * the partner through each DiffTreeNode's BrotherNode. Calling BindTo on both views gives two-way
 * sync.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace foldshot
{
    public class FoldTreeView : TreeView
    {
        private System.ComponentModel.IContainer components = null;

        private event Action<Object, Object> OnScroll;

        /// <summary>
        /// Guards against subscribing the handlers twice when BindTo is called again.
        /// </summary>
        public Boolean IsBinded { get; set; }

        public FoldTreeView()
            : base()
        {
            IsBinded = false;
            InitializeComponent();
        }

        private void FoldTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node is ILazyLoadTreeNode)
            {
                var node = (ILazyLoadTreeNode)e.Node;
                node.BeforeExpand();
            }
        }

        public void BindTo(FoldTreeView tw2)
        {
            if (!IsBinded)
            {

                // Mirrors the expansion on the partner's matching node, then realigns the top row,
                // because expanding changes which rows are visible.
                AfterExpand += delegate(Object sender, TreeViewEventArgs t) {

                    var n = t.Node as DiffTreeNode;
                    if (n != null)
                    {
                        n.BrotherNode.Expand();
                    }
                    syncTopNodes(tw2);
                };

                AfterCollapse += delegate(Object sender, TreeViewEventArgs t)
                {
                    var n = t.Node as DiffTreeNode;
                    if (n != null)
                    {
                        n.BrotherNode.Collapse();
                    }
                    syncTopNodes(tw2);
                };

                OnScroll += delegate(Object sender, Object e)
                {
                    syncTopNodes(tw2);
                };

                AfterSelect += delegate(Object sender, TreeViewEventArgs e)
                {
                    syncTopNodes(tw2);
                };

                this.MouseWheel += delegate(Object sender, MouseEventArgs e)
                {
                    syncTopNodes(tw2);
                };

                IsBinded = true;
            }
        }


        /// <summary>
        /// 0x115 is WM_VSCROLL. Scrollbar movement raises no managed event, so it is caught here
        /// after default handling has scrolled this view.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // OnScroll has no subscribers until BindTo runs, so an unbound view skips it.
            if (m.Msg == 0x115 && OnScroll != null)
            {
                OnScroll(this, m);
            }
        }

        /// <summary>
        /// Works only when the top row is a DiffTreeNode; it scrolls the partner so that its
        /// brother node is also the top row.
        /// </summary>
        private void syncTopNodes(FoldTreeView tw2)
        {
            var n = TopNode as DiffTreeNode;
            if (n != null)
            {
                tw2.TopNode = n.BrotherNode;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.LineColor = System.Drawing.Color.Black;
            this.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.FoldTreeView_BeforeExpand);
            this.ResumeLayout(false);
        }
    }
}
