/*
 * Sets the process-wide Windows Forms defaults, visual styles on and GDI text rendering, then
 * returns without opening any form.
 */
using System;
using System.Windows.Forms;

namespace RodConnections
{
    internal static class Program
    {
        /// <summary>
        ///     Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
