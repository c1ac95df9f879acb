using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Tests.Melmero
{
    /// <summary>
    /// Drives modal dialogs: each step waits (on a WinForms timer, so inside the dialog's own
    /// message loop) for an open form whose type name is given, then acts on it. Message boxes are
    /// answered with their first button unless a step handles them; their texts are kept in Messages.
    /// After the timeout every open form is closed, so a test never hangs.
    /// </summary>
    public sealed class FormDriver : IDisposable
    {
        readonly Queue<Tuple<string, Action<Form>>> steps = new Queue<Tuple<string, Action<Form>>>();
        readonly Timer timer = new Timer { Interval = 40 };
        readonly DateTime scadenza;
        public readonly List<string> Messages = new List<string>();

        public FormDriver(int timeoutSeconds = 30)
        {
            scadenza = DateTime.Now.AddSeconds(timeoutSeconds);
            timer.Tick += Tick;
            timer.Start();
        }

        public FormDriver On(string formType, Action<Form> act)
        {
            steps.Enqueue(Tuple.Create(formType, act));
            return this;
        }

        public bool Done => steps.Count == 0;

        void Tick(object sender, EventArgs e)
        {
            timer.Stop();
            try
            {
                Form[] open = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray();
                if (DateTime.Now > scadenza)
                {
                    foreach (Form f in open.Reverse()) f.Close();
                    return;
                }
                Form top = open.LastOrDefault();
                if (top == null) return;
                if (steps.Count > 0 && top.GetType().Name == steps.Peek().Item1)
                {
                    steps.Dequeue().Item2(top);
                    return;
                }
                if (top.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add(MessageText(top));
                    Click(top, top.Controls.OfType<Button>().OrderBy(b => b.Left).First().Text);
                }
            }
            finally { timer.Start(); }
        }

        public static string MessageText(Form box)
        {
            var f = box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            return f != null ? (string)f.GetValue(box) : box.Text;
        }

        /// <summary>Presses the button of form whose text is text.</summary>
        public static void Click(Form form, string text)
        {
            All(form).OfType<Button>().First(b => b.Text == text).PerformClick();
        }

        public static T Get<T>(Form form, string name) where T : Control
        {
            return (T)All(form).First(c => c.Name == name);
        }

        static IEnumerable<Control> All(Control c)
        {
            foreach (Control x in c.Controls)
            {
                yield return x;
                foreach (Control y in All(x)) yield return y;
            }
        }

        public void Dispose() { timer.Stop(); timer.Dispose(); }
    }
}
