/*
 * Edits an orientation as yaw, pitch and roll in three UpDown spinners. The spinners hold the
 * degree form, while Value exchanges the radian form, converting with YawPitchRoll's helpers on
 * each get and set. Spinner Changed and Focused events are relayed through this control's events,
 * with the focus index passed on unchanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ParameterControls;
using XnaGeometry;
using Geometry;

namespace XnaControls
{
    /// <summary>
    /// Interaction logic for YawPitchRollControl.xaml
    /// </summary>
    public partial class YawPitchRollControl : UserControl
    {
       
        public YawPitchRollControl()
        {
            InitializeComponent();

            this.upDownYaw.Changed += new Action(upDownYaw_Changed);
            this.upDownPitch.Changed += new Action(upDownPitch_Changed);
            this.upDownRoll.Changed += new Action(upDownRoll_Changed);

            // Sets stepSize to 5 for all three spinners; because the spinners hold the degree
            // form, this step applies to degree values.
            this.upDownYaw.NamedDouble.stepSize = 5;
            this.upDownPitch.NamedDouble.stepSize = 5;
            this.upDownRoll.NamedDouble.stepSize = 5;

            this.upDownYaw.Focused += new Action<int>(upDown_Focused);
            this.upDownPitch.Focused += new Action<int>(upDown_Focused);
            this.upDownRoll.Focused += new Action<int>(upDown_Focused);
        }
        public event Action<int> Focused;

        void upDown_Focused(int inIndex)
        {
            if (null != this.Focused)
            {
                this.Focused(inIndex);
            }
        }
        public ParameterControls.UpDown UpDownYaw { get { return this.upDownYaw; } }
        public ParameterControls.UpDown UpDownPitch { get { return this.upDownPitch; } }
        public ParameterControls.UpDown UpDownRoll { get { return this.upDownRoll; } }
        public int index { get; set; }
        void upDownRoll_Changed()
        {
            if (null != this.Changed)
            {
                this.Changed();
            }
        }

        void upDownPitch_Changed()
        {
            if (null != this.Changed)
            {
                this.Changed();
            }
        }

        void upDownYaw_Changed()
        {
            if (null != this.Changed)
            {
                this.Changed();
            }
        }

        /// <summary>
        /// The getter reads the spinners in yaw, pitch, roll order and converts the result with
        /// DegreesToRadians. The setter converts with RadiansToDegrees before writing, so callers
        /// supply radians and never write spinner values directly.
        /// </summary>
        public YawPitchRoll Value
        {
            get
            {
                YawPitchRoll result = new YawPitchRoll(upDownYaw.Value, upDownPitch.Value, upDownRoll.Value);

                return YawPitchRoll.DegreesToRadians(result);
            }
            set
            {   YawPitchRoll v=YawPitchRoll.RadiansToDegrees(value);
                // Yaw, pitch and roll are written in turn, so if a spinner raises Changed on
                // assignment, one set can notify up to three times while the later angles still
                // hold old values.
                upDownYaw.Value=v.Yaw;
                upDownPitch.Value=v.Pitch;
                upDownRoll.Value=v.Roll;
            }
        }
        public event Action Changed;

        /// <summary>
        /// Ordered yaw, pitch, roll to match the spinners, and the setter needs at least three
        /// elements, taken in that order.
        /// </summary>
        public ParameterControls.NamedNumber[] Data
        {
            get
            {
                NamedNumber[] result = new NamedNumber[3];

                result[0] = this.upDownYaw.Data;
                result[1] = this.upDownPitch.Data;
                result[2] = this.upDownRoll.Data;

                return result;
            }
            set
            {
                this.upDownYaw.Data = value[0];
                this.upDownPitch.Data = value[1];
                this.upDownRoll.Data = value[2];
            }
        }
    }
}
