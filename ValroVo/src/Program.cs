/*
 * Starts the application with Form1, passing up to three optional command-line arguments to it
 * before the message loop runs.
 */
using System;
using System.Windows.Forms;

namespace ValroVo
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Form1 myForm = new Form1();

            // Element 0 is the program path, so the arguments start at index 1. Any missing
            // argument leaves its form property unset.
            String[] arrArgs = Environment.GetCommandLineArgs();
            if (arrArgs.Length > 1)
            {
                myForm.ArgPrinterName = arrArgs[1];
            }
            if (arrArgs.Length > 2)
            {
                myForm.ArgCommand = arrArgs[2];
            }
            if (arrArgs.Length > 3)
            {
                myForm.ArgPrintFile = arrArgs[3];
            }

            Application.Run(myForm);

        }
    }
}
