using System;
using System.Windows.Forms;

namespace CanMonitor
{
    /// <summary>
    /// Simple CAN monitor utility to display any CANopen traffic and to monitor the status of the weight, if live. 
    /// </summary>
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
            Application.Run(new CanMonitorForm());
        }
    }
}
