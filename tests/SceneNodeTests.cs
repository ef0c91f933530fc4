/*
 * Builds a three-level scene tree and checks that forward kinematics multiplies each node's
 * relative placement into an absolute matrix, and that shape names are gathered in depth-first
 * order.
 */
using System;
using System.Collections.Generic;
using Geometry;
using Tree;
using Tree3;
using XnaGeometry;
using Xunit;

namespace Tests
{
    public class SceneNodeTests
    {
        static TreeNode<SceneNode> Node(string shape, PositionAttitude placement)
        {
            return new TreeNode<SceneNode> { data = new SceneNode { primitiveName = shape, positionAttitude = placement } };
        }

        [Fact]
        public void ForwardKinematicsComposesPlacementsDownTheTree()
        {
            var root = Node("base", new PositionAttitude());
            var arm = Node("arm", new PositionAttitude(new Vector3(1, 0, 0), new YawPitchRoll(Math.PI / 2, 0, 0)));
            var hand = Node("hand", new PositionAttitude(new Vector3(2, 0, 0), new YawPitchRoll()));
            var empty = new TreeNode<SceneNode>();
            root.children.Add(arm);
            arm.children.Add(hand);
            root.children.Add(empty);
            // Before the pass, the child with no data is left out of the names.
            Assert.Equal(new List<string> { "base", "arm", "hand" }, SceneNode.PrimitiveNames(ref root));

            SceneNode.ForwardKinematics(ref root);

            var a = hand.data.absolute;
            // The arm's quarter-turn yaw carries the hand's offset of 2 along x onto -z, so the
            // hand sits at (1, 0, -2); the translation is read from M41 to M43.
            Assert.True((new Vector3(a.M41, a.M42, a.M43) - new Vector3(1, 0, -2)).Length() < 1e-9);
            Assert.Equal(arm.data.relative, arm.data.absolute);
            Assert.Equal(new List<string> { "base", "arm", "hand", "no shape" }, SceneNode.PrimitiveNames(ref root));
        }
    }
}
