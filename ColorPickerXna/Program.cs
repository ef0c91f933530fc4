namespace ColorPickerXna
{
    /// <summary>
    /// The main class.
    /// </summary>
    public static class StartClass
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            // Run blocks until the window closes.
            ColorPicker colorPicker = new ColorPicker();
            colorPicker.Run();
        }
    }
}
