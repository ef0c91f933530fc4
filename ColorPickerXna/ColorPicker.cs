using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Windows.Forms;
using ColorPickerLibrary;

namespace ColorPickerXna
{
    /// <summary>
    /// Game window that hosts the colour picker and adds a docked Windows Forms status bar under
    /// the drawing area.
    /// </summary>
    public class ColorPicker : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;

        public BottomBar label;


        public event Action<System.Windows.Media.Color> ColorChanged;

        public ColorPickerCore colorPickerCore = new ColorPickerCore();
        public ColorPicker()
        {
            graphics = new GraphicsDeviceManager(this);

            // The status bar is attached here rather than in Initialize, so the game window handle
            // must already map to a Form at construction time.
            InitLabel();


            // Every colour change from the core replaces the camera key hint in the status bar
            // with the colour text.
            colorPickerCore.ColorChanged += new ColorChangedDelegate(colorPickerCore_ColorChanged);
        }

        void colorPickerCore_ColorChanged(Microsoft.Xna.Framework.Color color)
        {
            label.Text = colorPickerCore.ColorToString(color);

            var mediaColor = XnaColorToMediaColor(color);
            // The event is only raised when a listener is subscribed, and it is raised after the
            // label has been updated.
            if (ColorChanged != null)
                ColorChanged(mediaColor);
        }
        /// <summary>
        /// Copies each channel byte as is, so an XNA colour (10, 20, 30, 255) becomes a WPF colour
        /// with the same R, G, B and A.
        /// </summary>
        private static System.Windows.Media.Color XnaColorToMediaColor(Microsoft.Xna.Framework.Color color)
        {
            var mediaColor = new System.Windows.Media.Color();
            mediaColor.R = color.R;
            mediaColor.G = color.G;
            mediaColor.B = color.B;
            mediaColor.A = color.A;
            return mediaColor;
        }
        public void InitLabel()
        {
            label = new BottomBar();


            // The XNA window exposes only a native handle, so the Form is found through its
            // Control in order to host the bar.
            Form form = XnaWindowToForm(this);
            form.Controls.Add(label);

            label.Dock = DockStyle.Bottom;
            // Height of 15 pixels is enough for a single line of text.
            label.Height = 15;
            label.Text = colorPickerCore.cameraKeys;
        }
        public static Form XnaWindowToForm(Microsoft.Xna.Framework.Game inGame)
        {
            Control ctrl = XnaWindowToControl(inGame);
            return ctrl.FindForm();
        }
        public static Control XnaWindowToControl(Microsoft.Xna.Framework.Game inGame)
        {
            return Control.FromHandle(inGame.Window.Handle);
        }


        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // PreferMultiSampling and HiDef only take effect once ApplyChanges is called, which
            // must happen before base.Initialize.
            graphics.GraphicsProfile = GraphicsProfile.HiDef;
            graphics.PreferMultiSampling = true;
            Window.AllowUserResizing = true;
            this.IsMouseVisible = true;
            Window.Title = "Color Picker, by LorleRel.com";
            graphics.ApplyChanges();
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            colorPickerCore.Update();

            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.CornflowerBlue);



            colorPickerCore.Draw(gameTime, GraphicsDevice);
            base.Draw(gameTime);
        }
    }
}
