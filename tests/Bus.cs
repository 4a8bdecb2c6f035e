/*
 * Starts the main window as the program does, on a bus file of its own and the shipped
 * configuration, and pumps its messages until what a test waits for has happened.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CanMonitor.Tests
{
    static class Bus
    {
        /// <summary>
        /// Every window stays referenced, so that no CCANmonitor finalizer shuts the shared channel
        /// down in a later test.
        /// </summary>
        static readonly List<CanMonitorForm> opened = new List<CanMonitorForm>();

        /// <summary>
        /// Configuration reads LocalApplicationData\SelreTra\CanMonitor.conf, which Mono finds
        /// under XDG_DATA_HOME.
        /// </summary>
        static Bus()
        {
            string data = Path.Combine(Path.GetTempPath(), "canmonitor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(data, "SelreTra"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CanMonitor.conf"), Path.Combine(data, "SelreTra", "CanMonitor.conf"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
        }

        /// <summary>
        /// The frames that the shipped bus file puts on the bus each time the node starts, as the
        /// traffic list shows them.
        /// </summary>
        public static readonly string[] StartFrames =
        {
            "181,41200000,0010,00", "181,41480000,0011,01", "181,C1C80000,0012,02",
            "181,41300000,0010,00", "181,42F68000,0020,05", "081,00,00,00,00,00,00,00,00"
        };

        /// <summary>
        /// Closes the window of the test before, and starts one on the shipped bus file with extra
        /// lines after it (a later object line wins), written to a new file so that the stand-in
        /// reads it afresh. It returns once the node's start frames are listed, so that none of
        /// them reaches the list after a test has cleared it.
        /// </summary>
        public static CanMonitorForm Start(params string[] extraLines)
        {
            string file = Path.Combine(Path.GetTempPath(), "bus-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllLines(file, File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bus.txt")).Concat(extraLines));
            Environment.SetEnvironmentVariable("PCAN_STUB_BUS", file);
            foreach (CanMonitorForm previous in opened)
            {
                if (!previous.IsDisposed)
                {
                    previous.Close();
                }
            }
            CanMonitorForm form = new CanMonitorForm();
            opened.Add(form);
            form.Show();
            Until(() => form.lbStatus.Text.StartsWith("Running") && StartFrames.All(Traffic(form).Contains));
            return form;
        }

        /// <summary>
        /// Pumps until the condition holds. The slowest step waits two ticks of the once-a-second
        /// health timer, and the limit lies well beyond that, for a loaded machine.
        /// </summary>
        public static void Until(Func<bool> condition)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!condition() && sw.ElapsedMilliseconds < 20000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(condition());
        }

        /// <summary>
        /// Pumps for a while, for checking that something does not happen.
        /// </summary>
        public static void Wait(int ms)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static List<string> Traffic(CanMonitorForm form)
        {
            return form.lbxTraffic.Items.Cast<string>().ToList();
        }
    }
}
