using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CADHost;

namespace Tests.Melmero
{
    /// <summary>Runs melmero commands through CADHost: typed lines in, the console out; each modal
    /// form of melmero is handed to the test's action (run in the form's own message loop);
    /// message boxes are answered by the typed lines, as CADHost does.</summary>
    static class Sessione
    {
        public static string Cartella => Path.GetDirectoryName(typeof(Host).Assembly.Location);

        /// <summary>Starts with no saved table and the drawing given (CADHost's text form).</summary>
        public static void Pulisci(string disegno)
        {
            string dt = Path.Combine(Cartella, "GenericDataTables");
            if (Directory.Exists(dt)) Directory.Delete(dt, true);
            Esegui(disegno, "", null);
        }

        public static string Esegui(string disegno, string righe, Action<Form> forma)
        {
            Environment.CurrentDirectory = Cartella;
            string apri = "";
            if (disegno != null)
            {
                string file = Path.Combine(Path.GetTempPath(), "melmero_disegno.txt");
                File.WriteAllText(file, disegno);
                apri = "OPEN " + file + "\n";
            }
            Action<Form> h = f => f.BeginInvoke(new Action(() => forma(f)));
            if (forma != null) Dialoghi.FormAperta += h;
            try
            {
                StringWriter o = new StringWriter();
                Host.Esegui(new StringReader(apri + righe + "QUIT\n"), o);
                return o.ToString();
            }
            finally { Dialoghi.FormAperta -= h; }
        }

        /// <summary>A control (or any member) of a form, by its field name.</summary>
        public static T F<T>(object o, string nome)
        {
            return (T)o.GetType().GetField(nome, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }
    }
}
