/*
 * Extends a TreeView so several nodes can be selected at once, keeping the selection in a list and
 * showing it by setting each node's colors to the system highlight colors. The two select
 * overrides read the modifier keys: Ctrl toggles single nodes, Shift selects a run of siblings
 * from an anchor node, and a plain click replaces the selection. The anchor, set in OnBeforeSelect
 * and after each Shift click, carries range state between clicks. With DoEvents false both
 * overrides skip all handling, including the base events.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;

namespace Zennofen.SpectrumViewer
{
    public class MultiSelectTreeView : TreeView
    {
        private List<TreeNode> selectedNodes = new List<TreeNode>();

        private bool doEvents = true;

        /// <summary>
        /// Anchor of a Shift range. It is set on each click without Shift and after each Shift
        /// click.
        /// </summary>
        private TreeNode firstNode;

        private TreeNode lastNode;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public MultiSelectTreeView() { InitializeComponent(); }

        public MultiSelectTreeView(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();
        }

        public List<TreeNode> SelectedNodes
        {
            get { return selectedNodes; }
            // Clears the colors of the old nodes, keeps the given list itself rather than a copy,
            // and highlights its nodes.
            set
            {
                ClearHighlightFromNodes();
                selectedNodes = value;
                HighlightNodes();
            }
        }

        public bool DoEvents
        {
            get { return doEvents; }
            set { doEvents = value; }
        }

        /// <summary>
        /// No duplicate or same-parent check is made here.
        /// </summary>
        public void AddSelection(TreeNode node)
        {
            this.selectedNodes.Add(node);
            HighlightNodes();
        }

        /// <summary>
        /// Restores the node's colors from the TreeView of the first selected node, so the list
        /// must be non-empty and that node must belong to a TreeView. The other nodes keep their
        /// highlight.
        /// </summary>
        public void RemoveSelection(TreeNode node)
        {
            TreeNode firstSelectedNode = selectedNodes[0];
            Color backColor = firstSelectedNode.TreeView.BackColor;
            Color foreColor = firstSelectedNode.TreeView.ForeColor;
            node.BackColor = backColor;
            node.ForeColor = foreColor;
            selectedNodes.Remove(node);
        }
        protected void HighlightNodes()
        {
            foreach (TreeNode node in selectedNodes)
            {
                if (node != null)
                {
                    node.BackColor = SystemColors.Highlight;
                    node.ForeColor = SystemColors.HighlightText;
                }
            }
        }
        /// <summary>
        /// Takes the plain colors from the first node's TreeView and applies them to every node.
        /// The list is left as it is, so callers clear or change it afterwards.
        /// </summary>
        protected void ClearHighlightFromNodes()
        {
            if (selectedNodes.Count == 0)
            {
                return;
            }
            TreeNode firstSelectedNode = selectedNodes[0];

            if (firstSelectedNode == null)
            {
                return;
            }
            Color backColor = firstSelectedNode.TreeView.BackColor;
            Color foreColor = firstSelectedNode.TreeView.ForeColor;
            foreach (TreeNode node in selectedNodes)
            {
                if (node != null)
                {
                    node.BackColor = backColor;
                    node.ForeColor = foreColor;
                }
            }
        }

        /// <summary>
        /// Lets other code run the same selection handling as a user click.
        /// </summary>
        public void DoBeforeSelect(TreeViewCancelEventArgs e)
        {
            this.OnBeforeSelect(e);
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            if (!doEvents)
            {
                return;
            }

            base.OnBeforeSelect(e);

            // Equality with a single flag means Ctrl+Shift counts as neither Ctrl nor Shift, so it
            // is handled as a plain click.
            bool ctrl = (Control.ModifierKeys == Keys.Control);
            bool shift = (Control.ModifierKeys == Keys.Shift);
            // A Ctrl click on a selected node cancels the native selection and drops the node from
            // the list. It then raises only the base AfterSelect event, so the Ctrl toggling in
            // OnAfterSelect does not run.
            if (ctrl && selectedNodes.Contains(e.Node))
            {
                e.Cancel = true;
                ClearHighlightFromNodes();
                selectedNodes.Remove(e.Node);

                HighlightNodes();
                base.OnAfterSelect(new TreeViewEventArgs(e.Node, e.Action));
                return;
            }

            //remember last node
            this.lastNode = e.Node;

            // Without Shift, the clicked node becomes the anchor for a later Shift click.
            if (!shift)
            {
                firstNode = e.Node;
            }


        }

        public void DoAfterSelect(TreeViewEventArgs e)
        {
            this.OnAfterSelect(e);
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            if (!doEvents)
            {
                return;
            }

            bool ctrl = (Control.ModifierKeys == Keys.Control);
            bool shift = (Control.ModifierKeys == Keys.Shift);
            if (ctrl)
            {
                // Operate within the same TreeView, and nodes with the same parent.
                if (selectedNodes.Count > 0)
                {
                    // A Ctrl click on a node whose parent differs from the first selected node's
                    // parent starts a new selection.
                    TreeNode node0 = selectedNodes[0];
                    if (node0.Parent != e.Node.Parent)
                    {
                        this.ClearHighlightFromNodes();
                        selectedNodes.Clear();
                    }
                }
                if (!selectedNodes.Contains(e.Node))
                {
                    selectedNodes.Add(e.Node);
                }
                else
                {
                    this.ClearHighlightFromNodes();
                    selectedNodes.Remove(e.Node);
                }
                
                HighlightNodes();
            }
            else if (shift)
            {
                Queue<TreeNode> nodes = new Queue<TreeNode>();
               // Operate within the same TreeView
                // A shift-click that comes first has no anchor yet, so it starts from the clicked node.
                TreeNode startNode = this.firstNode ?? e.Node;
                TreeNode endNode = e.Node;

                // A range is built only when both nodes are at root level or the anchor's parent
                // contains the clicked node. Otherwise the selection is reset to the clicked node
                // alone.
                if (startNode.Parent == null && endNode.Parent == null || startNode.Parent != null && startNode.Parent.Nodes.Contains(endNode))
                {
                    int index1 = startNode.Index;
                    int index2 = endNode.Index;
                    // The range is walked forward by NextNode, so the ends are swapped when the
                    // click is above the anchor. For example, anchor index 5 and click index 2
                    // walk indices 2 to 5.
                    if (index2 < index1)
                    {
                        TreeNode nodeTmp = startNode;
                        startNode = endNode;
                        endNode = nodeTmp;
                        index1 = startNode.Index;
                        index2 = endNode.Index;
                    }
                    try
                    {
                        TreeNode node1 = startNode;
                        for (; index1 <= index2; index1++)
                        {
                            if (!this.selectedNodes.Contains(node1))
                            {
                                nodes.Enqueue(node1);
                            }
                            node1 = node1.NextNode;
                        }
                    }
                    catch
                    {
                    }
                }
                else
                {
                    this.ClearHighlightFromNodes();
                    selectedNodes.Clear();
                    nodes.Enqueue(endNode);
                }

                // Nodes already selected were not queued, so the range adds no duplicates.
                selectedNodes.AddRange(nodes);
                HighlightNodes();
                // The clicked node becomes the anchor for the next Shift click.
                this.firstNode = e.Node;
            }
            else
            {
                if (selectedNodes != null && selectedNodes.Count > 0)
                {
                    this.ClearHighlightFromNodes();
                    selectedNodes.Clear();
                }
                // The node is not recolored here; it is shown as the TreeView's own selected node.
                selectedNodes.Add(e.Node);
                this.SelectedNode = e.Node;
            }

            base.OnAfterSelect(e);
        }

#region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Disposes the designer container when disposing managed resources, then the TreeView
        /// itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
#endregion
    }

}
