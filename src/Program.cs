/*
 * Entry point: turns on visual styles and runs the Hra window on an STA thread until the window
 * closes.
 */
using System;
using System.Windows.Forms;

namespace Lov_na_kraliky
{
    static class Program
    {
        /// <summary>
        /// Hlavní vstupní bod aplikace
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Hra());
        }
    }
}
