/*
 * Starts the Windows Forms message loop on Form1 after enabling visual styles and setting the text
 * rendering default before any window exists.
 */
using System;
using System.Windows.Forms;


namespace zztool
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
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
