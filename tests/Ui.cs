using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace GARVITIA.Tests
{
    // Drives the real forms as a user does: raises the same control events that a click, a key,
    // a scroll or leaving a box raise, and answers the message boxes the program shows.
    static class Ui
    {
        static readonly System.Collections.Concurrent.BlockingCollection<Action> work = new System.Collections.Concurrent.BlockingCollection<Action>();

        // Runs a test's UI work on the one STA thread that owns all forms.
        public static void Run(Action action)
        {
            lock (work)
            {
                if (thread == null)
                {
                    thread = new System.Threading.Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) a(); });
                    thread.SetApartmentState(System.Threading.ApartmentState.STA);
                    thread.IsBackground = true;
                    thread.Start();
                }
            }
            Exception error = null;
            var done = new System.Threading.ManualResetEventSlim();
            work.Add(() =>
            {
                try { action(); }
                catch (Exception e) { error = e; }
                finally
                {
                    foreach (Form f in new List<Form>(Application.OpenForms.Cast<Form>())) { f.Dispose(); }
                    GARVITIA.Properties.Settings.Default.Reset();   // each test starts with the default units
                    done.Set();
                }
            });
            done.Wait();
            if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
        }
        static System.Threading.Thread thread;

        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any);
                if (f != null) return (T)f.GetValue(o);
                PropertyInfo p = t.GetProperty(name, Any);
                if (p != null) return (T)p.GetValue(o);
            }
            throw new MissingMemberException(o.GetType().Name, name);
        }

        public static void Set(object o, string name, object value)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any);
                if (f != null) { f.SetValue(o, value); return; }
            }
            throw new MissingMemberException(o.GetType().Name, name);
        }

        // Calls a control's protected On<Event> method, as its window does on user input.
        public static void Raise(Control c, string onEvent, EventArgs e)
        {
            for (Type t = c.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(onEvent, Any, null, new[] { e.GetType() }, null);
                if (m != null) { m.Invoke(c, new object[] { e }); Application.DoEvents(); return; }
            }
            throw new MissingMethodException(c.GetType().Name, onEvent);
        }

        // Types text into a box, then leaves it.
        public static void Type(TextBox tb, string text)
        {
            Raise(tb, "OnEnter", EventArgs.Empty);
            tb.Text = text;
            Raise(tb, "OnLeave", EventArgs.Empty);
        }

        // Types text into a box and presses Enter.
        public static void TypeEnter(TextBox tb, string text)
        {
            tb.Text = text;
            Raise(tb, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            Raise(tb, "OnKeyPress", new KeyPressEventArgs('\r'));
        }

        // Drags a slider to a value.
        public static void Slide(TrackBar tb, int value)
        {
            tb.Value = value;
            Raise(tb, "OnScroll", EventArgs.Empty);
        }

        // Clicks a scroll bar's arrow or moves its thumb.
        public static void Scroll(ScrollBar sb, ScrollEventType type, int newValue)
        {
            int old = sb.Value;
            sb.Value = Math.Max(sb.Minimum, Math.Min(sb.Maximum, newValue));
            Raise(sb, "OnScroll", new ScrollEventArgs(type, old, newValue));
        }

        public static void Click(Control c)
        {
            if (c is Button b) b.PerformClick(); else Raise(c, "OnClick", EventArgs.Empty);
            Application.DoEvents();
        }

        public static void Check(CheckBox cb, bool on) { cb.Checked = on; Application.DoEvents(); }

        public static void Choose(ComboBox cb, int index) { cb.SelectedIndex = index; Application.DoEvents(); }

        // Every message box shown while action runs is answered with answer; returns their texts.
        public static List<string> Answering(DialogResult answer, Action action)
        {
            var texts = new List<string>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f.GetType().Name == "MessageBoxForm" && f.Visible)
                    {
                        FieldInfo fi = f.GetType().GetField("msgbox_text", Any);
                        texts.Add(fi != null ? (string)fi.GetValue(f) : f.Text);
                        f.DialogResult = answer;
                        break;
                    }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }

        // Starts the program's main form as Program.Main does and waits for its first calculation.
        // The test runner's own command line hands the form a file that is not a project: its
        // message is answered, and the start-up project stays. beforeShow gets the new form.
        public static CBT StartMain(Action<CBT> beforeShow = null)
        {
            CBT f = null;
            Answering(DialogResult.OK, () => { f = new CBT(); beforeShow?.Invoke(f); f.Show(); Application.DoEvents(); });
            Idle(f);
            return f;
        }

        // The plot pixel (on panelRoom or GLwin) of a plan point in display units, as XYCoords maps it back.
        public static System.Drawing.Point Px(CBT f, float x, float y) => new System.Drawing.Point(
            (int)Math.Round((x - Get<float>(f, "XGrmin")) * Get<int>(f, "nPlaneWidth") / Get<float>(f, "RW")),
            (int)Math.Round((1 - (y - Get<float>(f, "YGrmin")) / Get<float>(f, "RH")) * Get<int>(f, "nPlaneHeight")));

        // Waits until none of the form's calculations runs.
        public static void Idle(CBT f)
        {
            var workers = new[] { "bgWorker", "bgWorkerSPL", "bgWorkerIso" }.Select(n => Get<System.ComponentModel.BackgroundWorker>(f, n)).ToArray();
            int quiet = 0;
            Wait(() => { quiet = workers.Any(w => w.IsBusy) ? 0 : quiet + 1; return quiet > 20; });
        }

        public static void Wait(Func<bool> done, int ms = 60000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!done())
            {
                if (DateTime.Now > end) throw new TimeoutException();
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }
    }
}
