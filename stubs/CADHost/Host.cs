// Stands in for the CAD program as the suite's host: it makes the native project manager
// (install path = this program's folder), calls CDProjectManager.inizializza, optionally opens a
// drawing, then reads typed lines: "<dll> <Namespace.Type.Method> [arg]" goes to
// CDProjectManager.InvokeMethod; LIST, OPEN, PALETTE, SELECT, PICK, LOCK, ACTIVE, QUIT let a person
// see and feed the drawing and the property palette. Picks asked during a command read the same lines.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Quatania.CADInterfaceMgd;
using Quatania.CDFoundationMix;
using Quatania.ProjectManager;

namespace CADHost
{
    public static unsafe partial class Host
    {
        static ICCDProjectManager* _pm;
        static ICPropertyPaletteSet* _pal;

        /// <summary>The host's page in the property palette (after PALETTE).</summary>
        public static PaginaProprieta Pagina;

        public static string CDPath
        {
            get { return Path.GetDirectoryName(typeof(Host).Assembly.Location) + Path.DirectorySeparatorChar; }
        }

        /// <summary>Starts the suite once (native project manager, inizializza); opens the drawing if given.</summary>
        public static void Avvia(string disegno = null)
        {
            if (_pm == null)
            {
                _pm = ICCDProjectManager.crea(CDPath);
                _pm->inizializza();
                CDProjectManager.inizializza((IntPtr)_pm);
                NativeCallbacks.Register();
            }
            if (disegno != null) CADDrawing.Apri(disegno);
        }

        public static ICCDProjectManager* ProjectManager { get { return _pm; } }

        /// <summary>Reads and runs lines until QUIT or the end; prompts, picks and messages use the same reader/writer.</summary>
        public static void Esegui(TextReader righe, TextWriter uscita)
        {
            CADDrawing.In = righe;
            CADDrawing.Out = uscita;
            Avvia();
            using (Timer dialoghi = Dialoghi.Avvia())
            {
                string riga;
                while ((riga = CADDrawing.Chiedi("Comando: ")) != null)
                {
                    if (!Esegui(riga)) break;
                    Application.DoEvents();
                }
            }
        }

        /// <summary>Runs one line; false on QUIT.</summary>
        public static bool Esegui(string riga)
        {
            TextWriter o = CADDrawing.Out;
            string[] p = riga.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (p.Length == 0) return true;
            PropertyPaletteSet pal = CDProjectManager.getPropertyPaletteSet();
            switch (p[0].ToUpperInvariant())
            {
                case "QUIT":
                    return false;
                case "LIST":
                    CADDrawing.Scrivi(o);
                    break;
                case "OPEN":
                    CADDrawing.Apri(riga.Trim().Substring(4).Trim());
                    o.WriteLine(CADDrawing.FileName + ": " + CADDrawing.Entita.Count + " entità");
                    break;
                case "ACTIVE":
                    _pm->setOggettoAttivo(p.Length > 1 ? CADDrawing.GetID(p[1]) : null);
                    break;
                case "PALETTE":
                    if (_pal == null)
                    {
                        _pal = ICPropertyPaletteSet.crea();
                        CDProjectManager.inizializzaPropertyPaletteSet((IntPtr)_pal);
                        CDProjectManager.getPropertyPaletteSet().AddControl("Proprieta", Pagina = new PaginaProprieta());
                    }
                    else
                        CDProjectManager.inizializzaPropertyPaletteSet((IntPtr)_pal);
                    o.WriteLine("Palette: " + CDProjectManager.getPropertyPaletteSet().Count + " pagine");
                    break;
                case "SELECT":
                    if (pal == null) { o.WriteLine("PALETTE prima."); break; }
                    if (pal.Locked) { o.WriteLine("Selezione bloccata."); break; }
                    ArrayList ids = new ArrayList(), nomi = new ArrayList();
                    foreach (string h in riga.Trim().Split(' ').Skip(1).Where(h => h.Length > 0))
                    {
                        CADEntity e = CADDrawing.Trova(h);
                        if (e == null) { o.WriteLine("Handle " + h + " non trovato."); continue; }
                        ids.Add(CADDrawing.GetID(e.Handle));
                        nomi.Add(e.Tipo + " " + e.Handle);
                    }
                    pal.aggiorna(ids.Count > 0 ? (IEntityIDMgd)ids[0] : null, ids, nomi);
                    break;
                case "PICK":
                    if (Pagina == null) { o.WriteLine("PALETTE prima."); break; }
                    ComboBox combo = Intestazione().Controls.OfType<ComboBox>().First();
                    if (combo.Enabled) combo.SelectedIndex = int.Parse(p[1]);
                    else o.WriteLine("Selezione bloccata.");
                    break;
                case "LOCK":
                    if (Pagina == null) { o.WriteLine("PALETTE prima."); break; }
                    Intestazione().Controls.OfType<Button>().First().PerformClick();
                    o.WriteLine(pal.Locked ? "Bloccata" : "Sbloccata");
                    break;
                default:
                    if (p.Length < 2) { o.WriteLine("Comando sconosciuto: " + p[0]); break; }
                    CDProjectManager.InvokeMethod(p[0], p[1], p.Length > 2 ? p[2].Trim() : "-1");
                    break;
            }
            return true;
        }

        /// <summary>The header (combo and lock button) above the host's page.</summary>
        public static HeaderCtrl Intestazione()
        {
            return Pagina.Parent.Controls.OfType<HeaderCtrl>().First();
        }

        [STAThread]
        static int Main(string[] args)
        {
            Avvia(args.Length > 0 ? args[0] : null);
            Esegui(Console.In, Console.Out);
            return 0;
        }
    }

    /// <summary>A minimal page of the host's, as a caller of the palette hands in: it shows the
    /// data of the object the palette refreshes it with.</summary>
    public partial class PaginaProprieta : UserControl, ICDPropertyPalette
    {
        readonly Label _testo = new Label { Dock = DockStyle.Fill };
        public IEntityIDMgd Oggetto;
        public ICDObjectMgd OggettoCD;

        public event EventHandler OnControlChanged;
        public event EventHandler OnCurrentCDObjectChanged;

        public PaginaProprieta() { Controls.Add(_testo); }

        public void aggiorna(IEntityIDMgd objId, ICDObjectMgd cdObject)
        {
            Oggetto = objId;
            OggettoCD = cdObject;
            string h = null;
            objId.GetAsciiHandle(ref h);
            CADEntity e = CADDrawing.Trova(h);
            _testo.Text = e == null ? "" : e.Tipo + " " + e.Handle + " layer " + e.Layer;
            CADDrawing.Out.WriteLine("aggiorna " + _testo.Text);
        }
    }
}
