// Stand-in for the XNA 4.0 game loop: a Windows Forms window that runs Update and Draw about 60
// times a second until it is closed.
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Microsoft.Xna.Framework
{
    public class GameTime
    {
        public TimeSpan ElapsedGameTime { get; internal set; }
    }

    public class GameWindow
    {
        internal readonly Form form = new Form { ClientSize = new System.Drawing.Size(800, 480), FormBorderStyle = FormBorderStyle.FixedSingle };

        public IntPtr Handle { get { return form.Handle; } }

        public string Title { get { return form.Text; } set { form.Text = value; } }

        public bool AllowUserResizing
        {
            get { return form.FormBorderStyle == FormBorderStyle.Sizable; }
            set { form.FormBorderStyle = value ? FormBorderStyle.Sizable : FormBorderStyle.FixedSingle; }
        }
    }

    public class Game
    {
        readonly Stopwatch clock = Stopwatch.StartNew();
        TimeSpan lastFrame;

        public Game()
        {
            Window = new GameWindow();
            Keyboard.Listen(Window.form);
            Mouse.window = Window.form;
        }

        public GameWindow Window { get; private set; }

        public GraphicsDevice GraphicsDevice { get; internal set; }

        public bool IsMouseVisible { get; set; }

        /// <summary>Initializes, shows the window and runs frames until it closes.</summary>
        public void Run()
        {
            Initialize();
            var timer = new Timer { Interval = 16 };
            timer.Tick += (sender, e) => Tick();
            Window.form.Shown += (sender, e) => timer.Start();
            Application.Run(Window.form);
            timer.Stop();
            UnloadContent();
        }

        /// <summary>One frame: Update and Draw with the time since the last frame, then show it.</summary>
        public void Tick()
        {
            var now = clock.Elapsed;
            // ElapsedGameTime is the measured time since the previous Tick, or since construction
            // for the first one. XNA's default fixed step reports 1/60 s each frame instead.
            var gameTime = new GameTime { ElapsedGameTime = now - lastFrame };
            lastFrame = now;
            Update(gameTime);
            Draw(gameTime);
            GraphicsDevice.Present();
        }

        protected virtual void Initialize() { LoadContent(); }

        protected virtual void LoadContent() { }

        protected virtual void UnloadContent() { }

        protected virtual void Update(GameTime gameTime) { }

        protected virtual void Draw(GameTime gameTime) { }
    }

    public class GraphicsDeviceManager
    {
        readonly Game game;

        public GraphicsDeviceManager(Game game)
        {
            this.game = game;
            // The device exists as soon as this manager is built, whereas XNA creates it when Run
            // starts.
            game.GraphicsDevice = new GraphicsDevice(game.Window.form);
        }

        public GraphicsProfile GraphicsProfile { get; set; }

        public bool PreferMultiSampling { get; set; }

        public void ApplyChanges() { game.GraphicsDevice.GraphicsProfile = GraphicsProfile; }
    }
}
