/*
 * Stores per-node scene data and computes world transforms over a tree of SceneNode values.
 * ForwardKinematics turns each node's PositionAttitude into a relative matrix and chains it onto
 * the parent's absolute matrix; PrimitiveNames collects the primitive name of each node that has
 * data.
 */
using System;
using System.Collections.Generic;
using Geometry;
using XnaGeometry;

namespace Tree3
{
    [Serializable()] 
    public class SceneNode
    {
        public string primitiveName = "no shape";
        public PositionAttitude positionAttitude = new PositionAttitude();

        /// <summary>
        /// Rebuilt from positionAttitude by ForwardKinematics; absolute is this composed with the
        /// parent's absolute.
        /// </summary>
        public Matrix relative = Matrix.Identity;
        public Matrix absolute = Matrix.Identity;

        public static void ForwardKinematics(ref Tree.TreeNode<SceneNode> root)
        {
            List<Tree.TreeNode<SceneNode>> all = root.DepthFirst();
            // Starting at 1 and reading parent.data.absolute relies on index 0 being the root,
            // whose matrices stay as set, and on every parent preceding its children in the list.
            for (int i = 1; i < all.Count; i++)
            {
                if (all[i].data == null)
                {
                    all[i].data = new SceneNode();
                }
                all[i].data.relative = PositionAttitude.PositionAttitudeToMatrix(all[i].data.positionAttitude);
                all[i].data.absolute = all[i].data.relative * all[i].parent.data.absolute;
            }
        }
        public static List<string> PrimitiveNames(ref Tree.TreeNode<SceneNode> root)
        {
            List<Tree.TreeNode<SceneNode>> all = root.DepthFirst();
            List<string> outNames = new List<string>();
            for (int i = 0; i < all.Count; i++)
            {
                // Nodes without data add nothing, while duplicate names are kept.
                if (all[i].data != null)
                {
                    outNames.Add( all[i].data.primitiveName);
                }
            }
            return outNames;
        }
    }
}
