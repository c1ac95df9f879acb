/*
 * Builds four entities with Pozzetti tables (Civico 5, 10, 15, 20; Quota 1.5 to 4.5) and a plain
 * point, then drives FilterDT: each filter selects a field, an operator and values, and its match
 * count is read from the result label. Actions then apply to the latest result: move to a layer,
 * set a colour, delete.
 */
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
        [Fact]
        public void FilterDT_EqualGreaterLessBetween_ThenLayerColourDelete()
        {
            Pulisci(Tabelle.Pozzetto("1", 5, 1.5) + Tabelle.Pozzetto("2", 10, 2.5) + Tabelle.Pozzetto("3", 15, 3.5) + Tabelle.Pozzetto("4", 20, 4.5) + "ENTITY 5 POINT\n  10 9,9,0\n");
            Tabelle.Pozzetti();
            var trovati = new System.Collections.Generic.List<string>();
            Esegui(null, "melmero.dll melmero.Program.FilterDT\n", f =>
            {
                ListView lv = F<ListView>(f, "lv_campi");
                ComboBox op = F<ComboBox>(f, "cb_operatore");
                TextBox v1 = F<TextBox>(f, "tb_valore1"), v2 = F<TextBox>(f, "tb_valore2");
                // Field 0 is Codice, 1 Civico, 2 Quota; the count is the text after the last '='
                // of l_resFiltro.
                void Filtra(int campo, int operatore, string a, string b = "")
                {
                    lv.SelectedItems.Clear(); lv.Items[campo].Selected = true;
                    op.SelectedIndex = operatore; v1.Text = a; v2.Text = b;
                    Premi(f, "b_applicaFiltro");
                    trovati.Add(F<Label>(f, "l_resFiltro").Text.Split('=').Last().Trim());
                }
                // Civico = 10 → 1; Civico > 10 → 2 (15, 20); Quota < 3 → 2 (1.5, 2.5); Codice = P4
                // → 1.
                Filtra(1, 0, "10");
                Filtra(1, 1, "10");
                Filtra(2, 2, "3");
                Filtra(0, 0, "P4");
                Filtra(1, 3, "5", "20");                 // bounds excluded: 10 and 15
                F<RadioButton>(f, "rb_layer").Checked = true;
                F<ComboBox>(f, "cb_layers").Text = "TROVATI";
                Premi(f, "b_ApplicaAzione");
                F<RadioButton>(f, "rb_color").Checked = true;
                // The colour is set in the private field curColor by reflection, skipping the
                // colour dialog.
                f.GetType().GetField("curColor", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(f, System.Drawing.Color.FromArgb(255, 0, 0));
                Premi(f, "b_ApplicaAzione");
                // Only 4.5 lies strictly between 4 and 5, so the delete removes entity 4 alone.
                Filtra(2, 3, "4", "5");                  // Quota 4.5
                F<RadioButton>(f, "rb_delete").Checked = true;
                Premi(f, "b_ApplicaAzione");
                Premi(f, "b_OK");
            });
            Assert.Equal(new[] { "1", "2", "2", "1", "2", "1" }, trovati);
            string o = Esegui(null, "LIST\n", null);
            Assert.Contains("LAYER TROVATI", o);
            // Entities 2 and 3, the between result, carry layer TROVATI and value 255 under code
            // 10201; 1 and 5 are untouched; 4 is gone.
            Assert.Equal(new[] { "1 0 -", "2 TROVATI 255", "3 TROVATI 255", "5 0 -" },
                CADDrawing.Entita.Select(e => e.Handle + " " + e.Layer + " " + (e.Valore(10201)?.ToString() ?? "-")));
        }
    }
}
