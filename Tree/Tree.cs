/*
 * Defines the editable tree: a node with a name, data, a parent link and an observable child
 * collection that sets the parent of each child added to it. The node's constructor subscribes to
 * its collection's GetParent event. Add and Insert call that event to learn which node owns the
 * collection. DepthFirst lists a subtree in pre-order, and Names maps that list to the node names.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Collections.ObjectModel;
using Functional;

namespace Tree
{
    #region Tree

    [Serializable()]

    public class TreeNode<T>
    {
        // Public member variables.
        public string name = "";

        public TreeNodeCollection<T> children = new TreeNodeCollection<T>();

        public TreeNode<T> parent;

        public T data;

        public TreeNode()
        {
            // Without this subscription, TreeNodeCollection.Add and Insert would have no handler
            // to call when they look up the owning node.
            children.GetParent += Children_GetParent;
        }
        TreeNode<T> Children_GetParent()
        {
            return this;
        }
        public List<string> Names()
        {
            List<TreeNode<T>> nodes = DepthFirst();
            return Maps.Map(nodes, x => x.name);
        }
        public List<TreeNode<T>> DepthFirst()
        {
            var xNodes = new List<TreeNode<T>>();

            DepthFirst(this, ref xNodes);

            return xNodes;
        }
        /// <summary>
        /// Works in pre-order, adding each node before its children, left to right. For A with
        /// children B (which has child C) and D, the list is A, B, C, D.
        /// </summary>
        public static void DepthFirst(TreeNode<T> inTree, ref List<TreeNode<T>> list)
        {
            list.Add(inTree);
            for (int i = 0; i < inTree.children.Count; i++)
            {
                TreeNode<T> xChild = inTree.children[i];
                DepthFirst(xChild, ref list);
            }
        }

        #region logic
        public void AddSibling(TreeNode<T> child)
        {
            this.parent.children.Add(child);
        }
        public void InsertSibling(int index, TreeNode<T> child)
        {
            this.parent.children.Insert(index, child);
        }
        public int Index
        {
            get
            {
                // Requires a parent, so a top node throws here; returns -1 if this node is not in
                // its parent's children.
                int index = this.parent.children.IndexOf(this);
                return index;
            }
        }
        public TreeNodeCollection<T> Children
        {
            get
            {
                return children;
            }
        }
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        #endregion
        #region static
        #endregion
    }
    #endregion

    #region TreeNodeCollection

    [Serializable()]
    public class TreeNodeCollection<T> : ObservableCollection<TreeNode<T>>
    {
        public event Func<TreeNode<T>> GetParent;

        /// <summary>
        /// Declared with new rather than override, so it runs only when called through a
        /// TreeNodeCollection reference. A call through a base-class reference skips the parent
        /// assignment.
        /// </summary>
        new public void Add(TreeNode<T> child)
        {
            TreeNode<T> xParent = GetParent();
            child.parent = xParent;
            base.Add(child);
        }
        new public void Insert(int index, TreeNode<T> child)
        {
            TreeNode<T> xParent = GetParent();
            child.parent = xParent;
            base.Insert(index, child);
        }
    }
    #endregion
}
