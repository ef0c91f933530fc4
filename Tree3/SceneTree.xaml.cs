/*
 * A WPF control that edits one tree of SceneNode values through a tree view, a position/attitude
 * editor and a primitive-name combo. Selecting a node copies its data into the editors
 * (ToInterface), and editing the pose copies it back (ToTree) and recomputes absolute matrices.
 * Picking a primitive checks NamesInTrees so a name is held by one node only, "no shape" excepted.
 * Changing, Changed and PositionChanged pass edits outward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Functional;
using System.Windows;
using System.Windows.Controls;
using Geometry;
using System.Windows.Documents;
using Microsoft.Win32;
using Tree;

namespace Tree3
{
    public partial class SceneTree : UserControl
    {
        public event Action PositionChanged;
        public event Action Changing;
        public event Action Changed;
        /// <summary>
        /// The subscriber returns primitive names in use across all trees, and combo1_Changed
        /// relies on it to keep names unique.
        /// </summary>
        public event Func<List<string>> NamesInTrees;

        public TreeAndControl<SceneNode> treeAndControl;
        public string name;

        public SceneTree()
        {
            treeAndControl = new TreeAndControl<SceneNode>();
            InitializeComponent();
            // contentControl1 exists only after InitializeComponent, so hosting the tree view must
            // follow it.
            contentControl1.Content = treeAndControl.treeControl;



            treeAndControl.Changed += treeAndControl_Changed;
            treeAndControl.Changing += treeAndControl_Changing;

            positionAttitude1.Changed += positionAttitude1_Changed;

            combo1.textBlock.Text = "Primitive";
            // Gives the root and its first child a SceneNode so the editors and ForwardKinematics
            // have data, which relies on the new tree already having a child.
            treeAndControl.tree.data = new SceneNode();
            treeAndControl.tree.children[0].data = new SceneNode();

            combo1.Changed += combo1_Changed;
            treeAndControl.ClipBoardChanged += treeAndControl_ClipBoardChanged;
        }

        void treeAndControl_Changing()
        {
            Changing();
        }

        void treeAndControl_Changed()
        {
            ToInterface();
            Changed();
        }
        void treeAndControl_ClipBoardChanged()
        {
            MessageBoxResult result = MessageBox.Show("Do you want to remove the shape references? You will get odd results if you don't and paste multiple copies.", "", MessageBoxButton.YesNo);
            if (result == MessageBoxResult.Yes)
            {
                // Blanking names in the clipboard copy means pasted nodes reference no primitive,
                // so pasting twice cannot give two nodes the same name.
                List<TreeNode<SceneNode>> all = treeAndControl.clipBoard.DepthFirst();
                ActionMaps.Map(all, x => { if (x.data != null) x.data.primitiveName = ""; });
            }
        }
        void combo1_Changed()
        {
            List<string> names = NamesInTrees();
            string name = combo1.comboBox.SelectedItem.ToString();
            // A name already used anywhere, this node included, is ignored: picking "Box" while
            // another node holds "Box" leaves this node's name unchanged. "no shape" may be
            // shared, so it is applied either way.
            if (!names.Contains(name) && treeAndControl.SelectedNode != null)
            {
                treeAndControl.SelectedNode.data.primitiveName = name;
            }
            if (name == "no shape" && treeAndControl.SelectedNode != null)
            {
                treeAndControl.SelectedNode.data.primitiveName = name;
            }
            ForwardKinematics();
            PositionChanged();
        }

        void positionAttitude1_Changed()
        {
            ToTree();
            SceneNode.ForwardKinematics(ref treeAndControl.tree);
            PositionChanged();
        }
        public void ToInterface()
        {
            // Fills a missing SceneNode so the editors here and ToTree later never read null data.
            if (treeAndControl.SelectedNode != null && treeAndControl.SelectedNode.data == null)
            {
                treeAndControl.SelectedNode.data = new SceneNode();
            }
            if (treeAndControl.SelectedNode != null)
            {
                positionAttitude1.Value = treeAndControl.SelectedNode.data.positionAttitude;
                combo1.comboBox.SelectedItem = treeAndControl.SelectedNode.data.primitiveName;
            }
        }
        public void ToTree()
        {
            if (treeAndControl.SelectedNode != null)
            {
                PositionAttitude pos = positionAttitude1.Value;
                // Copies the fields into the node's existing PositionAttitude rather than storing
                // the editor's object.
                treeAndControl.SelectedNode.data.positionAttitude.attitude = pos.attitude;
                treeAndControl.SelectedNode.data.positionAttitude.position = pos.position;
            }
        }
        public List<string> PrimitiveNames()
        {
            return SceneNode.PrimitiveNames(ref  treeAndControl.tree);
        }
        public List<SceneNode> SceneNodes()
        {
            List<TreeNode<SceneNode>> all = treeAndControl.tree.DepthFirst();
            var outlist = Maps.Map(all, x => x.data);
            return outlist;
        }

        public void SetPrimitiveNames(List<string> inNames)
        {
            combo1.SetCombo(inNames.ToArray());
        }
        public void ForwardKinematics()
        {
            SceneNode.ForwardKinematics(ref  treeAndControl.tree);
        }

    }
}
