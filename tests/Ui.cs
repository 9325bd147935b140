using System;
using System.Reflection;
using System.Windows.Forms;
using SelsaLin;

namespace Tests
{
    /// <summary>
    /// Test helpers: acts on modal windows from their own message loop, and reaches private members.
    /// </summary>
    static class Ui
    {
        static Exception Failed;

        /// <summary>Rethrows what failed inside a dialog; the test classes call it on cleanup.</summary>
        public static void Check()
        {
            Exception ex = Failed;
            Failed = null;
            if (ex != null) throw new Exception("failed inside a dialog", ex);
        }

        /// <summary>Runs act on the first visible open form of type T, polling from a WinForms timer.
        /// A failing act closes the form instead of hanging, and Check reports it. Disposing the timer
        /// returned stops the polling where no such form is to come.</summary>
        public static Timer When<T>(Action<T> act) where T : Form
        {
            return When(f => f is T, f => act((T)f));
        }

        /// <summary>Answers the next message box, and hands what it said to text.</summary>
        public static void Answer(DialogResult answer, Action<string> text = null)
        {
            When(f => f.GetType().Name == "MessageBoxForm" && f.DialogResult == DialogResult.None, f =>
            {
                if (text != null) text((string)Field(f, "msgbox_text"));
                f.DialogResult = answer;
            });
        }

        static Timer When(Func<Form, bool> match, Action<Form> act)
        {
            Timer t = new Timer();
            t.Interval = 30;
            Form seen = null;
            t.Tick += (s, e) =>
            {
                // newest first, so a dialog opened over another of its type is the one found
                for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                {
                    Form f = Application.OpenForms[i];
                    if (match(f) && f.Visible)
                    {
                        // one tick later, so that the form's Shown handler has run
                        if (f != seen)
                        {
                            seen = f;
                            return;
                        }
                        t.Stop();
                        t.Dispose();
                        try
                        {
                            act(f);
                        }
                        catch (Exception ex)
                        {
                            // an exception left in the message loop would open a dialog and hang
                            if (Failed == null) Failed = ex;
                            f.Close();
                        }
                        return;
                    }
                }
            };
            t.Start();
            return t;
        }

        /// <summary>Drags row from to row to with the mouse, as a user reorders an EListBox; the pointer
        /// ends 3 pixels below where it was pressed in its row, so a drag starts even onto the same row.</summary>
        public static void Drag(EListBox lb, int from, int to)
        {
            object im = Field(lb, "im");
            Call(lb, "im_MouseDown", im, new MouseEventArgs(MouseButtons.Left, 1, 5, from * lb.StepY + 5, 0));
            Call(lb, "im_MouseMove", im, new MouseEventArgs(MouseButtons.Left, 0, 5, to * lb.StepY + 8, 0));
            Call(lb, "im_MouseUp", im, new MouseEventArgs(MouseButtons.Left, 1, 5, to * lb.StepY + 8, 0));
        }

        public static T Ctl<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        public static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        public static void Set(object o, string name, object val)
        {
            o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).SetValue(o, val);
        }

        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }
    }
}
