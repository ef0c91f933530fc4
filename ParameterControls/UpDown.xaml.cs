using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace ParameterControls
{
    /// <summary>
    /// A labelled number spinner that holds a NamedDouble. Typing a number or pressing a button
    /// raises Changed; taking the focus raises Focused with this spinner's index.
    /// </summary>
    public partial class UpDown : UserControl
    {
        public event Action Changed;
        public event Action<int> Focused;

        public NamedDouble NamedDouble = new NamedDouble();
        public int index { get; set; }

        public UpDown()
        {
            InitializeComponent();
            Value = NamedDouble.value;
        }

        /// <summary>
        /// Setting shows the number, which raises Changed when the text changes.
        /// </summary>
        public double Value
        {
            get { return NamedDouble.value; }
            set
            {
                NamedDouble.value = value;
                textBox.Text = value.ToString(CultureInfo.InvariantCulture);
            }
        }

        public string Label
        {
            get { return label.Text; }
            set
            {
                label.Text = value;
                NamedDouble.name = value;
            }
        }

        /// <summary>
        /// The whole named number; a set takes its name and value on screen.
        /// </summary>
        public NamedNumber Data
        {
            get { return NamedDouble; }
            set
            {
                NamedDouble = (NamedDouble)value;
                Label = NamedDouble.name;
                Value = NamedDouble.value;
            }
        }

        private void textBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            double number;
            if (double.TryParse(textBox.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                NamedDouble.value = number;
                if (Changed != null)
                    Changed();
            }
        }

        private void btnUp_Click(object sender, RoutedEventArgs e)
        {
            Value += NamedDouble.stepSize;
        }

        private void btnDown_Click(object sender, RoutedEventArgs e)
        {
            Value -= NamedDouble.stepSize;
        }

        private void textBox_GotFocus(object sender, RoutedEventArgs e)
        {
            if (Focused != null)
                Focused(index);
        }
    }
}
