// Part of the host: modal dialogs opened during a command. A message box is printed on the
// console and answered by the next typed line (empty = OK, else a DialogResult name such as
// Yes, No, Cancel); any other modal form goes to FormAperta (a test fills and closes it there),
// else waits for a person at the screen, or is cancelled when the lines come from no person.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Quatania.CADInterfaceMgd;

namespace CADHost
{
    public static partial class Dialoghi
    {
        public static event Action<Form> FormAperta;

        static readonly HashSet<Form> _visti = new HashSet<Form>();

        internal static Timer Avvia()
        {
            Timer t = new Timer { Interval = 50 };
            t.Tick += Controlla;
            t.Start();
            return t;
        }

        /// <summary>A form hidden (to pick in the drawing, say) is reported again when shown again.</summary>
        static void Nascosta(object sender, EventArgs e)
        {
            Form f = (Form)sender;
            if (f.Visible) return;
            f.VisibleChanged -= Nascosta;
            _visti.Remove(f);
        }

        static void Controlla(object sender, EventArgs e)
        {
            List<Form> aperte = Application.OpenForms.Cast<Form>().ToList();
            _visti.IntersectWith(aperte);
            foreach (Form f in aperte)
            {
                if (!f.Modal || !f.Visible || !_visti.Add(f)) continue;
                f.VisibleChanged += Nascosta;
                FieldInfo testo = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (testo == null && FormAperta != null) { FormAperta(f); continue; }
                if (testo == null)
                {
                    if (CADDrawing.In == Console.In && !Console.IsInputRedirected) continue;
                    CADDrawing.Out.WriteLine("[" + f.Text + "] " + f.GetType().Name + ": nessuno la compila, Cancel.");
                    f.DialogResult = DialogResult.Cancel;
                    continue;
                }
                CADDrawing.Out.WriteLine("[" + f.Text + "] " + testo.GetValue(f));
                string r = CADDrawing.Chiedi("Risposta (invio = OK): ");
                DialogResult d;
                f.DialogResult = Enum.TryParse(r, true, out d) && d != DialogResult.None ? d : DialogResult.OK;
            }
        }
    }
}
