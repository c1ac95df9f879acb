using System.Linq;
using System.Windows.Forms;
using Quatania.CADInterfaceMgd;
using Xunit;
using static Tests.Melmero.Sessione;

namespace Tests.Melmero
{
    [Collection("CADHost")]
    public class FilterDTTests
    {
        static string Pozzetto(string h, int civico, double quota) =>
            "ENTITY " + h + " POINT\n  8 0\n  10 " + h + ",0,0\n  XDATA CD_DATA_TABLE 1001 CD_DATA_TABLE\n  XDATA CD_DATA_TABLE 1000 Pozzetti\n" +
            "  XDATA CD_SHP_DATA 1001 CD_SHP_DATA\n  XDATA CD_SHP_DATA 1000 Codice\n  XDATA CD_SHP_DATA 1000 String\n  XDATA CD_SHP_DATA 1000 P" + h + "\n" +
            "  XDATA CD_SHP_DATA 1000 Civico\n  XDATA CD_SHP_DATA 1000 Int32\n  XDATA CD_SHP_DATA 1071 " + civico + "\n" +
            "  XDATA CD_SHP_DATA 1000 Quota\n  XDATA CD_SHP_DATA 1000 Double\n  XDATA CD_SHP_DATA 1040 " + quota.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\n";

        [Fact]
        public void FilterDT_EqualGreaterLessBetween_ThenLayerColourDelete()
        {
            Pulisci(Pozzetto("1", 5, 1.5) + Pozzetto("2", 10, 2.5) + Pozzetto("3", 15, 3.5) + Pozzetto("4", 20, 4.5) + "ENTITY 5 POINT\n  10 9,9,0\n");
            Tabelle.Pozzetti();
            var trovati = new System.Collections.Generic.List<string>();
            Esegui(null, "melmero.dll melmero.Program.FilterDT\n", f =>
            {
                ListView lv = F<ListView>(f, "lv_campi");
                ComboBox op = F<ComboBox>(f, "cb_operatore");
                TextBox v1 = F<TextBox>(f, "tb_valore1"), v2 = F<TextBox>(f, "tb_valore2");
                void Filtra(int campo, int operatore, string a, string b = "")
                {
                    lv.SelectedItems.Clear(); lv.Items[campo].Selected = true;
                    op.SelectedIndex = operatore; v1.Text = a; v2.Text = b;
                    Premi(f, "b_applicaFiltro");
                    trovati.Add(F<Label>(f, "l_resFiltro").Text.Split('=').Last().Trim());
                }
                Filtra(1, 0, "10");
                Filtra(1, 1, "10");
                Filtra(2, 2, "3");
                Filtra(0, 0, "P4");
                Filtra(1, 3, "5", "20");                 // bounds excluded: 10 and 15
                F<RadioButton>(f, "rb_layer").Checked = true;
                F<ComboBox>(f, "cb_layers").Text = "TROVATI";
                Premi(f, "b_ApplicaAzione");
                F<RadioButton>(f, "rb_color").Checked = true;
                f.GetType().GetField("curColor", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(f, System.Drawing.Color.FromArgb(255, 0, 0));
                Premi(f, "b_ApplicaAzione");
                Filtra(2, 3, "4", "5");                  // Quota 4.5
                F<RadioButton>(f, "rb_delete").Checked = true;
                Premi(f, "b_ApplicaAzione");
                Premi(f, "b_OK");
            });
            Assert.Equal(new[] { "1", "2", "2", "1", "2", "1" }, trovati);
            string o = Esegui(null, "LIST\n", null);
            Assert.Contains("LAYER TROVATI", o);
            Assert.Equal(new[] { "1 0 -", "2 TROVATI 255", "3 TROVATI 255", "5 0 -" },
                CADDrawing.Entita.Select(e => e.Handle + " " + e.Layer + " " + (e.Valore(10201)?.ToString() ?? "-")));
        }
    }
}
