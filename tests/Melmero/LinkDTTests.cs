/*
 * Checks the LinkDT command on four points whose extended data hold fields but no linked table. A
 * point whose fields match the saved table Pozzetti is offered that table and linked to it. A
 * point with no matching table gets a new table, built from its own fields, under the name typed
 * into the form. SetDT then gives the new table's label to both points as a progressive value.
 */
using System.Linq;
using System.Windows.Forms;
using Quatania.CADInterfaceMgd;
using Xunit;
using static Tests.Melmero.Sessione;

namespace Tests.Melmero
{
    [Collection("CADHost")]
    public class LinkDTTests
    {
        /// <summary>
        /// Each entry of campi is one "code value" item of the CD_SHP_DATA group, written after the
        /// group's own name; no CD_DATA_TABLE group is written, so the point starts unlinked.
        /// </summary>
        static string Shp(string h, params string[] campi) =>
            "ENTITY " + h + " POINT\n  10 " + h + ",0,0\n  XDATA CD_SHP_DATA 1001 CD_SHP_DATA\n" +
            string.Concat(campi.Select(c => "  XDATA CD_SHP_DATA " + c + "\n"));

        /// <summary>
        /// Item 1 is the table name, item 0 being the group's own name; the result is null when the
        /// entity carries no CD_DATA_TABLE group.
        /// </summary>
        static string Tabella(string h) => CADDrawing.Trova(h).XData.TryGetValue("CD_DATA_TABLE", out var x) ? x[1].GetStringa() : null;

        [Fact]
        public void LinkDT_LinksSavedTable_OrWritesEntityTableUnderAskedName()
        {
            string disegno = Shp("1", "1000 Codice", "1000 String", "1000 P1", "1000 Civico", "1000 Int32", "1071 7", "1000 Quota", "1000 Double", "1040 3.5")
                + Shp("2", "1000 Nome", "1000 String", "1000 Leccio", "1000 Altezza", "1000 Double", "1040 6.5")
                + Shp("3", "1000 Nome", "1000 String", "1000 Pino", "1000 Altezza", "1000 Double", "1040 12.0")
                + Shp("4", "1000 Nome", "1000 String", "1000 Ulivo");
            Pulisci(disegno);
            Tabelle.Pozzetti();

            string[] offerte = null;
            Esegui(null, "melmero.dll melmero.Program.LinkDT\n1\n", f =>
            {
                ComboBox cb = F<ComboBox>(f, "cb_tables");
                offerte = cb.Items.Cast<string>().ToArray();
                Premi(f, "b_OK");
            });
            Assert.Equal(new[] { "Pozzetti" }, offerte);
            Assert.Equal("Pozzetti", Tabella("1"));
            Assert.Null(Tabella("2"));

            string o = Esegui(null, "melmero.dll melmero.Program.LinkDT\n2\nYes\nYes\n", f =>
            {
                if (f is global::melmero.FormAskValue)
                {
                    F<TextBox>(f, "tb_nome").Text = "Alberi";
                    Premi(f, "b_OK");
                }
            });
            Assert.Contains("Nessuna tabella associabile", o);
            Assert.True(System.IO.File.Exists(System.IO.Path.Combine(Cartella, "GenericDataTables", "Alberi.xgdt")));
            // Entity 3 has entity 2's field names and types and takes Alberi too; entity 4,
            // lacking Altezza, stays unlinked.
            Assert.Equal(new[] { "Pozzetti", "Alberi", "Alberi", null }, new[] { "1", "2", "3", "4" }.Select(Tabella));
            // Linking keeps the stored values: index 6 is Altezza's value (0 group name, 1 to 3
            // Nome, name type value, 4 to 6 Altezza).
            Assert.Equal(12.0, CADDrawing.Trova("3").XData["CD_SHP_DATA"][6].Valore);

            Esegui(null, "melmero.dll melmero.Program.SetDT\n2 3\n", f =>       // Alberi's label: its first field
            {
                Tabelle.Scrivi(F<DataGridView>(f, "dgv"), 0, "5");
                F<CheckBox>(f, "ck_progressivo").Checked = true;
                Premi(f, "b_ok");
            });
            Assert.Equal(new object[] { "5", "6" }, new[] { "2", "3" }.Select(h => CADDrawing.Trova(h).XData["CD_SHP_DATA"][3].Valore));
        }
    }
}
