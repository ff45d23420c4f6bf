/*
 * Reads the command-line switches, records the debug switch in Settings and runs the message loop
 * on one of two forms: MainForm with /Advanced, otherwise the basic simulation form.
 */
using System;
using System.Windows.Forms;

namespace RpaRobotSimulator
{
    static class Program
    {
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            bool advancedMode = false; //default to general mode robot simulator
            bool debugMode = false;
            foreach(string arg in args)
            {
                // Both sides are upper-cased, so "/advanced" also matches; unknown arguments are
                // ignored.
                if (arg.ToUpper() == "/Advanced".ToUpper())
                {
                    advancedMode = true;
                }
                else if (arg.ToUpper() == "/Debug".ToUpper())
                {
                    debugMode = true;
                }
            }

            // This first use of Settings runs its static constructor, which loads settings.json
            // before either form is built.
            Settings.IsDebug = debugMode;

            if (advancedMode)
            {
                System.Windows.Forms.Application.Run(new MainForm());
            }
            else
            {
                System.Windows.Forms.Application.Run(new RobotSimulationBasicForm());
            }
        }
    }
}
