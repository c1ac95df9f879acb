// Stands in for SpreadsheetLight (SLDocument, SLStyle), which is not served: only the members
// the profile editor's Excel export calls, handing the file writing on to DocumentFormat.OpenXml.
using System;
using System.Collections.Generic;

using System.Globalization;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace SpreadsheetLight
{
	public class SLBorderSide { public BorderStyleValues BorderStyle = BorderStyleValues.None; }
	public class SLBorder
	{
		public SLBorderSide TopBorder = new SLBorderSide(), RightBorder = new SLBorderSide(),
			BottomBorder = new SLBorderSide(), LeftBorder = new SLBorderSide();
	}
	public class SLFill
	{
		internal PatternValues Pattern = PatternValues.None;
		internal System.Drawing.Color Foreground = System.Drawing.Color.Empty;
		public void SetPatternType(PatternValues p) { Pattern = p; }
		public void SetPatternForegroundColor(System.Drawing.Color c) { Foreground = c; }
	}
	public class SLFont { public bool Bold; }

	public class SLStyle
	{
		public SLBorder Border = new SLBorder();
		public SLFill Fill = new SLFill();
		public SLFont Font = new SLFont();
		public string FormatCode = "General";
		public SLStyle Clone()
		{
			SLStyle s = new SLStyle { FormatCode = FormatCode };
			s.Border.TopBorder.BorderStyle = Border.TopBorder.BorderStyle;
			s.Border.RightBorder.BorderStyle = Border.RightBorder.BorderStyle;
			s.Border.BottomBorder.BorderStyle = Border.BottomBorder.BorderStyle;
			s.Border.LeftBorder.BorderStyle = Border.LeftBorder.BorderStyle;
			s.Fill.Pattern = Fill.Pattern; s.Fill.Foreground = Fill.Foreground;
			s.Font.Bold = Font.Bold;
			return s;
		}
	}

	public class SLDocument
	{
		public const string DefaultFirstSheetName = "Sheet1";
		string _sheetName = DefaultFirstSheetName;
		readonly SortedDictionary<int, SortedDictionary<int, object>> _values = new SortedDictionary<int, SortedDictionary<int, object>>();
		readonly Dictionary<long, SLStyle> _styles = new Dictionary<long, SLStyle>();
		readonly Dictionary<int, double> _widths = new Dictionary<int, double>();

		public bool RenameWorksheet(string oldName, string newName)
		{
			if (oldName != _sheetName || string.IsNullOrEmpty(newName)) return false;
			_sheetName = newName;
			return true;
		}
		public SLStyle CreateStyle() { return new SLStyle(); }

		SortedDictionary<int, object> Row(int r)
		{
			if (!_values.TryGetValue(r, out var row)) _values[r] = row = new SortedDictionary<int, object>();
			return row;
		}
		/// <summary>
		/// Always returns true and stores any row and column. SpreadsheetLight checks that both
		/// indices lie within the sheet's limits and returns false when they do not.
		/// </summary>
		public bool SetCellValue(int row, int col, string value) { Row(row)[col] = value; return true; }
		/// <summary>Writes the text as a number when it parses as one (current or invariant culture).</summary>
		public bool SetCellValueNumeric(int row, int col, string value)
		{
			double d;
			if (double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out d) ||
				double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
				Row(row)[col] = d;
			else
				Row(row)[col] = value;
			return true;
		}
		/// <summary>
		/// Returns true for any indices, unlike SpreadsheetLight, which returns false for a row or
		/// column outside the sheet's limits.
		/// </summary>
		public bool SetCellStyle(int row, int col, SLStyle style) { _styles[((long)row << 20) | (uint)col] = style.Clone(); return true; }

		/// <summary>Fits the columns from start to end (1-based; 0 is taken as 1) to their longest text.</summary>
		public void AutoFitColumn(int start, int end)
		{
			// Width is the longest text's character count, at least 4, plus 2: a 10-character
			// value gives 12. SpreadsheetLight instead measures the rendered text with its font.
			for (int c = Math.Max(1, start); c <= end; c++)
			{
				int len = 0;
				foreach (var row in _values.Values)
					if (row.TryGetValue(c, out var v)) len = Math.Max(len, Text(v).Length);
				_widths[c] = Math.Max(len, 4) + 2;
			}
		}

		static string Text(object v) { return v is double d ? d.ToString(CultureInfo.InvariantCulture) : (string)v; }

		static string Letters(int col)
		{
			string s = "";
			for (; col > 0; col = (col - 1) / 26) s = (char)('A' + (col - 1) % 26) + s;
			return s;
		}

		public void SaveAs(string fileName)
		{
			using (SpreadsheetDocument doc = SpreadsheetDocument.Create(fileName, SpreadsheetDocumentType.Workbook))
			{
				WorkbookPart wb = doc.AddWorkbookPart();
				wb.Workbook = new Workbook();
				// Styles: one cell format per distinct style, index 0 the default.
				var fonts = new Fonts(new Font(), new Font(new Bold()));
				var fills = new Fills(new Fill(new PatternFill { PatternType = PatternValues.None }), new Fill(new PatternFill { PatternType = PatternValues.Gray125 }));
				var borders = new Borders(new Border(new LeftBorder(), new RightBorder(), new TopBorder(), new BottomBorder(), new DiagonalBorder()));
				var numFmts = new NumberingFormats();
				var xfs = new CellFormats(new CellFormat());
				var keys = new Dictionary<string, uint>();
				var cellXf = new Dictionary<long, uint>();
				foreach (var kv in _styles)
				{
					SLStyle s = kv.Value;
					string key = string.Join("|", s.FormatCode, s.Font.Bold, s.Fill.Pattern, s.Fill.Foreground.ToArgb(),
						s.Border.LeftBorder.BorderStyle, s.Border.RightBorder.BorderStyle, s.Border.TopBorder.BorderStyle, s.Border.BottomBorder.BorderStyle);
					if (!keys.TryGetValue(key, out uint xf))
					{
						var pf = new PatternFill { PatternType = s.Fill.Pattern };
						if (s.Fill.Foreground != System.Drawing.Color.Empty && s.Fill.Foreground.A > 0)
							pf.ForegroundColor = new ForegroundColor { Rgb = HexBinaryValue.FromString(s.Fill.Foreground.ToArgb().ToString("X8")) };
						fills.Append(new Fill(pf));
						borders.Append(new Border(new LeftBorder { Style = s.Border.LeftBorder.BorderStyle }, new RightBorder { Style = s.Border.RightBorder.BorderStyle },
							new TopBorder { Style = s.Border.TopBorder.BorderStyle }, new BottomBorder { Style = s.Border.BottomBorder.BorderStyle }, new DiagonalBorder()));
						uint fmtId = 0;
						if (s.FormatCode == "0") fmtId = 1;
						else if (s.FormatCode != "General")
						{
							fmtId = 164 + (uint)numFmts.ChildElements.Count;
							numFmts.Append(new NumberingFormat { NumberFormatId = fmtId, FormatCode = s.FormatCode });
						}
						xfs.Append(new CellFormat
						{
							FontId = s.Font.Bold ? 1u : 0u, FillId = (uint)fills.ChildElements.Count - 1, BorderId = (uint)borders.ChildElements.Count - 1,
							NumberFormatId = fmtId, ApplyFont = true, ApplyFill = true, ApplyBorder = true, ApplyNumberFormat = true
						});
						xf = (uint)xfs.ChildElements.Count - 1;
						keys[key] = xf;
					}
					cellXf[kv.Key] = xf;
				}
				var stylesheet = new Stylesheet();
				if (numFmts.ChildElements.Count > 0) stylesheet.Append(numFmts);
				stylesheet.Append(fonts, fills, borders, new CellStyleFormats(new CellFormat()), xfs);
				wb.AddNewPart<WorkbookStylesPart>().Stylesheet = stylesheet;

				WorksheetPart ws = wb.AddNewPart<WorksheetPart>();
				var sheetData = new SheetData();
				var rows = new SortedSet<int>(_values.Keys.Concat(_styles.Keys.Select(k => (int)(k >> 20))));
				foreach (int r in rows)
				{
					var row = new Row { RowIndex = (uint)r };
					var cols = new SortedSet<int>();
					if (_values.TryGetValue(r, out var vals)) cols.UnionWith(vals.Keys);
					cols.UnionWith(_styles.Keys.Where(k => (int)(k >> 20) == r).Select(k => (int)(k & 0xFFFFF)));
					foreach (int c in cols)
					{
						var cell = new Cell { CellReference = Letters(c) + r };
						if (cellXf.TryGetValue(((long)r << 20) | (uint)c, out uint xf)) cell.StyleIndex = xf;
						if (vals != null && vals.TryGetValue(c, out var v))
						{
							if (v is double d) { cell.DataType = CellValues.Number; cell.CellValue = new CellValue(d); }
							else { cell.DataType = CellValues.InlineString; cell.InlineString = new InlineString(new Text((string)v)); }
						}
						row.Append(cell);
					}
					sheetData.Append(row);
				}
				ws.Worksheet = new Worksheet();
				if (_widths.Count > 0)
					ws.Worksheet.Append(new Columns(_widths.Select(w => new Column { Min = (uint)w.Key, Max = (uint)w.Key, Width = w.Value, CustomWidth = true })));
				ws.Worksheet.Append(sheetData);
				wb.Workbook.AppendChild(new Sheets(new Sheet { Id = wb.GetIdOfPart(ws), SheetId = 1, Name = _sheetName }));
				wb.Workbook.Save();
			}
		}
	}
}
