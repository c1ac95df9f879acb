/*
 * Exports this table's values from the drawing to Open XML files: one .xlsx sheet, or one .docx
 * per entity filled from a Word template. Both exports find entities through EntitiesWithTable,
 * which matches the table name exactly, and read each entity's fields with ShapeIO.ReadRows. Both
 * turn an empty number (-9999) into empty text through ShapeIO.Testo. Any exception is caught and
 * returned as 0, with no message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Quatania.CADInterfaceMgd;
using Quatania.CDTranslatorMgd;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace GdtShapeIO
{
    public partial class GenericDataTable
    {
        /// <summary>
        /// Writes an .xlsx with one sheet named after the table: a header row of the field names,
        /// then one row of values for each entity that carries this table (an empty number as an
        /// empty cell). Returns 1, or 0 on failure.
        /// </summary>
        public int ExportTablesXLS(string file, IDizionarioMgd diz)
        {
            try
            {
                using (SpreadsheetDocument doc = SpreadsheetDocument.Create(file, SpreadsheetDocumentType.Workbook))
                {
                    WorkbookPart wb = doc.AddWorkbookPart();
                    wb.Workbook = new Workbook();
                    WorksheetPart ws = wb.AddNewPart<WorksheetPart>();
                    SheetData data = new SheetData();
                    ws.Worksheet = new Worksheet(data);
                    // Excel limits sheet names to 31 characters, so a 40-character table name
                    // keeps only its first 31; the part id links the sheet entry to its worksheet.
                    wb.Workbook.AppendChild(new Sheets()).Append(new Sheet { Id = wb.GetIdOfPart(ws), SheetId = 1, Name = Name.Length > 31 ? Name.Substring(0, 31) : Name });

                    // The header follows this table's Rows order, and every data row below uses
                    // the same order, so the columns line up.
                    data.Append(new Row(Rows.Select(r => Cella(r.Name))));
                    foreach (IEntityIDMgd id in EntitiesWithTable(Name))
                    {
                        List<GenericDataRow> vals = ShapeIO.ReadRows(id);
                        data.Append(new Row(Rows.Select(r =>
                        {
                            // Fields are matched by name, so an entity that lacks one of this
                            // table's fields gets an empty cell there, and its extra fields are
                            // not exported.
                            GenericDataRow v = vals.FirstOrDefault(t => t.Name == r.Name);
                            // ReadRows has already typed v.value, so an int or double becomes a
                            // numeric cell and -9999 becomes an empty text cell instead.
                            return v == null || ShapeIO.Testo(v) == "" ? Cella("") : Cella(v.value);
                        })));
                    }
                    wb.Workbook.Save();
                }
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        static Cell Cella(object v)
        {
            // Only int and double give numeric cells; anything else, null included, becomes inline
            // text, and Convert.ToString turns null into "".
            if (v is int || v is double)
                return new Cell { DataType = CellValues.Number, CellValue = new CellValue(Convert.ToDouble(v)) };
            return new Cell { DataType = CellValues.InlineString, InlineString = new InlineString(new Text(Convert.ToString(v))) };
        }

        /// <summary>
        /// For each entity that carries this table, copies the Word template into folder as
        /// &lt;table&gt;_&lt;label value&gt;.docx and replaces each &lt;#FIELD#&gt; mark with the
        /// entity's value of that field. Returns 1, or 0 on failure.
        /// </summary>
        public int ExportTablesDOCX(string template, string folder, IDizionarioMgd diz)
        {
            try
            {
                // When the template or the folder is missing, nothing is written.
                if (!File.Exists(template) || !Directory.Exists(folder))
                    return 0;
                // The label comes from the marked field, else the first one; it is null only when
                // the table has no fields.
                GenericDataRow tag = Rows.FirstOrDefault(r => r.IsTagField) ?? Rows.FirstOrDefault();
                int n = 0;
                foreach (IEntityIDMgd id in EntitiesWithTable(Name))
                {
                    List<GenericDataRow> vals = ShapeIO.ReadRows(id);
                    Dictionary<string, string> campi = new Dictionary<string, string>();
                    foreach (GenericDataRow r in vals)
                        campi[r.Name] = ShapeIO.Testo(r);
                    // Without a label value a running number is used instead, so two unlabelled
                    // entities give Table_1.docx and Table_2.docx; n grows only in that case.
                    string etichetta = tag != null && campi.ContainsKey(tag.Name) && campi[tag.Name] != "" ? campi[tag.Name] : (++n).ToString();
                    // Invalid file-name characters are dropped, so a label "A/B" gives "AB".
                    etichetta = string.Concat(etichetta.Split(Path.GetInvalidFileNameChars()));
                    string dest = Path.Combine(folder, Name + "_" + etichetta + ".docx");
                    // The copy overwrites, so two entities with the same label leave only the
                    // later one's document.
                    File.Copy(template, dest, true);
                    using (WordprocessingDocument doc = WordprocessingDocument.Open(dest, true))
                    {
                        // Only the body, headers and footers are searched, so marks anywhere else
                        // in the template stay as written.
                        IEnumerable<OpenXmlPartRootElement> radici = new OpenXmlPartRootElement[] { doc.MainDocumentPart.Document }
                            .Concat(doc.MainDocumentPart.HeaderParts.Select(h => (OpenXmlPartRootElement)h.Header))
                            .Concat(doc.MainDocumentPart.FooterParts.Select(f => (OpenXmlPartRootElement)f.Footer));
                        foreach (OpenXmlPartRootElement radice in radici)
                        {
                            foreach (W.Paragraph p in radice.Descendants<W.Paragraph>())
                            {
                                List<W.Text> testi = p.Descendants<W.Text>().ToList();
                                string tutto = string.Concat(testi.Select(t => t.Text));
                                if (testi.Count == 0 || !tutto.Contains("<#"))
                                    continue;
                                // A mark may be split over several runs: the paragraph's text goes
                                // into its first run, the others are emptied.
                                testi[0].Text = Regex.Replace(tutto, "<#(.+?)#>", m => campi.ContainsKey(m.Groups[1].Value) ? campi[m.Groups[1].Value] : m.Value);
                                // Preserve keeps leading and trailing spaces that Word would
                                // otherwise drop.
                                testi[0].Space = SpaceProcessingModeValues.Preserve;
                                foreach (W.Text t in testi.Skip(1))
                                    t.Text = "";
                            }
                            radice.Save();
                        }
                    }
                }
                // 1 is returned even when no entity carries the table and no document was made.
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }
}
