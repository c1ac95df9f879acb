using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CADHost;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;
using Quatania.raccordiProfiloForm;
using Xunit;

namespace Tests.Profilo
{
	/// <summary>
	/// The vertical-profile editor (raccordiProfilo.Start) through CADHost, on a drawing with a
	/// profile frame (1) of alignment 2 (a road on norm 999) and a profile polyline (3) with
	/// two parabolic curves: 5000 at 300 (convex) and 800 at 700 (concave, too small for 80 km/h).
	/// </summary>
	[Collection("CADHost")]
	public class ProfiloTests
	{
		const string Disegno =
			"LUPREC 3\n" +
			"ENTITY 1 LWPOLYLINE\n  8 CARTIGLI\n  10 [5000,2080,0 6100,2080,0 6100,2150,0 5000,2150,0]\n" +
			"  XDATA CD-CARTIGLIO 70 3\n  XDATA CD-CARTIGLIO 1 Asse1\n  XDATA CD-CARTIGLIO 10 5000,2000,0\n" +
			"  XDATA CD-CARTIGLIO 40 0.0\n  XDATA CD-CARTIGLIO 41 1100.0\n  XDATA CD-CARTIGLIO 42 80.0\n  XDATA CD-CARTIGLIO 43 150.0\n" +
			"  XDATA CD-CARTIGLIO 1005 2\n" +
			"ENTITY 2 LWPOLYLINE\n  8 ASSI\n  10 [0,0,0 1000,0,0]\n  XDATA CD-TRACCIATO 70 1\n  XDATA CD-TRACCIATO 1 Asse1\n  XDATA CD-TRACCIATO 71 999\n" +
			"ENTITY 3 LWPOLYLINE\n  8 PROFILO\n  10 [5000,2100,0 5300,2106,0 5700,2098,0 6000,2104,0]\n" +
			"  XDATA CD-PROFILO 70 3103\n  XDATA CD-PROFILO 1005 1\n" +
			"  XDATA CD-PROFILO 1000 1;3114;5000;80;0;1\n  XDATA CD-PROFILO 1000 2;3114;800;80;0;1\n" +
			"ENTITY 4 POINT\n  10 5100,2100,0\n";

		const string Avvio = "raccordiProfiloForm.dll Quatania.raccordiProfiloForm.raccordiProfilo.Start\n";

		/// <summary>
		/// Runs the lines through CADHost on the drawing (frame 1 active unless told otherwise);
		/// each modal form the job opens goes to the handler with how many times forms of its
		/// kind have been shown. Returns what the console showed.
		/// </summary>
		static string Sessione(string righe, Action<Form, int> modulo, string disegno = Disegno, string attivo = "ACTIVE 1\n")
		{
			Environment.CurrentDirectory = Path.GetDirectoryName(typeof(Host).Assembly.Location);
			string file = Path.Combine(Path.GetTempPath(), "profilo_disegno.txt");
			File.WriteAllText(file, disegno);
			var volte = new Dictionary<string, int>();
			var forms = new List<Form>();
			Exception errore = null;
			// Acted on from a timer of its own: Mono does not tick the host's timer again while
			// its handler runs, and the steps open further modal forms.
			Action<Form> mostrata = f =>
			{
				string n = f.GetType().Name;
				int k = volte[n] = volte.TryGetValue(n, out int v) ? v + 1 : 1;
				Timer t = new Timer { Interval = 10 };
				t.Tick += (s, e) =>
				{
					t.Stop();
					t.Dispose();
					try { modulo(f, k); }
					catch (Exception ex) { errore = errore ?? ex; f.Close(); }
				};
				t.Start();
			};
			Action<Form> gestore = f =>
			{
				if (!forms.Contains(f)) forms.Add(f);
				mostrata(f);
			};
			StringWriter o = new StringWriter();
			Dialoghi.FormAperta += gestore;
			try { Host.Esegui(new StringReader("OPEN " + file + "\n" + attivo + righe + "QUIT\n"), o); }
			finally
			{
				Dialoghi.FormAperta -= gestore;
				foreach (Form f in forms) f.Dispose();
			}
			if (errore != null) throw new Exception(o.ToString(), errore);
			return o.ToString();
		}

		static T Campo<T>(object o, string nome)
		{
			return (T)o.GetType().GetField(nome, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
		}

		static double D(DataRow r, string c) { return Math.Round((double)r[c], 3); }

		static List<Point3DMgd> Vertici(string handle)
		{
			return ((CADDatoArrayMgd)CADDrawing.Trova(handle).Valore(10)).Cast<CADDatoArrayMgd.CADDato>().Select(d => d.GetPunto()).ToList();
		}

		static List<object> XData(string handle, int codice)
		{
			return CADDrawing.Trova(handle).XData["CD-PROFILO"].Cast<CADDatoArrayMgd.CADDato>().Where(d => d.Codice == codice).Select(d => d.Valore).ToList();
		}

		[Fact]
		public void Editor_EditsVerticesAndCurves_ChecksTheNorm_SwitchesToRail_OkWritesTheProfileBack()
		{
			var passi = new List<string>();
			// The frame tied to no alignment: the profile's own norm governs and its type can change.
			string o = Sessione(Avvio + "3\nYes\n", (f, n) =>
			{
				if (f is impostaRaccordiForm ir)
				{
					ir.radioCircolare.Checked = true;
					ir.textBoxVelocita.Text = "70";
					ir.buttonOk.PerformClick();
					return;
				}
				profiloForm pf = (profiloForm)f;
				if (n == 1) { Campo<Button>(pf, "buttonSeleziona").PerformClick(); return; }
				DataTable tv = Campo<DataTable>(pf, "dataTableVertici"), tr = Campo<DataTable>(pf, "dataTableRaccordi");

				// The picked profile in frame-local coordinates, with what is derived from it.
				Assert.Equal(new[] { 0.0, 300, 700, 1000 }, tv.Rows.Cast<DataRow>().Select(r => D(r, "Progressiva")));
				Assert.Equal(new[] { 100.0, 106, 98, 104 }, tv.Rows.Cast<DataRow>().Select(r => D(r, "Quota")));
				Assert.Equal(new[] { 0.0, 2, -2, 2 }, tv.Rows.Cast<DataRow>().Select(r => D(r, "i [x100]")));
				Assert.Equal("Limiti Cartiglio Asse1", Campo<GroupBox>(pf, "groupBoxCartiglio").Text);
				Assert.Equal("PROFILO", Campo<TextBox>(pf, "TextBoxLayer").Text);
				Assert.True(Campo<ComboBox>(pf, "comboBoxTipo").Enabled);
				DataRow c1 = tr.Rows[0], c2 = tr.Rows[1];
				Assert.Equal(new object[] { "Par", 5000.0, -4.0, 200.0, 200.0, 400.0 }, new object[] { c1["Tipo"], D(c1, "Raggio Ver"), D(c1, "Delta i"), D(c1, "Sviluppo"), D(c1, "Prog Iniziale"), D(c1, "Prog Finale") });
				Assert.Equal(new object[] { 32.0, 684.0, 716.0 }, new object[] { D(c2, "Sviluppo"), D(c2, "Prog Iniziale"), D(c2, "Prog Finale") });
				// The norm's minimum radius at 80 km/h: the concave 800 is too small, the convex 5000 is not.
				Assert.Equal(new object[] { "green.bmp", "red.bmp" }, new object[] { c1["Esito"], c2["Esito"] });
				Assert.Equal(4828.004, D(c1, "Raggio Min"));
				Assert.Equal(3166.558, D(c2, "Raggio Min"));

				// A vertex edit: the grades and the curves follow.
				tv.Rows[2]["Quota"] = 96.0;
				Assert.Equal(new[] { 2.0, -2.5, 2.667 }, tv.Rows.Cast<DataRow>().Skip(1).Select(r => D(r, "i [x100]")));
				Assert.Equal(new[] { -4.5, 5.167 }, tr.Rows.Cast<DataRow>().Select(r => D(r, "Delta i")));
				// A radius edit: development and ends follow, and the norm check passes.
				tr.Rows[1]["Raggio Ver"] = 4000.0;
				Assert.Equal(new object[] { 206.667, 596.667, 803.333, "green.bmp" }, new object[] { D(tr.Rows[1], "Sviluppo"), D(tr.Rows[1], "Prog Iniziale"), D(tr.Rows[1], "Prog Finale"), tr.Rows[1]["Esito"] });
				// A radius whose curve would overlap the next grade's end is refused and put back.
				tr.Rows[1]["Raggio Ver"] = 40000.0;
				Assert.Equal(4000.0, D(tr.Rows[1], "Raggio Ver"));

				// Add (100 past the last), insert (halfway before the current row), delete.
				Campo<MenuItem>(pf, "menuItemAggiungiVertice").PerformClick();
				Assert.Equal(new[] { 0.0, 300, 700, 1000, 1100 }, tv.Rows.Cast<DataRow>().Select(r => D(r, "Progressiva")));
				DataGrid gv = Campo<DataGrid>(pf, "dataGridVertici");
				gv.CurrentRowIndex = 1;
				Campo<MenuItem>(pf, "menuItemInserisciVertice").PerformClick();
				Assert.Equal(new[] { 0.0, 150, 300, 700, 1000, 1100 }, tv.Rows.Cast<DataRow>().Select(r => D(r, "Progressiva")));
				Assert.Equal(103.0, D(tv.Rows[1], "Quota"));
				gv.CurrentRowIndex = 1;
				Campo<MenuItem>(pf, "menuItemEliminaVertice").PerformClick();
				Assert.Equal(new[] { 0.0, 300, 700, 1000, 1100 }, tv.Rows.Cast<DataRow>().Select(r => D(r, "Progressiva")));
				Assert.Equal(3, tr.Rows.Count);

				// All curves at once: circular, constant 70 km/h.
				Campo<MenuItem>(pf, "menuItemImpostaRaccordi").PerformClick();
				Assert.Equal(new object[] { "Circ", "Circ" }, tr.Rows.Cast<DataRow>().Take(2).Select(r => r["Tipo"]));
				Assert.Equal(new[] { 70.0, 70.0 }, tr.Rows.Cast<DataRow>().Take(2).Select(r => D(r, "Vel")));

				// Road to rail (the message is answered Yes): grades in per mille, the rail norm's radius 0.35·V².
				Campo<ComboBox>(pf, "comboBoxTipo").SelectedIndex = 1;
				Assert.Equal(-25.0, D(tv.Rows[2], "i [x100]"));
				Assert.Equal(1715.0, D(tr.Rows[0], "Raggio Min"));
				// The first vertex deleted: the curve of the vertex that becomes first goes with it.
				gv.CurrentRowIndex = 0;
				Campo<MenuItem>(pf, "menuItemEliminaVertice").PerformClick();
				passi.Add("ok");
				Campo<Button>(pf, "buttonOk").PerformClick();
			}, Disegno.Replace("  XDATA CD-CARTIGLIO 1005 2\n", ""));
			Assert.Equal(new[] { "ok" }, passi);
			Assert.Contains("I dati della normativa corrente verranno perduti. Continuare?", o);
			// Written back in place, in drawing coordinates, as a railway profile with circular curves.
			Assert.Equal(new[] { 5300.0, 5700, 6000, 6100 }, Vertici("3").Select(p => p.x));
			Assert.Equal(new[] { 2106.0, 2096, 2104, 2104 }, Vertici("3").Select(p => p.y));
			Assert.Equal(new object[] { 3105 }, XData("3", 70));
			Assert.Equal(new object[] { "1;3111;4000;70;1;1" }, XData("3", 1000));
			Assert.Equal("PROFILO", CADDrawing.Trova("3").Layer);
		}

		[Fact]
		public void Editor_CopiesExportsToExcel_ExportsAndImportsTheTable_ShowsTheChecks()
		{
			string tabella = Path.Combine(Path.GetTempPath(), "profilo_tabella.txt");
			string xlsx = Path.Combine(Path.GetTempPath(), "CdRaccordiProfilo.xlsx");
			File.Delete(xlsx);
			string appunti = null;
			var verifiche = new List<string>();
			bool fatto = false;
			// The messages: the table's export with no file; after the Excel export, the file could not be opened, and where it was saved.
			string o = Sessione(Avvio + "3\n\n\n\n", (f, n) =>
			{
				if (f is VerificheForm vf)
				{
					Assert.IsType<TextImage.DataGridSimpleTextImageColumn>(vf.dataGridVerifiche.TableStyles[0].GridColumnStyles["Esito"]);
					foreach (DataRowView r in (DataView)vf.dataGridVerifiche.DataSource)
						verifiche.Add(r["N"] + " " + r["Descrizione"] + " " + r["Esito"]);
					vf.Close();
					return;
				}
				if (f is ProfiloTableForm pt)
				{
					// No file named: the form's message, and the form stays open.
					pt.textBoxFile.Text = "";
					pt.buttonEsporta.PerformClick();
					pt.textBoxFile.Text = tabella;
					pt.buttonEsporta.PerformClick();
					string[] righe = File.ReadAllLines(tabella);
					Assert.Equal(new[] { "Progressiva\tQuota\tRaggio\tTipo Raccordo", "0\t100\t0\tParabolico", "300\t106\t5000\tParabolico" }, righe.Take(3));
					righe[2] = "300\t110\t6000\tCircolare";
					File.WriteAllLines(tabella, righe);
					pt.buttonImporta.PerformClick();
					pt.buttonOk.PerformClick();
					return;
				}
				profiloForm pf = (profiloForm)f;
				if (n == 1) { Campo<Button>(pf, "buttonSeleziona").PerformClick(); return; }
				DataTable tv = Campo<DataTable>(pf, "dataTableVertici"), tr = Campo<DataTable>(pf, "dataTableRaccordi");

				// The checks of curve 2 from its button (the right edge of its cell).
				DataGrid gr = Campo<DataGrid>(pf, "dataGridRaccordi");
				DataGridTableStyle ts = Campo<DataGridTableStyle>(pf, "raccordiTableStyle");
				var cella = gr.GetCellBounds(1, ts.GridColumnStyles.IndexOf(ts.GridColumnStyles["RaccordiVerifiche"]));
				var premi = new MouseEventArgs(MouseButtons.Left, 1, cella.Right - 3, cella.Y + 3, 0);
				typeof(System.Windows.Forms.Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(gr, new object[] { premi });
				typeof(System.Windows.Forms.Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(gr, new object[] { premi });

				// Copy of the selected curve rows: tab-separated, the visible columns only.
				Campo<MenuItem>(pf, "menuItemSelezionaTuttoRaccordi").PerformClick();
				Campo<MenuItem>(pf, "menuItemCopiaRaccordi").PerformClick();
				appunti = Clipboard.GetText();

				// The table through its own dialog: exported, edited, imported back.
				Campo<Button>(pf, "buttonImporta").PerformClick();
				Assert.Equal(110.0, D(tv.Rows[1], "Quota"));
				Assert.Equal(new object[] { "Circ", 6000.0 }, new object[] { tr.Rows[0]["Tipo"], D(tr.Rows[0], "Raggio Ver") });

				Campo<Button>(pf, "buttonExcel").PerformClick();
				fatto = true;
				pf.Close();
			});
			Assert.True(fatto);
			Assert.Equal(new[] { "2 Raggio minimo red.bmp" }, verifiche);
			string[][] righe = appunti.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Select(r => r.Split('\t')).ToArray();
			Assert.Equal(2, righe.Length);
			Assert.Equal(new[] { "1", "Par", "5000", "-4", "200", "200", "400", "200", "False", "80", "False" }, righe[0].Take(11));
			Assert.Equal(new[] { "green.bmp", "red.bmp" }, righe.Select(r => r[12]));
			Assert.Contains("] Empty path name is not legal.", o);
			Assert.Contains("File salvato in: ", o);

			// The workbook: a sheet named after the frame, a header row and one row per vertex.
			using (SpreadsheetDocument doc = SpreadsheetDocument.Open(xlsx, false))
			{
				WorkbookPart wb = doc.WorkbookPart;
				Sheet foglio = wb.Workbook.Descendants<Sheet>().Single();
				Assert.Equal("Asse1", foglio.Name.Value);
				var celle = ((WorksheetPart)wb.GetPartById(foglio.Id)).Worksheet.Descendants<Cell>().ToDictionary(c => c.CellReference.Value, c => c.InlineString?.InnerText ?? c.CellValue?.Text);
				Assert.Equal("Prog.", celle["B1"]);
				Assert.Equal(new[] { "0", "300", "700", "1000" }, new[] { "B2", "B3", "B4", "B5" }.Select(c => celle[c]));
				Assert.Equal("110", celle["C3"]);
				Assert.Equal("Circ", celle[Colonna(celle, "Tipo") + "3"]);
			}
			// Closed without OK: the drawing keeps the profile as it was.
			Assert.Equal(new[] { 2100.0, 2106, 2098, 2104 }, Vertici("3").Select(p => p.y));
		}

		/// <summary>The column letters of the header cell with that text.</summary>
		static string Colonna(Dictionary<string, string> celle, string intestazione)
		{
			return celle.Where(c => c.Value == intestazione && c.Key.TrimStart('A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z') == "1")
				.Select(c => c.Key.Substring(0, c.Key.Length - 1)).First();
		}

		[Fact]
		public void Start_WithoutAProfileFrame_Stops_ABadPickIsRefused()
		{
			var mostrati = new List<string>();
			// No active object; then an active frame of another type.
			Action<Form, int> chiudi = (f, n) => { mostrati.Add(f.GetType().Name); f.Close(); };
			string o = Sessione(Avvio + "\n", chiudi, attivo: "ACTIVE\n");
			Assert.Contains("Nessun oggetto cartiglio attivo", o);
			o = Sessione(Avvio + "\n", chiudi, Disegno.Replace("XDATA CD-CARTIGLIO 70 3", "XDATA CD-CARTIGLIO 70 2"));
			Assert.Contains("Nessun oggetto cartiglio attivo", o);
			Assert.Empty(mostrati);

			// A point is not a profile: the message, then the dialog again; closed, nothing is drawn.
			o = Sessione(Avvio + "4\n\n", (f, n) =>
			{
				mostrati.Add(f.GetType().Name);
				if (n == 1) Campo<Button>(f, "buttonSeleziona").PerformClick();
				else f.Close();
			});
			Assert.Contains("Profilo selezionato non valido", o);
			Assert.Equal(new[] { "profiloForm", "profiloForm" }, mostrati);
			Assert.Equal(4, CADDrawing.Entita.Count);

			// A plain polyline in no frame, picked after the active frame's: OK writes it back where it was.
			Sessione(Avvio + "5\n", (f, n) => Campo<Button>(f, n == 1 ? "buttonSeleziona" : "buttonOk").PerformClick(), Disegno + "ENTITY 5 LWPOLYLINE\n  10 [0,100,0 300,106,0 700,98,0]\n");
			Assert.Equal(new[] { 0.0, 300, 700 }, Vertici("5").Select(p => p.x));
		}
	}
}
