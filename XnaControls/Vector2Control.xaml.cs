/*
 * Edits a Vector2 through two UpDown spinners, one per component. The control relays each
 * spinner's Changed and Focused events through its own events, passing the spinner's focus index
 * on unchanged. Value and Data read or write both spinners whenever they are used.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ParameterControls;
using XnaGeometry;

namespace XnaControls
{
    /// <summary>
    /// Interaction logic for Vector2Control.xaml
    /// </summary>
    public partial class Vector2Control : UserControl
    {

       public Vector2Control()
        {
            InitializeComponent();

            this.upDownX.Changed += new Action(upDownX_Changed);
            this.upDownY.Changed += new Action(upDownY_Changed);

            this.upDownX.Focused += new Action<int>(upDown_Focused);
            this.upDownY.Focused += new Action<int>(upDown_Focused);
        }

        /// <summary>
        /// Forwards the index argument the focused spinner supplied, not this control's own index
        /// property.
        /// </summary>
        public event Action<int> Focused;

        void upDown_Focused(int inIndex)
        {
            if (null != this.Focused)
            {
                this.Focused(inIndex);
            }
        }
        public int index { get; set; }
        void upDownY_Changed()
        {
            if (null != this.Changed)
            {
                this.Changed.Invoke();
            }
        }

        void upDownX_Changed()
        {
            if (null != this.Changed)
            {
                this.Changed.Invoke();
            }
        }
        public ParameterControls.UpDown UpDownX { get { return this.upDownX; } }
        public ParameterControls.UpDown UpDownY { get { return this.upDownY; } }

        /// <summary>
        /// The getter assembles a new Vector2 from the spinners. The setter writes X before Y, so
        /// if a spinner raises Changed on assignment, a listener fired by X sees the new X with the
        /// old Y.
        /// </summary>
        public Vector2 Value
        {
            get
            {
                return new Vector2(upDownX.Value,upDownY.Value);
         
            }
            set
            {
                upDownX.Value = value.X;
                upDownY.Value = value.Y;
            }
        }

        public event Action Changed;

        /// <summary>
        /// The array is ordered X then Y. The setter needs at least two elements and ignores any
        /// beyond the second.
        /// </summary>
        public ParameterControls.NamedNumber[] Data
        {
            get
            {
                NamedNumber [] result=new NamedNumber[2];

                result[0] = this.upDownX.Data;
                result[1] = this.upDownY.Data;
                return result;
            }
            set
            {
                this.upDownX.Data = value[0];
                this.upDownY.Data = value[1];
            }
        }
    }
}
