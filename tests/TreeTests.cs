/*
 * Checks that tree nodes keep parent links and sibling order as children are added or inserted,
 * and that a tree survives a round trip through a serializable copy that has no parent links.
 */
using System.Collections.Generic;
using Tree;
using Xunit;

namespace Tests
{
    public class TreeTests
    {
        static TreeNode<int> Node(string name)
        {
            return new TreeNode<int> { name = name };
        }

        [Fact]
        public void TreeKeepsOrderParentsAndSiblings()
        {
            var a = Node("A");
            var b = Node("B");
            var d = Node("D");
            a.children.Add(b);
            b.children.Add(Node("C"));
            a.children.Add(d);
            // Names are listed depth first, with each parent before its children.
            Assert.Equal(new List<string> { "A", "B", "C", "D" }, a.Names());
            Assert.Same(a, d.parent);
            b.InsertSibling(b.Index, Node("X"));
            d.AddSibling(Node("E"));
            Assert.Equal(new List<string> { "A", "X", "B", "C", "D", "E" }, a.Names());
            // X goes before B at B's index and E goes after D, so D ends at index 2.
            Assert.Equal(2, d.Index);
            Assert.Same(a, a.children[0].parent);
        }

        [Fact]
        public void SerializableCopyKeepsNamesDataAndOrder()
        {
            var a = Node("A");
            a.data = 1;
            var b = Node("B");
            b.data = 2;
            a.children.Add(b);
            b.children.Add(Node("C"));
            var plain = SerializableTreeNode<int>.ToSerializable(a);
            // The serializable form drops parent links; ToObservable restores them on the copy.
            Assert.Null(plain.children[0].parent);
            var copy = SerializableTreeNode<int>.ToObservable(Logic.Cloners.Clone(plain));
            Assert.Equal(a.Names(), copy.Names());
            Assert.Equal(2, copy.children[0].data);
            Assert.Same(copy.children[0], copy.children[0].children[0].parent);
        }
    }
}
