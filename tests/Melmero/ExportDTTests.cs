/*
 * Builds a drawing with two entities carrying Pozzetti tables and one plain point, and a Word
 * template whose placeholders are split across runs, then runs ExportDT twice with one form
 * callback. The first run writes an xlsx; in the second the xlsx exists, so the callback switches
 * to one docx per entity. Checks the sheet rows, sheet name and a filled document.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using Xunit;
using static Tests.Melmero.Sessione;
using S = DocumentFormat.OpenXml.Spreadsheet;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Tests.Melmero
{
    [Collection("CADHost")]
    public class ExportDTTests
    {
        [Fact]
        public void ExportDT_WritesXlsxRows_AndOneDocxPerEntityFromTemplate()
        {
            // Entity 2 has civico -9999, which exports as an empty cell and empty text; the plain
            // point has no table and gives no row.
            Pulisci(Tabelle.Pozzetto("1", 5, 1.5) + Tabelle.Pozzetto("2", -9999, 2.5) + "ENTITY 3 POINT\n  10 9,9,0\n");
            Tabelle.Pozzetti();
            string dir = Path.Combine(Path.GetTempPath(), "melmero_export");
            // The folder is recreated empty so File.Exists in the callback tells the first run
            // from the second.
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            string xlsx = Path.Combine(dir, "pozzetti.xlsx"), modello = Path.Combine(dir, "modello.docx");
            using (var doc = WordprocessingDocument.Create(modello, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                // The first placeholder is split over two runs ("<#Cod" and "ice#>"), so filling
                // must work on the joined text; <#Altro#> matches no field and stays as written.
                doc.AddMainDocumentPart().Document = new W.Document(new W.Body(new W.Paragraph(
                    new W.Run(new W.Text("Pozzetto <#Cod")), new W.Run(new W.Text("ice#>, civico <#Civico#>, quota <#Quota#> <#Altro#>")))));
            }

            string o = Esegui(null, "melmero.dll melmero.Program.ExportDT\n\nmelmero.dll melmero.Program.ExportDT\n\n", f =>
            {
                if (File.Exists(xlsx))
                {
                    F<CheckBox>(f, "ck_docx").Checked = true;
                    F<Label>(f, "l_pathDOCXmodel").Text = modello;
                    // In docx mode tb_file holds a folder; files are named table_code, as
                    // Pozzetti_P2.docx.
                    F<TextBox>(f, "tb_file").Text = dir;
                }
                else
                    F<TextBox>(f, "tb_file").Text = xlsx;
                Premi(f, "b_Export");
            });
            // Both runs must report success.
            Assert.Equal(2, o.Split('\n').Count(r => r.Contains("Esportazione terminata con successo!")));

            using (var x = SpreadsheetDocument.Open(xlsx, false))
            {
                var righe = x.WorkbookPart.WorksheetParts.First().Worksheet.Descendants<S.Row>()
                    .Select(r => string.Join(";", r.Elements<S.Cell>().Select(c => c.InnerText))).ToArray();
                // A header row, then one row per entity with a table.
                Assert.Equal(new[] { "Codice;Civico;Quota", "P1;5;1.5", "P2;;2.5" }, righe);
                Assert.Equal("Pozzetti", x.WorkbookPart.Workbook.Descendants<S.Sheet>().Single().Name.Value);
            }
            using (var d = WordprocessingDocument.Open(Path.Combine(dir, "Pozzetti_P2.docx"), false))
                Assert.Equal("Pozzetto P2, civico , quota 2.5 <#Altro#>", d.MainDocumentPart.Document.Body.InnerText);
            Assert.True(File.Exists(Path.Combine(dir, "Pozzetti_P1.docx")));
        }
    }
}
