namespace ModbusSample
{
    /// <summary>
    ///  What the Windows Forms source generator writes on .NET 6+; built for net48 the program
    ///  holds it itself.
    /// </summary>
    internal static class ApplicationConfiguration
    {
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
