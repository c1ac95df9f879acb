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
            foreach (string f in Directory.GetFiles(Path.Combine(Cartella, "GenericDataTables"))) File.Delete(f);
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
            Exception errore = null;
            Action<Form> h = f => f.BeginInvoke(new Action(() =>
            {
                try { forma(f); }
                catch (Exception ex) { errore = errore ?? ex; f.DialogResult = DialogResult.Cancel; }
            }));
            if (forma != null) Dialoghi.FormAperta += h;
            try
            {
                StringWriter o = new StringWriter();
                Host.Esegui(new StringReader(apri + righe + "QUIT\n"), o);
                if (errore != null || o.ToString().Contains("Exception:")) throw new Exception(o.ToString(), errore);
                return o.ToString();
            }
            finally { Dialoghi.FormAperta -= h; }
        }

        /// <summary>Clicks a button of a form (its OnClick, as a mouse click does, also where a
        /// collapsed panel hides it from PerformClick).</summary>
        public static void Premi(object form, string nome)
        {
            Button b = F<Button>(form, nome);
            typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(b, new object[] { EventArgs.Empty });
        }

        /// <summary>A control (or any member) of a form, by its field name.</summary>
        public static T F<T>(object o, string nome)
        {
            return (T)o.GetType().GetField(nome, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }
    }
}

namespace Tests.Melmero
{
    static class Tabelle
    {
        /// <summary>Saves the table "Pozzetti" (Codice String label, Civico Int32, Quota Double) as GestDT does.</summary>
        public static void Pozzetti()
        {
            var t = new GdtShapeIO.GenericDataTable();
            t.Rows.Add(new GdtShapeIO.GenericDataRow { Name = "Codice", Type = typeof(string), Length = 255, IsTagField = true });
            t.Rows.Add(new GdtShapeIO.GenericDataRow { Name = "Civico", Type = typeof(int), Length = 10 });
            t.Rows.Add(new GdtShapeIO.GenericDataRow { Name = "Quota", Type = typeof(double), Length = 20 });
            string dir = System.IO.Path.Combine(Sessione.Cartella, "GenericDataTables");
            global::melmero.ObjectSerializer.WriteXML(t, System.IO.Path.Combine(dir, "Pozzetti.xgdt"));
        }

        /// <summary>A point carrying the table Pozzetti with its values, in CADHost's drawing form.</summary>
        public static string Pozzetto(string h, int civico, double quota) =>
            "ENTITY " + h + " POINT\n  8 0\n  10 " + h + ",0,0\n  XDATA CD_DATA_TABLE 1001 CD_DATA_TABLE\n  XDATA CD_DATA_TABLE 1000 Pozzetti\n" +
            "  XDATA CD_SHP_DATA 1001 CD_SHP_DATA\n  XDATA CD_SHP_DATA 1000 Codice\n  XDATA CD_SHP_DATA 1000 String\n  XDATA CD_SHP_DATA 1000 P" + h + "\n" +
            "  XDATA CD_SHP_DATA 1000 Civico\n  XDATA CD_SHP_DATA 1000 Int32\n  XDATA CD_SHP_DATA 1071 " + civico + "\n" +
            "  XDATA CD_SHP_DATA 1000 Quota\n  XDATA CD_SHP_DATA 1000 Double\n  XDATA CD_SHP_DATA 1040 " + quota.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\n";

        /// <summary>Types a value into a cell of a grid as a person does (begin edit, text, end edit).</summary>
        public static void Scrivi(System.Windows.Forms.DataGridView g, int riga, string testo)
        {
            g.CurrentCell = g[2, riga];
            g.BeginEdit(true);
            g.EditingControl.Text = testo;
            g.EndEdit();
        }
    }
}
