/*
 * Edits a Vector3 through three UpDown spinners and implements IListable. Spinner Changed events
 * are relayed through this control's Changed. A focus on any spinner is reported with this
 * control's Tag converted to an integer, so the number sent out identifies this control rather
 * than the spinner. Setting Label names the three spinners after one base name, and Value and Data
 * read or write all three spinners on each access.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ParameterControls;
using XnaGeometry;
using Interfaces;

namespace XnaControls
{
    /// <summary>
    /// Interaction logic for Vector3Control.xaml
    /// </summary>
    public partial class Vector3Control : UserControl,IListable
    {
        public event Action Changed;

        public Vector3Control()
        {
            InitializeComponent();

            this.upDownX.Changed += new Action(upDownX_Changed);
            this.upDownY.Changed += new Action(upDownY_Changed);
            this.upDownZ.Changed += new Action(upDownZ_Changed);

            this.upDownX.Focused += new Action<int>(upDown_Focused);
            this.upDownY.Focused += new Action<int>(upDown_Focused);
            this.upDownZ.Focused += new Action<int>(upDown_Focused);

            // Holds -1 until a caller assigns an index.
            this.index = -1;
        }

        /// <summary>
        /// The getter always returns null, and the setter only suffixes each spinner's label; for
        /// example "Offset" gives "Offset.X", "Offset.Y" and "Offset.Z".
        /// </summary>
        public string Label
        {
            get
            {
                return null;
            }
            set
            {
                this.upDownX.Label = value + ".X";
                this.upDownY.Label = value + ".Y";
                this.upDownZ.Label = value + ".Z";
            }
        }
        public event Action<int> Focused;

        /// <summary>
        /// The spinner's own index is discarded. Convert.ToInt32 turns a null Tag into 0 and a Tag
        /// of "2" into 2, and throws for a non-numeric string.
        /// </summary>
        void upDown_Focused(int inIndex)
        {
            if (null != this.Focused)
            {
                this.Focused(Convert.ToInt32(this.Tag));
            }
        }
        public ParameterControls.UpDown UpDownX { get { return this.upDownX; } }
        public ParameterControls.UpDown UpDownY { get { return this.upDownY; } }
        public ParameterControls.UpDown UpDownZ { get { return this.upDownZ; } }
        public int index { get; set; }
        void upDownZ_Changed()
        {
            if (null != this.Changed)
            {
                this.Changed();
            }
        }

        void upDownY_Changed()
        {
            if (null != this.Changed)
            {
                this.Changed();
            }
        }

        void upDownX_Changed()
        {
            if (null != this.Changed)
            {
                this.Changed();
            }
        }

        /// <summary>
        /// The setter writes X, Y, then Z, so if a spinner raises Changed on assignment, one set
        /// can notify up to three times while later components still hold old values.
        /// </summary>
        public Vector3 Value
        {
            get
            {
                return new Vector3(upDownX.Value,upDownY.Value, upDownZ.Value);
            }
            set
            {
                upDownX.Value = value.X;
                upDownY.Value = value.Y;
                upDownZ.Value = value.Z;
            }
        }


        /// <summary>
        /// Ordered X, Y, Z, and the setter needs at least three elements.
        /// </summary>
        public ParameterControls.NamedNumber[] Data
        {
            get
            {
                NamedNumber [] result=new NamedNumber[3];

                result[0] = this.upDownX.Data;
                result[1] = this.upDownY.Data;
                result[2] = this.upDownZ.Data;  
                return result;
            }
            set
            {
                this.upDownX.Data = value[0];
                this.upDownY.Data = value[1];
                this.upDownZ.Data = value[2];
            }
        }
    }
}
