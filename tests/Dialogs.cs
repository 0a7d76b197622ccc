using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SOLRIFEN.Tests
{
    /// <summary>
    /// Answers the message boxes a window opens while a test drives it: each one is closed as soon
    /// as it shows, and its text is kept for the test to check.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        readonly Timer timer = new Timer { Interval = 50 };
        readonly Form[] before;
        public readonly List<string> Texts = new List<string>();

        public Dialogs()
        {
            before = Application.OpenForms.Cast<Form>().ToArray();
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f.GetType().Name == "MessageBoxForm" && !before.Contains(f))
                    {
                        Texts.Add(Message(f));
                        f.Close();
                    }
            };
            timer.Start();
        }

        static string Message(Form f)
        {
            var field = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            return Convert.ToString(field.GetValue(f));
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
