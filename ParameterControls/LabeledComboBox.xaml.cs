using System;
using System.Windows.Controls;

namespace ParameterControls
{
    /// <summary>
    /// A combo box with a label. Picking an item raises Changed.
    /// </summary>
    public partial class LabeledComboBox : UserControl
    {
        public event Action Changed;

        public LabeledComboBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the items; nothing is selected afterwards.
        /// </summary>
        public void SetCombo(string[] items)
        {
            comboBox.Items.Clear();
            foreach (string item in items)
                comboBox.Items.Add(item);
        }

        private void comboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboBox.SelectedItem != null && Changed != null)
                Changed();
        }
    }
}
