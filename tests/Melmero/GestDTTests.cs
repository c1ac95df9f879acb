/*
 * Drives GestDT twice. The first session creates table Pozzetti field by field, tries a duplicate
 * and an empty field name, edits, moves and deletes fields, and saves. The second reopens it to
 * read back field order, types and the tag mark, then tries a case-duplicate table name and an
 * unnamed table, neither of which may be saved.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Tests.Melmero.Sessione;

namespace Tests.Melmero
{
    [Collection("CADHost")]
    public class GestDTTests
    {
        [Fact]
        public void GestDT_CreatesTable_SavesIt_ShowsItAgain_EditMoveDelete()
        {
            Pulisci("");
            string primo = Esegui(null, "melmero.dll melmero.Program.GestDT\n\n\n", f =>
            {
                TextBox nome = F<TextBox>(f, "tb_nome_tabella"), campo = F<TextBox>(f, "tb_nome_campo");
                ComboBox tipo = F<ComboBox>(f, "cb_tipo");
                CheckBox tag = F<CheckBox>(f, "ck_isTagField");
                ListView lv = F<ListView>(f, "lv_campi");
                Button add = F<Button>(f, "b_add");
                nome.Text = "Pozzetti";
                // Type indices 0, 1 and 2 come back as String, Int32 and Double; only Codice is a
                // tag field.
                foreach (var c in new[] { ("Codice", 0, true), ("Numero", 1, false), ("Quota", 2, false), ("Nota", 0, false) })
                {
                    campo.Text = c.Item1; tipo.SelectedIndex = c.Item2; tag.Checked = c.Item3;
                    add.PerformClick();
                }
                // Lower-case "numero" is refused as a duplicate of Numero, so the name check
                // ignores case.
                campo.Text = "numero"; add.PerformClick();                  // same name: refused
                lv.Items[1].Selected = true;                                 // edit Numero -> Civico, still Int32
                campo.Text = "Civico"; tipo.SelectedIndex = 1; tag.Checked = false;
                Premi(f, "b_edit");
                // After the edit the order is Codice, Civico, Quota, Nota; Quota moves up to
                // second.
                lv.SelectedItems.Clear(); lv.Items[2].Selected = true;       // Quota one up
                lv.ContextMenuStrip.Items["portaSuToolStripMenuItem"].PerformClick();
                // Codice moves down below Quota: Quota, Codice, Civico, Nota.
                lv.SelectedItems.Clear(); lv.Items[0].Selected = true;       // the label Codice one down
                lv.ContextMenuStrip.Items["portaGiùToolStripMenuItem"].PerformClick();
                lv.SelectedItems.Clear(); lv.Items[3].Selected = true;       // edit with no name: refused; the next press adds
                campo.Text = ""; Premi(f, "b_edit");
                // Foto is added at the end; then index 3, Nota, is deleted, leaving Quota, Codice,
                // Civico, Foto.
                campo.Text = "Foto"; tipo.SelectedIndex = 0; tag.Checked = false; add.PerformClick();
                lv.SelectedItems.Clear(); lv.Items[3].Selected = true;       // Nota deleted
                lv.ContextMenuStrip.Items["eliminaToolStripMenuItem"].PerformClick();
                Premi(f, "b_ok");
            });
            Assert.Contains("Nome del campo già esistente!", primo);
            string xml = File.ReadAllText(Path.Combine(Cartella, "GenericDataTables", "Pozzetti.xgdt"));
            Assert.Contains("<Name>Codice</Name>", xml);

            string[] mostrati = null;
            string doppio = null;
            string o = Esegui(null, "melmero.dll melmero.Program.GestDT\n\n", f =>
            {
                ComboBox cb = F<ComboBox>(f, "cb_tabelle");
                cb.SelectedIndex = 0;
                mostrati = F<ListView>(f, "lv_campi").Items.Cast<ListViewItem>()
                    .Select(i => i.Text + ":" + i.SubItems[1].Text + (i.BackColor == System.Drawing.Color.Yellow ? "*" : "")).ToArray();
                mostrati = new[] { cb.Text }.Concat(mostrati).ToArray();
                // The last entry of the combo starts a new table.
                cb.SelectedIndex = cb.Items.Count - 1;                      // a new table named as Pozzetti but for case: refused
                // ValidateChildren runs the name check, so the error provider holds its message.
                F<TextBox>(f, "tb_nome_tabella").Text = "pozzetti"; f.ValidateChildren();
                doppio = F<ErrorProvider>(f, "errorProvider1").GetError(F<TextBox>(f, "tb_nome_tabella"));
                F<TextBox>(f, "tb_nome_tabella").Text = "";                 // a new table with no name: refused
                F<TextBox>(f, "tb_nome_campo").Text = "Codice"; F<Button>(f, "b_add").PerformClick();
                Premi(f, "b_ok");
                Premi(f, "b_annulla");
            });
            Assert.Equal(new[] { "Pozzetti", "Quota:Double", "Codice:String*", "Civico:Int32", "Foto:String" }, mostrati);
            Assert.Contains("Esiste già una tabella con questo nome.", doppio);
            Assert.Contains("Inserire un nome per la tabella!", o);
            // Only Pozzetti.xgdt exists, so neither refused table was written.
            Assert.Equal(new[] { "Pozzetti.xgdt" }, Directory.GetFiles(Path.Combine(Cartella, "GenericDataTables")).Select(Path.GetFileName));
        }
    }
}
