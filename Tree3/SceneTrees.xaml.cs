/*
 * A WPF control that holds several named SceneTree editors, one per item of a combo that creates,
 * renames, deletes and selects them, and shows the selected one. Each tree's events are forwarded
 * through this control's own, and each tree's NamesInTrees is answered with names from every tree,
 * so primitive names stay unique across all of them. It also flattens the trees for callers into
 * roots, root names, scene nodes and primitive names, and runs forward kinematics over all of
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Functional;
using System.Windows;
using System.Windows.Controls;
using Geometry;
using Logic;
using System.Xml.Serialization;
using System.Windows.Documents;
using Microsoft.Win32;
using Tree;

namespace Tree3
{
    public partial class SceneTrees : UserControl
    {
        public event Func<List<string>> GetAllPrimitiveNames;
        public event Action PositionChanged;
        public event Action Changing;
        public event Action Changed;

        /// <summary>
        /// Kept in step with combo1's items, so a combo index is used directly as a list index.
        /// </summary>
        public List<SceneTree> sceneTrees = new List<SceneTree>();
        public SceneTrees()
        {
            InitializeComponent();
            combo1.New += combo1_New;
            combo1.Delete += combo1_Delete;
            combo1.Rename += combo1_Rename;
            combo1.SelectionChanged += combo1_SelectionChanged;
        }

        public void FirePositionChanged()
        {
            PositionChanged();
        }
        void combo1_SelectionChanged(int index)
        {
            // A negative index means nothing is selected, so the shown tree stays as it is.
            if (index >= 0)
            {
                content1.Content = sceneTrees[index];
            }
            UpdatePrimitiveCombo();
        }

        void combo1_Rename(int index, string newName)
        {
            sceneTrees[index].name = newName;
        }

        void combo1_Delete(int index)
        {
            sceneTrees.RemoveAt(index);
            // Shows the first remaining tree rather than a neighbour of the deleted one, and
            // clears the area when none are left.
            if (sceneTrees.Count > 0)
            {
                content1.Content = sceneTrees[0];
            }
            else
            {
                content1.Content = null;
            }
        }

        void combo1_New(string newName)
        {
            SceneTree sceneTree = new SceneTree();
            sceneTree.name = newName;
            sceneTrees.Add(sceneTree);
            content1.Content = sceneTree;
            sceneTree.PositionChanged += sceneTree_PositionChanged;
            sceneTree.NamesInTrees += sceneTree_NamesInTrees;
            sceneTree.Changed += sceneTree_Changed;
            sceneTree.Changing += sceneTree_Changing;
            UpdatePrimitiveCombo();
        }

        void sceneTree_Changing()
        {
            Changing();
        }
        void sceneTree_Changed()
        {
            Changed();
        }
        void sceneTree_PositionChanged()
        {
            PositionChanged();
        }
        public int SelectedIndex
        {
            get { return combo1.SelectedIndex; }
        }


        public void UpdatePrimitiveCombo()
        {
            List<string> names = GetAllPrimitiveNames();
            List<string> outnames = Cloners.Clone(names);
            // With GetAllPrimitiveNames returning ["Box","Ball"], the selected tree's combo offers
            // Box, Ball and no shape; with nothing selected, no combo is updated.
            outnames.Add("no shape");
            if (SelectedIndex > -1)
            {
                sceneTrees[SelectedIndex].combo1.SetCombo(outnames.ToArray());
            }
        }

        public List<SceneNode> ListOfSceneNodes()
        {
            var nodes = Maps.Map(sceneTrees, x => x.SceneNodes());
            // Trees are concatenated in sceneTrees order, and each tree's nodes follow its own
            // DepthFirst order.
            return Concatenations.Concatenate(nodes);
        }
        public List<TreeNode<SceneNode>> ListOfRoots()
        {
            var nodes = Maps.Map(sceneTrees, x => x.treeAndControl.tree);
            return nodes;
        }
        public List<string> RootNames()
        {
            return Maps.Map(sceneTrees, x => x.name);
        }
        public List<string> PrimitiveNames()
        {
            var nodes = Maps.Map(sceneTrees, x => x.PrimitiveNames());
            return Concatenations.Concatenate(nodes);
        }

        public void SetToTrees(List<TreeNode<SceneNode>> inRoots, List<string> rootNames)
        {
            // Replaces every editor, with rootNames[i] naming inRoots[i], so rootNames needs at
            // least as many entries as inRoots; the combo items also come from rootNames.
            sceneTrees = new List<SceneTree>();
            combo1.SetComboItems(rootNames.ToArray());
            for (int i = 0; i < inRoots.Count; i++)
            {
                SceneTree sceneTree = new SceneTree();
                sceneTree.name = rootNames[i];
                sceneTree.treeAndControl.tree = inRoots[i];
                sceneTree.treeAndControl.Bind();

                sceneTree.PositionChanged += sceneTree_PositionChanged;
                sceneTree.NamesInTrees += sceneTree_NamesInTrees;
                sceneTree.Changed += sceneTree_Changed;
                sceneTree.Changing += sceneTree_Changing;
                sceneTrees.Add(sceneTree);
            }
        }

        List<string> sceneTree_NamesInTrees()
        {
            // Every tree asks here, so each SceneTree's uniqueness check covers the names from all
            // trees.
            return PrimitiveNames();
        }
        public void ForwardKinematics()
        {
            ActionMaps.Map(sceneTrees, x => x.ForwardKinematics());
        }
    }
}
