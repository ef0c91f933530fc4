/*
 * Combines a position editor and a rotation editor into one control whose Value is a
 * PositionAttitude built from both children. Either child's Changed event is forwarded through
 * this control's own Changed, so listeners get one notification stream for both parts. Value,
 * ValueAsMatrix and Data read the children live on each access, and nothing is cached here.
 */
using Geometry;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ParameterControls;
using XnaGeometry;

namespace XnaControls
{
    /// <summary>
    /// Interaction logic for PositionAttitudeControl.xaml
    /// </summary>
    public partial class PositionAttitudeControl : UserControl
    {
        /// <summary>
        /// Raised, with no arguments, whenever either child raises Changed, so a listener must read
        /// Value to learn what changed.
        /// </summary>
        public event Action Changed;
        public PositionAttitudeControl()
        {
            InitializeComponent();
            this.positionSelectedControl.Changed += new Action(positionSelectedControl_Changed);
            this.rotateSelectedControl.Changed += new Action(rotateSelectedControl_Changed);
        }

        void rotateSelectedControl_Changed()
        {
            if (null != this.Changed)
            {
                this.Changed.Invoke();
            }
        }

        void positionSelectedControl_Changed()
        {
            if (null != this.Changed)
            {
                this.Changed.Invoke();
            }
        }
        /// <summary>
        /// Each get builds a fresh PositionAttitude from the children's current values.
        /// </summary>
        public PositionAttitude Value
        {
            get
            {
                return new PositionAttitude(
                    this.positionSelectedControl.Value,
                    this.rotateSelectedControl.Value);
            }
            set
            {
                // Each assignment can fire the child's Changed event, so one set may raise Changed
                // more than once. The attitude is read first, since a listener may write the
                // spinners back into value.
                var attitude = value.attitude;
                this.positionSelectedControl.Value = value.position;
                this.rotateSelectedControl.Value = attitude;
            }
        }
        /// <summary>
        /// Recomputed from Value on every read, so it reflects the spinners at that moment.
        /// </summary>
        public XnaGeometry.Matrix ValueAsMatrix
        {
            get 
            {
                return PositionAttitude.PositionAttitudeToMatrix(this.Value);
            }
        }

        /// <summary>
        /// Item1 carries the position child's numbers and Item2 the rotation child's, and the
        /// setter writes position before rotation.
        /// </summary>
        public Tuple<ParameterControls.NamedNumber[], ParameterControls.NamedNumber[]> Data
        {
            get
            {
                return new Tuple<NamedNumber[],NamedNumber[]>(this.positionSelectedControl.Data, this.rotateSelectedControl.Data);
            }
            set
            {
                this.positionSelectedControl.Data = value.Item1;
                this.rotateSelectedControl.Data = value.Item2;
            }
        }
    }
}
