/*
 * Performs the interactive edits behind the tree buttons. Each method first refuses a null
 * selection with a message box. Except for deletion, it then asks for a name through
 * Interaction.InputBox. An empty answer, which is also what a cancelled prompt returns, leaves the
 * tree unchanged. Nodes are added, inserted and removed through TreeNodeCollection, so parent
 * links stay set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Windows;
using Microsoft.VisualBasic;

namespace Tree
{
    #region TreeHelper
    
    public class TreeHelper
    {
        public static TreeNode<T> AddSibling<T>(TreeNode<T> InSelectedNode)
        {
            if (InSelectedNode == null)
            {
                MessageBox.Show("You have to select a node on the tree first.", "Select", MessageBoxButton.OK);
                return null;
            }
            else
            {
                string x = Interaction.InputBox("Enter the name of the new node.");
                if (x == "" || x == null)
                {
                    // Null is returned both here and when nothing is selected, so callers cannot
                    // tell the two cases apart.
                    return null;
                }
                else
                {
                    var xNode = new TreeNode<T>();
                        xNode.name = x;
                    // Appends to the end of the parent's children, not directly after the selected
                    // node.
                    InSelectedNode.AddSibling(xNode);
                    return xNode;
                }
            }
        }
        public static TreeNode<T> AddSubtree<T>(TreeNode<T> InSelectedNode)
        {
            if (InSelectedNode == null)
            {
                MessageBox.Show("You have to select a node on the tree first.", "Select", MessageBoxButton.OK);
                return null;
            }
            else
            {
                string x = Interaction.InputBox("Enter the name of the new node.");
                if (x == "" || x == null)
                {
                    return null;
                }
                else
                {
                    var xNode = new TreeNode<T>();
                        xNode.name = x;
                    // The new node becomes the last child of the selected node.
                    InSelectedNode.children.Add(xNode);
                    return xNode;
                }
            }
        }
        public static TreeNode<T> InsertSibling<T>(TreeNode<T> InSelectedNode)
        {
            if (InSelectedNode == null)
            {
                MessageBox.Show("You have to select a node on the tree first.", "Select", MessageBoxButton.OK);
                return null;
            }
            else
            {
                string x = Interaction.InputBox("Enter the name of the new node.");
                if (x == "" || x == null)
                {
                    return null;
                }
                else
                {
                    var xNode = new TreeNode<T>();
                        xNode.name = x;
                    // Inserting at the selected node's own index places the new node before it.
                    // Siblings A, B, C with B selected become A, X, B, C.
                    InSelectedNode.InsertSibling(InSelectedNode.Index, xNode);
                    return xNode;
                }
            }
        }
        public static void RenameNode<T>(TreeNode<T> InSelectedNode)
        {
            if (InSelectedNode == null)
            {
                MessageBox.Show("You have to select a node on the tree first.", "Select", MessageBoxButton.OK);
                return;
            }
            else
            {
                TreeNode<T> xNode = InSelectedNode;
                TreeNode<T> xParent = InSelectedNode.parent;
                // Taken before the node is removed, so the node can be put back where it was.
                int xIndex = xNode.Index;
                string x = Interaction.InputBox("Enter the new name.", "", xNode.name);
                if (x == "" || x == null)
                {
                    return;
                }
                else
                {
                    xNode.name = x;
                    // name is a plain field with no change notification. Removing and reinserting
                    // the node raises collection change notifications, which lets a bound view
                    // show the new name.
                    xParent.children.Remove(xNode);
                    // If the node was the only child, the list is now empty and Add puts the node
                    // back at position 0. Otherwise it returns to xIndex.
                    if (xParent.children.Count == 0)
                    {
                        xParent.children.Add(xNode);
                    }
                    else
                    {
                        xParent.children.Insert(xIndex, xNode);
                    }
                }
            }
        }
        public static void DeleteNode<T>(TreeNode<T> InSelectedNode)
        {
            if (InSelectedNode == null)
            {
                MessageBox.Show("You have to select a node on the tree first.", "Select", MessageBoxButton.OK);
                return;
            }
            else if (MessageBox.Show("Are you sure you want to delete the current tree node?", "Delete?", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                TreeNode<T> xNode = InSelectedNode;
                TreeNode<T> parent = xNode.parent;
                // Removes the whole subtree. The removed node's parent field still points at its
                // old parent.
                parent.children.Remove(xNode); 
            }
        }
    }
    #endregion
}
