using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;
using Tests.Melmero;

namespace Tests.Import
{
    /// <summary>
    /// Drives melmero's import and export commands through CADHost: the dialogs they open are
    /// filled as a person fills them, and the import manager they launch reads its answers from
    /// the console it shares with the host, as a person types them there.
    /// </summary>
    static class Lavoro
    {
        public static string CdSpatial => Path.Combine(Sessione.Cartella, "CdSpatial");

        public static string Temp(string nome)
        {
            string d = Path.Combine(Path.GetTempPath(), "import_jobs");
            Directory.CreateDirectory(d);
            return Path.Combine(d, nome);
        }

        /// <summary>
        /// Runs the typed lines through CADHost with a new drawing; the dialogs go, in the order
        /// they open, to the actions given by form type name (a file dialog: the file name to
        /// type). Answers for the import manager are put on the console (fd 0) while it runs;
        /// what it prints there is given back in Console.
        /// </summary>
        public static string Esegui(string disegno, string righe, string risposte, params (string tipo, object azione)[] forme)
        {
            Queue<(string tipo, object azione)> coda = new Queue<(string, object)>(forme);
            string console = Temp("console.txt");
            File.WriteAllText(Temp("risposte.txt"), risposte ?? "");
            int in0 = dup(0), out1 = dup(1);     // -1 where the test runs with no console
            int fin = open(Temp("risposte.txt"), 0);
            if (fin != 0) { dup2(fin, 0); close(fin); }
            int fout = open(console, 0x241, 0x1a4);   // O_WRONLY|O_CREAT|O_TRUNC, 0644
            if (fout != 1) { dup2(fout, 1); close(fout); }
            string r = null;
            try
            {
                return r = Sessione.Esegui(disegno ?? "", righe, f =>
                {
                    string tipo = f.GetType().Name;
                    if (coda.Count == 0 || coda.Peek().tipo != tipo)
                        throw new InvalidOperationException("dialogo inatteso: " + tipo + " " + f.Text);
                    object a = coda.Dequeue().azione;
                    if (a is string file)
                        ScegliFile(f, file);
                    else
                        ((Action<Form>)a)(f);
                });
            }
            finally
            {
                if (in0 >= 0) { dup2(in0, 0); close(in0); } else close(0);
                if (out1 >= 0) { dup2(out1, 1); close(out1); } else close(1);
                Console = File.ReadAllText(console);
                File.WriteAllText(Temp("sessione.txt"), r + "\n--- cdimportmanager ---\n" + Console);
            }
        }

        /// <summary>What the import manager printed in the last Esegui.</summary>
        public static string Console;

        /// <summary>
        /// Fills a file dialog: types the file name and presses Open / Save. Mono's dialog makes
        /// thumbnails of the images it lists on a thread that holds a lock while it waits for the
        /// dialog's own thread, and pressing a button takes that lock: the lock is taken first,
        /// letting the dialog run until the thread lets it go.
        /// </summary>
        public static void ScegliFile(Form f, string file)
        {
            Control vista = Tutti(f).First(c => c.GetType().Name == "MWFFileView");
            object miniature = vista.GetType().GetField("thumbCreator", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(vista);
            object blocco = miniature == null ? new object() : miniature.GetType().GetField("lockobject", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(miniature);
            while (!Monitor.TryEnter(blocco))
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            try
            {
                Tutti(f).OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).ElementAt(1).Text = file;
                f.AcceptButton.PerformClick();
            }
            finally { Monitor.Exit(blocco); }
        }

        public static IEnumerable<Control> Tutti(Control c)
        {
            foreach (Control x in c.Controls)
            {
                yield return x;
                foreach (Control y in Tutti(x)) yield return y;
            }
        }

        /// <summary>CDImportForm: the source chosen (rb_file, rb_WFS, rb_WCS, rb_WMS) and OK.</summary>
        public static Action<Form> Sorgente(string radio) => f =>
        {
            if (radio != "rb_file") Sessione.F<RadioButton>(f, "rb_service").Checked = true;
            Sessione.F<RadioButton>(f, radio).Checked = true;
            Sessione.F<Button>(f, "bt_OK").PerformClick();
        };

        /// <summary>
        /// Removes the images left in the work folder: the next file dialog opens there, and
        /// Mono's dialog races on the thumbnails of the images it lists (see ScegliFile).
        /// </summary>
        public static void TogliImmagini()
        {
            foreach (string f in Directory.GetFiles(Path.GetDirectoryName(Temp("x"))))
                if (new[] { ".tif", ".png", ".jpg" }.Contains(Path.GetExtension(f).ToLowerInvariant())) File.Delete(f);
        }

        /// <summary>A form left to close by itself (the wait bar).</summary>
        public static readonly System.Action<Form> Nulla = f => { };

        public static List<CADEntity> Su(string layer) => CADDrawing.Entita.Where(e => e.Layer == layer).ToList();

        public static Point3DMgd P(CADEntity e, int codice = 10) => (Point3DMgd)e.Valore(codice);

        public static double[][] Vertici(CADEntity e) =>
            ((CADDatoArrayMgd)e.Valore(10)).Cast<CADDatoArrayMgd.CADDato>().Select(d => new[] { d.GetPunto().x, d.GetPunto().y, d.GetPunto().z }).ToArray();

        /// <summary>
        /// Runs one step of melmero's DotSpatialLoader on the files of cartella (as its CdSpatial
        /// folder), with the fields given: the step of an import on files the import manager does
        /// not write. Gives back what the step threw, else its result.
        /// </summary>
        public static object Passo(string metodo, string cartella, object[] argomenti, params (string campo, object valore)[] campi)
        {
            const BindingFlags tutti = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            Type t = typeof(melmero.Program).Assembly.GetType("melmero.DotSpatialLoader");
            object l = Activator.CreateInstance(t, tutti, null, new object[] { cartella, "", Quatania.CDTranslatorMgd.IDizionarioFactoryMgd.getFactory().getDizionario("melmero.dll"), melmero.REQUEST_TYPE.FILE }, null);
            foreach (var (campo, valore) in campi)
                t.GetField(campo, tutti).SetValue(l, valore);
            try { return t.GetMethod(metodo, tutti).Invoke(l, argomenti); }
            catch (TargetInvocationException e) { return e.InnerException; }
        }

        [DllImport("libc")] static extern int dup(int fd);
        [DllImport("libc")] static extern int dup2(int fd, int fd2);
        [DllImport("libc")] static extern int open(string path, int flags, int mode = 0);
        [DllImport("libc")] static extern int close(int fd);
    }
}
