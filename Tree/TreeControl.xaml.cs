/*
 * Forms the code-behind of the tree editor view: each button click raises a matching event with no
 * arguments. The tree view's selection change is forwarded as SelectedItemChangedClicked only
 * while SelectedItemChangedEventIsOn is true. TreeAndControl subscribes to all of these events. It
 * reads the two exposed elements to bind the items and to find the selected node.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Tree
{
    #region TreeControl

    public partial class TreeControl : UserControl
    {
        public event Action AddSiblingClicked;
        public event Action AddSubtreeClicked;
        public event Action InsertClicked;
        public event Action DeleteClicked;
        public event Action RenameClicked;
        public event Action SelectedItemChangedClicked;
        public event Action Cut;
        public event Action Copy;
        public event Action Paste;

        /// <summary>
        /// TreeAndControl sets this to false around each edit so that selection moves made by those
        /// edits are not reported.
        /// </summary>
        public bool SelectedItemChangedEventIsOn = true;

        public TreeControl()
        {
            InitializeComponent();
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            // Raised without a null check, so a handler must be attached before the first click,
            // as TreeAndControl's constructor does.
            AddSiblingClicked();
        }

        private void btnAddSubTree_Click(object sender, RoutedEventArgs e)
        {
            AddSubtreeClicked();
        }

        private void btnInsert_Click(object sender, RoutedEventArgs e)
        {
            InsertClicked();
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            DeleteClicked();
        }

        public TreeView TreeView1
        {
            get
            {
                return treeView1;
            }
        }

        public TreeViewItem TreeViewItem1
        {
            get
            {
                return treeViewItem1;
            }
        }

        private void treeView1_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (SelectedItemChangedEventIsOn)
            {
                SelectedItemChangedClicked();
            }
        }

        private void btnRename_Click(object sender, RoutedEventArgs e)
        {
            RenameClicked();
        }

        private void btnCut_Click(object sender, RoutedEventArgs e)
        {
            Cut();
        }

        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            Copy();
        }

        private void btnPaste_Click(object sender, RoutedEventArgs e)
        {
            Paste();
        }
    }

    #endregion
}
