using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SOLRIFEN.Tests
{
    /// <summary>
    /// Answers the dialogs a window opens while a test drives it: each message box is closed as
    /// soon as it shows, and its text is kept for the test to check; a window of a type the test
    /// names is handed to the test's action once.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        readonly Timer timer = new Timer { Interval = 50 };
        readonly Form[] before;
        public readonly List<string> Texts = new List<string>();
        readonly Dictionary<Type, Action<Form>> actions = new Dictionary<Type, Action<Form>>();
        readonly HashSet<Form> handled = new HashSet<Form>();

        public void On<T>(Action<T> action) where T : Form
        {
            actions[typeof(T)] = f => action((T)f);
        }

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
                    else if (f.Visible && actions.ContainsKey(f.GetType()) && handled.Add(f))
                    {
                        Action<Form> act = actions[f.GetType()];
                        actions.Remove(f.GetType());
                        act(f);
                    }
            };
            timer.Start();
        }

        static string Message(Form f)
        {
            var field = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            return Convert.ToString(field.GetValue(f));
        }

        /// <summary>A field of a window, which its callers reach and the test reads.</summary>
        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(o);
        }

        const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>Sets a field of a window, as the code that fills it does.</summary>
        public static void Set(object o, string name, object value)
        {
            o.GetType().GetField(name, Members).SetValue(o, value);
        }

        /// <summary>Runs a method of a window, as its menu item or event does; what it throws is thrown here.</summary>
        public static object Call(object o, string name, params object[] args)
        {
            try
            {
                return o.GetType().GetMethod(name, Members).Invoke(o, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>A left button press and release on a tree row, as the windowing system hands them to the control.</summary>
        public static void Press(Control tree, Point at)
        {
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            IntPtr where = new IntPtr((at.Y << 16) | at.X);
            wndProc.Invoke(tree, new object[] { System.Windows.Forms.Message.Create(tree.Handle, 0x201, new IntPtr(1), where) });
            wndProc.Invoke(tree, new object[] { System.Windows.Forms.Message.Create(tree.Handle, 0x202, IntPtr.Zero, where) });
        }

        /// <summary>A point on the text of a tree row.</summary>
        public static Point Row(TreeNode view)
        {
            return new Point(view.Bounds.Left + 2, view.Bounds.Top + view.Bounds.Height / 2);
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
