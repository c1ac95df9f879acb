/*
 * Each test drives CADHost through Sessione, which writes a small drawing to the temp folder,
 * opens it, types the given lines into Host.Esegui and returns the console output. The tests then
 * inspect the state CADHost leaves behind: project-manager utilities, drawing entities, and the
 * palette with its header. Later Esegui calls in the same test continue that session without
 * reopening the drawing. Comandi supplies the public static methods that InvokeMethod calls by
 * name from tests.dll, and each one draws a text showing what it received.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CADHost;
using Quatania.CADInterfaceMgd;
using Quatania.ProjectManager;
using Xunit;

namespace Tests.Start
{
    /// <summary>Commands InvokeMethod starts from tests.dll: each draws a text with what it got.</summary>
    public static class Comandi
    {
        /// <summary>
        /// Passes -1 so that the call without an argument can be recognised as "arg -1" in the
        /// drawing.
        /// </summary>
        public static void Testo() { TestoN(-1); }

        public static void TestoN(int arg)
        {
            CADDatoArrayMgd d = new CADDatoArrayMgd();
            d.Add(1, "arg " + arg);
            // The test reads value 1 of each TEXT entity back from CADDrawing.Entita, so the drawn
            // text must carry d's string as value 1.
            Quatania.CADFactoryMgd.CADFactory.GetEntityUtils().DrawEntity(out IEntityIDMgd id, 10025, d);
        }
    }

    /// <summary>
    /// Joins HostCollection so these tests never run in parallel over the shared host state.
    /// </summary>
    [Collection("CADHost")]
    public class StartTests
    {
        const string Disegno = "LAYER STRADE 62 1\nENTITY 1 LINE\n  8 STRADE\n  10 0,0,0\n  11 10,5,0\nENTITY 3 POINT\n  10 1.5,2.5,3\n";

        /// <summary>Runs typed lines through CADHost on the drawing above; returns what the console showed.</summary>
        static string Sessione(string righe)
        {
            // The startup test expects GetCDPath to return exactly this folder plus a directory
            // separator.
            Environment.CurrentDirectory = Path.GetDirectoryName(typeof(Host).Assembly.Location);
            string file = Path.Combine(Path.GetTempPath(), "start_disegno.txt");
            File.WriteAllText(file, Disegno);
            StringWriter o = new StringWriter();
            // OPEN always comes first and QUIT last, so each line in righe must end with "\n" or
            // it merges with QUIT.
            Host.Esegui(new StringReader("OPEN " + file + "\n" + righe + "QUIT\n"), o);
            return o.ToString();
        }

        [Fact]
        public void StartUp_GivesTheHostsValues()
        {
            Sessione("");
            CDUtils u = CDProjectManager.Utils();
            Assert.True(CDProjectManager.IsCDInizializzato());
            Assert.Equal(Path.GetDirectoryName(typeof(Host).Assembly.Location) + Path.DirectorySeparatorChar, u.GetCDPath());
            Assert.Equal(Path.Combine(Path.GetTempPath(), "start_disegno.txt"), u.GetCurDocFullFileName());

            CADDatoArrayMgd sym = new CADDatoArrayMgd();
            sym.Add(1, "SEZ-01");
            sym.Add(40, 2.5);
            Assert.Equal(1, u.PutSym("CDSEZ", sym));
            CADDatoArrayMgd letto = new CADDatoArrayMgd();
            Assert.Equal(1, u.GetSym("CDSEZ", letto));
            Assert.Equal(new object[] { "SEZ-01", 2.5 }, letto.Cast<CADDatoArrayMgd.CADDato>().Select(d => d.Valore));
            Assert.Equal(0, u.GetSym("NESSUNO", new CADDatoArrayMgd()));
        }

        [Fact]
        public void InvokeMethod_RunsByNameWithAndWithoutArgument_MissingDllGivesMessage()
        {
            // Texts appear in call order, so the expected order is "arg -1" then "arg 7". The
            // missing DLL draws nothing and only prints an error.
            string o = Sessione("tests.dll Tests.Start.Comandi.Testo\ntests.dll Tests.Start.Comandi.TestoN 7\nassente.dll Tests.Start.Comandi.Testo\n\n");
            Assert.Equal(new[] { "arg -1", "arg 7" }, CADDrawing.Entita.Where(e => e.Tipo == "TEXT").Select(e => (string)e.Valore(1)));
            Assert.Contains("[Errore] assente.dll non trovata.", o);
        }

        [Fact]
        public void InvokeMethod_TypeNotInDll_ShowsTheException()
        {
            // A type name not found in tests.dll shows up as a NullReferenceException in the
            // output, and nothing is drawn.
            string o = Sessione("tests.dll Tests.Start.Nessuno.Testo\n\n");
            Assert.Contains("System.NullReferenceException", o);
            Assert.DoesNotContain(CADDrawing.Entita, e => e.Tipo == "TEXT");
        }

        [Fact]
        public void Palette_SelectFillsCombo_PickRefreshesPage_LockSwitches()
        {
            // Selecting both handles fills the combo, and the first one, handle 1, becomes the
            // page object.
            string o = Sessione("PALETTE\nSELECT 1 3\n");
            PropertyPaletteSet pal = CDProjectManager.getPropertyPaletteSet();
            HeaderCtrl h = Host.Intestazione();
            ComboBox combo = h.Controls.OfType<ComboBox>().Single();
            Button lucchetto = h.Controls.OfType<Button>().Single();
            Assert.Contains("Palette: 1 pagine", o);
            Assert.Same(h.Parent, Host.Pagina.Parent);
            Assert.True(Host.Pagina.Top >= h.Bottom);
            Assert.Equal(new[] { "LINE 1", "POINT 3" }, combo.Items.Cast<string>());
            Assert.Equal("1", Host.Pagina.Oggetto.GetAsciiHandle());

            // PICK takes a combo index counted from 0, so index 1 picks "POINT 3": the page object
            // becomes handle 3 and ComboIndex becomes 1.
            Host.Esegui(new StringReader("PICK 1\nLOCK\n"), new StringWriter());
            Assert.Equal("3", Host.Pagina.Oggetto.GetAsciiHandle());
            Assert.Equal(1, pal.ComboIndex);
            Assert.True(pal.Locked);
            Assert.False(combo.Enabled);
            Assert.NotNull(lucchetto.Image);
            // Locked: another selection leaves the list and the page as they are.
            Host.Esegui(new StringReader("SELECT 1\n"), new StringWriter());
            Assert.Equal(new[] { "LINE 1", "POINT 3" }, combo.Items.Cast<string>());
            Assert.Equal("3", Host.Pagina.Oggetto.GetAsciiHandle());

            // A second LOCK switches the lock back off and enables the combo again, while the
            // button keeps an image.
            Host.Esegui(new StringReader("LOCK\n"), new StringWriter());
            Assert.False(pal.Locked);
            Assert.True(combo.Enabled);
            Assert.NotNull(lucchetto.Image);
        }

        [Fact]
        public void Palette_EmptySelection_EmptiesTheCombo()
        {
            Sessione("PALETTE\nSELECT 1 3\n");
            Host.Esegui(new StringReader("SELECT\n"), new StringWriter());
            PropertyPaletteSet pal = CDProjectManager.getPropertyPaletteSet();
            Assert.Empty(Host.Intestazione().Controls.OfType<ComboBox>().Single().Items);
            Assert.Empty(pal.InsiemeDiSelezioneIds);
            // With nothing selected, ComboIndex falls back to -1.
            Assert.Equal(-1, pal.ComboIndex);
        }

        [Fact]
        public unsafe void Palette_ResetBeforeAndAfterSelection_PageActivatedWithoutHeader()
        {
            Sessione("");
            // Builds a palette separate from the host's own around a newly created native set. The
            // method is unsafe for the cast of crea's result.
            var pal = new PropertyPaletteSet(Quatania.projectManagerWrapper.ICDProjectManagerWrapperFactory.getFactory(0)
                .getCDPropertyPaletteSetWrapper((IntPtr)ICPropertyPaletteSet.crea()));
            pal.Show();
            // reset runs once before any page exists and again after two pages are added. Neither
            // call may fail.
            pal.reset();
            var a = new PaginaProprieta();
            pal.AddControl("A", a);
            pal.AddControl("B", new PaginaProprieta());
            pal.reset();
            var id = CADDrawing.GetID("1");
            // Ids and labels are passed as parallel lists. With one entry, the combo selects index
            // 0.
            pal.aggiorna(id, new System.Collections.ArrayList { id }, new System.Collections.ArrayList { "LINE 1" });
            Assert.Equal(0, pal.ComboIndex);
            ((TabControl)a.Parent.Parent.Parent).SelectedIndex = 1;
        }
    }
}
