namespace HDDLed7___CSharp
{
    using System;
    using System.Windows.Forms;

    internal static class Program
    {
        /// <summary>
        /// Starts the tray form; the program ends when Form1 calls Application.Exit.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.Run(new Form1());
        }
    }
}
