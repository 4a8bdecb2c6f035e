/*
 * Handles the modal dialogs and message boxes that a click opens: from inside the dialog's own
 * message loop it hands the dialog to the test, then closes it if it is still open.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace CanMonitor.Tests
{
    static class Dialogs
    {
        public static Form Expect(Action open, Action<Form> act = null)
        {
            Form dialog = null;
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible);
                if (f != null)
                {
                    timer.Stop();
                    dialog = f;
                    if (act != null)
                    {
                        act(f);
                    }
                    if (f.Visible)
                    {
                        f.Close();
                    }
                }
            };
            timer.Start();
            open();
            timer.Stop();
            Assert.NotNull(dialog);
            return dialog;
        }

        /// <summary>
        /// The text of a message box, which Mono keeps in a field of its own.
        /// </summary>
        public static string Message(Form box)
        {
            return (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
        }
    }
}
