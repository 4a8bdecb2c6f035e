/*
 * Handles the modal dialogs and message boxes that a click opens: from inside the dialog's own
 * message loop it hands the dialog to the test, then closes it if it is still open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Xunit;

namespace CanMonitor.Tests
{
    static class Dialogs
    {
        /// <summary>
        /// Runs open, and hands each dialog that it opens in turn to the next of acts; without
        /// acts, one dialog is expected.
        /// </summary>
        public static List<Form> Expect(Action open, params Action<Form>[] acts)
        {
            List<Form> dialogs = new List<Form>();
            ExceptionDispatchInfo failure = null;
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible && !dialogs.Contains(x));
                if (f != null)
                {
                    // a dialog beyond those expected is closed too, so that the test fails
                    // rather than waits
                    dialogs.Add(f);
                    try
                    {
                        if (dialogs.Count <= acts.Length)
                        {
                            acts[dialogs.Count - 1](f);
                        }
                    }
                    catch (Exception exc)
                    {
                        failure = failure ?? ExceptionDispatchInfo.Capture(exc);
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
            if (failure != null)
            {
                failure.Throw();
            }
            Assert.Equal(Math.Max(acts.Length, 1), dialogs.Count);
            return dialogs;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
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
