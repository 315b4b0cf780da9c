/*
 * Starts the Windows Forms app with visual styles and opens the main hash form, passing the
 * command-line arguments.
 */
using System;
using System.Windows.Forms;

namespace DigestCalc
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new formMain(args));
        }
    }
}
