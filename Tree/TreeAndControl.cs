/*
 * Couples a TreeNode tree to a TreeControl view and turns the control's button events into edits
 * of that tree. The constructor builds a hidden top node and binds the view to its children, so
 * the visible root is its single child, named Root. Each edit raises Changing and turns off the
 * control's selection-change forwarding while the tree is altered. It then turns forwarding back
 * on and raises Changed. Cut, Copy and Paste keep a separate copy of a subtree in clipBoard, made
 * by converting to SerializableTreeNode, cloning and converting back.
 */
using Logic;
using System.Collections.Generic;
using System;
namespace Tree
{
    #region TreeAndControl

    public class TreeAndControl<T>
    {
        public TreeControl treeControl = new TreeControl();

        public TreeNode<T> tree;
        /// <summary>
        /// Holds a detached copy. Paste copies it again, so it can be pasted any number of times
        /// without two places in the tree sharing nodes.
        /// </summary>
        public TreeNode<T> clipBoard;

        public event Action ClipBoardChanged;
        public event Action Changing;
        public event Action Changed;

        public TreeAndControl()
        {
            treeControl.AddSiblingClicked += treeControl_AddSiblingClicked;
            treeControl.AddSubtreeClicked += treeControl_AddSubtreeClicked;
            treeControl.InsertClicked += treeControl_InsertClicked;
            treeControl.DeleteClicked += treeControl_DeleteClicked;
            treeControl.SelectedItemChangedClicked += treeControl_SelectedItemChangedClicked;
            treeControl.RenameClicked += treeControl_RenameClicked;
            treeControl.Cut += treeControl_Cut;
            treeControl.Copy += treeControl_Copy;
            treeControl.Paste += treeControl_Paste;
            this.tree = new TreeNode<T>();
            this.tree.name = "TrueRoot";
            var xChild = new TreeNode<T>();
            xChild.name = "Root";
            tree.children.Add(xChild);
            Bind();
        }

        #region Data binding <<.>>
        public void Bind()
        {
            // ItemsSource receives the ObservableCollection itself, so later Add, Insert and
            // Remove calls on it show up in the view without rebinding.
            treeControl.TreeViewItem1.ItemsSource = tree.Children;
        }
        #endregion

        #region Event handlers
        private void treeControl_Cut()
        {
            this.Cut();
        }
        private void treeControl_Paste()
        {
            this.Paste();
        }
        private void treeControl_Copy()
        {
            this.Copy();
        }
        private void treeControl_RenameClicked()
        {
            RenameNode();
        }
        private void treeControl_SelectedItemChangedClicked()
        {
            // Reached only while SelectedItemChangedEventIsOn is true, so selection moves caused
            // by the edits below are not reported here.
            Changed();
        }
        private void treeControl_DeleteClicked()
        {
            DeleteNode();
        }
        private void treeControl_InsertClicked()
        {
            InsertNode();
        }
        private void treeControl_AddSubtreeClicked()
        {
            AddSubtree();
        }
        private void treeControl_AddSiblingClicked()
        {
            AddSibling();
        }
        #endregion

        #region Properties <<.>>

        public TreeNode<T> SelectedNode
        {
            get
            {
                TreeNode<T> xSelectedNode = null;
                try
                {
                    // A null SelectedItem casts to null. An item of another type throws, which is
                    // caught, so the getter also returns null.
                    xSelectedNode = (TreeNode<T>)treeControl.TreeView1.SelectedItem;
                }
                catch
                {
                }
                return xSelectedNode;
            }
            set
            {
                try
                {
                    // Replaces the selected node with value at the same position. For siblings A,
                    // B, C with B selected, inserting at index 1 gives A, X, B, C, and removing B
                    // leaves A, X, C. With no selection, the null dereference is caught and
                    // nothing changes.
                    TreeNode<T> xSelectedNode = (TreeNode<T>)treeControl.TreeView1.SelectedItem;
                    TreeNode<T> xAddedNode = value;
                    xSelectedNode.parent.children.Insert(xSelectedNode.Index, xAddedNode);
                    xSelectedNode.parent.children.Remove(xSelectedNode);
                }
                catch
                {
                }
            }
        }
        #endregion

        #region Event firers

        public void FireChanging()
        {
            if (Changing != null)
            {
                Changing();
            }
        }
        #endregion

        #region Tree modifyers
        public void AddSibling()
        {
            FireChanging();
            // Cleared while the tree changes so that the view's SelectedItemChanged does not
            // forward a change partway through the edit.
            treeControl.SelectedItemChangedEventIsOn = false;
            TreeHelper.AddSibling(SelectedNode);
            treeControl.SelectedItemChangedEventIsOn = true;
            Changed();
        }
        public void Cut()
        {
            if (SelectedNode == null) return;
            FireChanging();
            treeControl.SelectedItemChangedEventIsOn = false;
            SerializableTreeNode<T> sr = SerializableTreeNode<T>.ToSerializable(SelectedNode);
            sr = Cloners.Clone(sr);
            // Converting back creates new TreeNode objects, so the clipboard never holds nodes
            // that are still in the tree.
            TreeNode<T> xClone = SerializableTreeNode<T>.ToObservable(sr);
            this.clipBoard = xClone;
            // The clipboard copy is taken before this removal; the removed node itself is not
            // kept.
            SelectedNode.parent.children.Remove(SelectedNode);
            treeControl.SelectedItemChangedEventIsOn = true;
            if (ClipBoardChanged != null)
            {
                ClipBoardChanged();
            }
            Changed();
        }
        public void Copy()
        {
            if (SelectedNode == null) return;
            FireChanging();
            SerializableTreeNode<T> sr = SerializableTreeNode<T>.ToSerializable(SelectedNode);
            sr = Cloners.Clone(sr);
            TreeNode<T> xClone = SerializableTreeNode<T>.ToObservable(sr);
            this.clipBoard = xClone;
            if (ClipBoardChanged != null)
            {
                ClipBoardChanged();
            }
            Changed();
        }
        public void Paste()
        {
            if (clipBoard == null) return;
            FireChanging();
            treeControl.SelectedItemChangedEventIsOn = false;
            SerializableTreeNode<T> sr = SerializableTreeNode<T>.ToSerializable(clipBoard);
            sr = Cloners.Clone(sr);
            TreeNode<T> xClone = SerializableTreeNode<T>.ToObservable(sr);
            // The setter puts this fresh copy in place of the selected node. With no selection
            // nothing is inserted, yet Changed is still raised.
            SelectedNode = xClone;
            treeControl.SelectedItemChangedEventIsOn = true;
            Changed();
        }
        public void AddSubtree()
        {
            FireChanging();
            treeControl.SelectedItemChangedEventIsOn = false;
            TreeNode<T> xNode = TreeHelper.AddSubtree(SelectedNode);
            treeControl.SelectedItemChangedEventIsOn = true;
            // xNode is null both when nothing was selected and when the name prompt was cancelled
            // or left empty. Both cases show this message and skip Changed.
            if (xNode == null)
            {
                System.Windows.MessageBox.Show("You have to select a node to add a subtree.");
            }
            else
                Changed();
        }
        public void InsertNode()
        {
            FireChanging();
            treeControl.SelectedItemChangedEventIsOn = false;
            // Inserts before the selected node. A cancelled prompt leaves the tree as it was, but
            // Changed still fires.
            TreeHelper.InsertSibling(SelectedNode);
            treeControl.SelectedItemChangedEventIsOn = true;
            Changed();
        }
        public void DeleteNode()
        {
            FireChanging();
            treeControl.SelectedItemChangedEventIsOn = false;
            TreeHelper.DeleteNode(SelectedNode);
            treeControl.SelectedItemChangedEventIsOn = true;
            Changed();
        }
        public void RenameNode()
        {
            FireChanging();
            treeControl.SelectedItemChangedEventIsOn = false;
            TreeHelper.RenameNode(SelectedNode);
            treeControl.SelectedItemChangedEventIsOn = true;
            Changed();
        }
        #endregion
    }
    #endregion
}
