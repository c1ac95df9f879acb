/*
 * Drives SetDT through its grid form in two tests. The first types values for the table Pozzetti
 * on two points with a progressive label, tries an import from a point of another table, which is
 * refused, and picks a line marked CD-BIM, which is also refused. The second removes the table
 * from one entity, then from every entity holding it.
 */
using System.Linq;
using System.Windows.Forms;
using Quatania.CADInterfaceMgd;
using Xunit;
using static Tests.Melmero.Sessione;

namespace Tests.Melmero
{
    [Collection("CADHost")]
    public class SetDTTests
    {
        const string Disegno = "ENTITY 1 POINT\n  10 1,1,0\nENTITY 2 POINT\n  10 2,2,0\n" +
            "ENTITY 3 LINE\n  10 0,0,0\n  11 5,0,0\n  XDATA CD-BIM 1001 CD-BIM\n  XDATA CD-BIM 1000 muro\n";

        [Fact]
        public void SetDT_FillsValuesWithProgressiveLabel_ShowsThemAgain_RefusesCDBIM()
        {
            // Entity 4 carries the same fields as Pozzetti but is linked to a table named Altra.
            Pulisci(Disegno + Tabelle.Pozzetto("4", 20, 4.5).Replace(" Pozzetti", " Altra"));
            Tabelle.Pozzetti();
            string o = Esegui(null, "melmero.dll melmero.Program.SetDT\n1 2\n", f =>
            {
                DataGridView g = F<DataGridView>(f, "dgv");
                Tabelle.Scrivi(g, 0, "10");
                Tabelle.Scrivi(g, 1, "abc");     // not an integer: the cell goes back to empty
                Tabelle.Scrivi(g, 2, "12.5");
                F<CheckBox>(f, "ck_progressivo").Checked = true;
                Premi(f, "b_ok");
            });
            o = Esegui(null, "LIST\n", null);
            Assert.Contains("XDATA CD_DATA_TABLE 1000 Pozzetti", o);
            var e1 = CADDrawing.Trova("1").XData["CD_SHP_DATA"].Cast<CADDatoArrayMgd.CADDato>().Select(d => d.Valore).ToArray();
            var e2 = CADDrawing.Trova("2").XData["CD_SHP_DATA"].Cast<CADDatoArrayMgd.CADDato>().Select(d => d.Valore).ToArray();
            // Each field sits as name, type, value after the group name; the rejected Civico was
            // written as -9999, and with the progressive box the label 10 became 11 on entity 2.
            Assert.Equal(new object[] { "CD_SHP_DATA", "Codice", "String", "10", "Civico", "Int32", -9999, "Quota", "Double", 12.5 }, e1);
            Assert.Equal("11", e2[3]);

            object[] mostrati = null;
            Esegui(null, "melmero.dll melmero.Program.SetDT\n2\n4\n\n", f =>     // import from 4, of another table: refused
            {
                DataGridView g = F<DataGridView>(f, "dgv");
                // The first form records the shown values and starts the import; any later form is
                // closed with OK.
                if (mostrati != null) { Premi(f, "b_ok"); return; }
                mostrati = Enumerable.Range(0, g.RowCount).Select(i => g[2, i].Value).ToArray();
                F<ToolStripItem>(f, "daUnaltraEntitàToolStripMenuItem").PerformClick();
            });
            // Entity 2's values as the grid shows them: its label 11, an empty Civico and Quota
            // 12.5.
            Assert.Equal(new object[] { "11", "", 12.5 }, mostrati);
            Assert.Equal("11", CADDrawing.Trova("2").XData["CD_SHP_DATA"][3].Valore);

            o = Esegui(null, "melmero.dll melmero.Program.SetDT\n3\n\n", f => f.Close());
            Assert.Contains("A questo oggetto non possono essere assegnati dati generici!", o);
            Assert.False(CADDrawing.Trova("3").XData.ContainsKey("CD_DATA_TABLE"));
        }

        [Fact]
        public void SetDT_DeleteTable_FromTheEntityOrFromAllWithIt()
        {
            Pulisci(Tabelle.Pozzetto("1", 5, 1.5) + Tabelle.Pozzetto("2", 10, 2.5) + Tabelle.Pozzetto("3", 15, 3.5));
            Tabelle.Pozzetti();
            System.Action<Form> elimina = f => F<ToolStripItem>(f, "b_delTable").PerformClick();
            // Yes confirms the removal and No keeps it to entity 1, which loses both its table
            // name and its field values.
            Esegui(null, "melmero.dll melmero.Program.SetDT\n1\nYes\nNo\n", elimina);
            Assert.Equal(new[] { false, true, true }, new[] { "1", "2", "3" }.Select(h => CADDrawing.Trova(h).XData.ContainsKey("CD_DATA_TABLE")));
            Assert.False(CADDrawing.Trova("1").XData.ContainsKey("CD_SHP_DATA"));
            // With a second Yes the removal reaches every entity holding Pozzetti; these points
            // carry no other group, so none keeps any extended data.
            Esegui(null, "melmero.dll melmero.Program.SetDT\n2\nYes\nYes\n", elimina);
            Assert.Empty(CADDrawing.Entita.Where(e => e.XData.Count > 0));
        }
    }
}
