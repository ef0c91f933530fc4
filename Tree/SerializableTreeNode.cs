/*
 * Converts trees in both directions between TreeNode, whose children live in an observable
 * collection, and SerializableTreeNode, whose children are a plain List. Each direction copies the
 * root's name and data, then recurses through the children in order. For each child it builds a
 * matching node, appends it and then descends into it. TreeAndControl runs a node through both
 * conversions around a clone to get an independent copy.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Functional;

namespace Tree
{
    #region Serializable Tree

    [Serializable()]

    public class SerializableTreeNode<T>
    {
        public string name = "";
        public List<SerializableTreeNode<T>> children = new List<SerializableTreeNode<T>>();
        /// <summary>
        /// The conversions here never assign this, so it stays null in converted trees; parent
        /// links exist only on the TreeNode side.
        /// </summary>
        public SerializableTreeNode<T> parent;
        public T data;

        #region static
        public static List<SerializableTreeNode<T>> ToSerializable(List<TreeNode<T>> inRoots)
        {
            return Maps.Map(inRoots, ToSerializable);
        }
        public static List<TreeNode<T>> ToObservable(List<SerializableTreeNode<T>> inRoots)
        {
            return Maps.Map(inRoots, ToObservable);
        }

        public static SerializableTreeNode<T> ToSerializable(TreeNode<T> inRoot)
        {
            SerializableTreeNode<T> outRoot = new SerializableTreeNode<T>();
            // data is copied by assignment, so a reference-type T is shared with the source node
            // rather than duplicated.
            outRoot.data = inRoot.data;
            outRoot.name = inRoot.name;
            ToSerializable(inRoot, ref outRoot);
            return outRoot;
        }
        public static void ToSerializable(TreeNode<T> inTree, ref SerializableTreeNode<T> outTree)
        {
            for (int i = 0; i < inTree.children.Count; i++)
            {
                TreeNode<T> inChild = inTree.children[i];
                    SerializableTreeNode<T> outChild = new SerializableTreeNode<T>();
                    outChild.data = inChild.data;
                    outChild.name = inChild.name;
                outTree.children.Add(outChild);
                ToSerializable(inChild, ref outChild);
            }
        }
        public static TreeNode<T> ToObservable(SerializableTreeNode<T> inRoot)
        {
            TreeNode<T> outRoot = new TreeNode<T>();
            outRoot.data = inRoot.data;
            outRoot.name = inRoot.name;
            ToObservable(inRoot, ref outRoot);
            return outRoot;
        }
        public static void ToObservable(SerializableTreeNode<T> inTree, ref TreeNode<T> outTree)
        {
            for (int i = 0; i < inTree.children.Count; i++)
            {
                SerializableTreeNode<T> inChild = inTree.children[i];
                    TreeNode<T> outChild = new TreeNode<T>();
                    outChild.data = inChild.data;
                    outChild.name = inChild.name;
                // Adding through TreeNodeCollection sets outChild.parent to outTree, which
                // restores the parent links that the serializable form does not carry.
                outTree.children.Add(outChild);
                ToObservable(inChild, ref outChild);
            }
        }
        #endregion
    }

    #endregion
}
