/*
 * Application entry point: enables visual styles, then runs Form1 on the STA main thread until it
 * closes.
 */
using System;
using System.Windows.Forms;

namespace CSharpSample
{
    static class Program
    {
        /// <summary>
        /// 應用程式的主要進入點。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
