/*
 * Shows the records of a ProfiloTable as grid rows, moves them to and from a tab-separated text
 * file, and on OK turns the rows back into VerticeRecord objects. The constructor asks the table
 * for its field list (codici) and builds one grid column per field in that order. Every later step
 * (Carica, Righe, Esporta, Importa, Salva) matches cells to fields by that position. File and save
 * errors of the kinds Esegui catches appear in a message box and leave the dialog open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;
using Quatania.GenericDatoMgd;
using Quatania.GenericForms;

namespace Quatania.raccordiProfiloForm
{
	/// <summary>
	/// The profile's vertices as a table to edit, export to a text file (tab-separated, one vertex
	/// a line under a header of the field names) and import from one. Its columns are the fields
	/// ProfTable lists; OK writes the rows back into ProfTable.
	/// </summary>
	public class ProfiloTableForm : Form
	{
		/// <summary>
		/// The form's own table; Salva changes it in place, and ProfTable exposes the same
		/// instance.
		/// </summary>
		private ProfiloTable _profTable = new ProfiloTable();
		public DataGridView gridTabella;
		public TextBox textBoxFile;
		public Button buttonEsporta, buttonImporta, buttonOk, buttonAnnulla;
		/// <summary>
		/// The field descriptors, filled once by the constructor: intero is the field code, stringa
		/// the field name, and tipo 3 marks a real number. Their order is the order of the grid
		/// columns and of the values on each line of the file.
		/// </summary>
		private ArrayList codici = new ArrayList();
		private IDizionarioMgd diz = IDizionarioFactoryMgd.getFactory().getDizionario("raccordiProfiloForm.dll");

		public ProfiloTable ProfTable { get { return _profTable; } }

		public ProfiloTableForm()
		{
			IParametri par;
			_profTable.getCodiciRecord(codici, out par, 0);
			Text = _profTable.getDescrizioneTable();
			ClientSize = new Size(520, 360);
			StartPosition = FormStartPosition.CenterParent;
			gridTabella = new DataGridView { Bounds = new Rectangle(8, 8, 504, 270), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, AllowUserToAddRows = true };
			foreach (DatoMgd c in codici)
			{
				DataGridViewColumn col;
				// A field whose cdObj is an ICombo becomes a drop-down column listing the choices'
				// strings. A cell value that is not among them makes the DataGridView raise its
				// DataError event.
				if (c.cdObj is ICombo combo)
				{
					ArrayList lista = new ArrayList();
					combo.getLista(lista);
					var cc = new DataGridViewComboBoxColumn();
					foreach (DatoMgd d in lista) cc.Items.Add(d.stringa);
					col = cc;
				}
				else
					col = new DataGridViewTextBoxColumn();
				col.HeaderText = c.stringa;
				// The column name is the field code as text, but cells are read by index, not by
				// this name.
				col.Name = c.intero.ToString();
				gridTabella.Columns.Add(col);
			}
			textBoxFile = new TextBox { Bounds = new Rectangle(8, 286, 334, 22), Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, Text = Path.Combine(Path.GetTempPath(), "profilo.txt") };
			buttonEsporta = new Button { Text = diz.TrMsg("Esporta"), Bounds = new Rectangle(350, 284, 78, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
			buttonImporta = new Button { Text = diz.TrMsg("Importa"), Bounds = new Rectangle(434, 284, 78, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
			buttonOk = new Button { Text = "OK", Bounds = new Rectangle(350, 322, 78, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
			buttonAnnulla = new Button { Text = diz.TrMsg("Annulla"), Bounds = new Rectangle(434, 322, 78, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel };
			buttonEsporta.Click += (s, e) => Esegui(() => Esporta(textBoxFile.Text));
			buttonImporta.Click += (s, e) => Esegui(() => Importa(textBoxFile.Text));
			// DialogResult is set only when Salva finishes. A value that does not parse keeps the
			// dialog open, and the table is unchanged because Salva parses every row before
			// touching it.
			buttonOk.Click += (s, e) => { if (Esegui(Salva)) DialogResult = DialogResult.OK; };
			Controls.AddRange(new Control[] { gridTabella, textBoxFile, buttonEsporta, buttonImporta, buttonOk, buttonAnnulla });
			CancelButton = buttonAnnulla;
			Load += (s, e) => Carica();
		}

		/// <summary>
		/// Runs the action and reports only IO, format, access and argument errors (an empty path,
		/// for example) as a message titled with the form's caption. It returns false for these;
		/// any other exception propagates to the caller.
		/// </summary>
		bool Esegui(Action a)
		{
			try { a(); return true; }
			catch (Exception ex) when (ex is IOException || ex is FormatException || ex is UnauthorizedAccessException || ex is ArgumentException)
			{
				MessageBox.Show(ex.Message, Text);
				return false;
			}
		}

		/// <summary>The text of one field of a record, numbers in the invariant culture.</summary>
		string Valore(IDatiComplex rec, DatoMgd c)
		{
			DatoMgd d = new DatoMgd(c.intero);
			// A getDato result of 0 counts as no value, so the cell is left empty.
			if (rec.getDato(c.intero, d) == 0) return "";
			// Reals use the round-trip format in the invariant culture, so 12.5 is "12.5" whatever
			// the user's locale. This keeps exported files independent of the culture.
			return c.tipo == 3 ? d.reale.ToString("R", CultureInfo.InvariantCulture) : d.stringa;
		}

		/// <summary>Fills the grid from the table's records.</summary>
		public void Carica()
		{
			gridTabella.Rows.Clear();
			foreach (IDatiComplex rec in _profTable)
				gridTabella.Rows.Add(codici.Cast<DatoMgd>().Select(c => (object)Valore(rec, c)).ToArray());
		}

		IEnumerable<string[]> Righe()
		{
			// Skips the grid's empty new-row line, which exists because AllowUserToAddRows is
			// true. An empty cell gives "".
			foreach (DataGridViewRow r in gridTabella.Rows)
				if (!r.IsNewRow)
					yield return r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value, CultureInfo.InvariantCulture) ?? "").ToArray();
		}

		/// <summary>Writes the grid's rows under a header of the field names.</summary>
		public void Esporta(string file)
		{
			// An existing file is overwritten.
			using (StreamWriter w = new StreamWriter(file))
			{
				w.WriteLine(string.Join("\t", codici.Cast<DatoMgd>().Select(c => c.stringa)));
				foreach (string[] r in Righe()) w.WriteLine(string.Join("\t", r));
			}
		}

		/// <summary>Replaces the grid's rows with those of the file (its header line is skipped).</summary>
		public void Importa(string file)
		{
			// The whole file is read before the grid is cleared, so a read error leaves the
			// current rows untouched.
			string[] righe = File.ReadAllLines(file);
			gridTabella.Rows.Clear();
			// The first line is dropped without checking that it is a header, and blank lines are
			// ignored.
			foreach (string riga in righe.Skip(1).Where(l => l.Trim() != ""))
			{
				string[] v = riga.Split('\t');
				object[] celle = new object[codici.Count];
				// Values are matched to columns by position. With three fields, the line "1\t2"
				// gives "1", "2", "". Values beyond the field count are dropped.
				for (int i = 0; i < celle.Length; i++) celle[i] = i < v.Length ? v[i] : "";
				gridTabella.Rows.Add(celle);
			}
		}

		/// <summary>The grid's rows become the table's records, in order.</summary>
		public void Salva()
		{
			List<string[]> righe = Righe().ToList();
			var record = new List<IDatiComplex>();
			foreach (string[] r in righe)
			{
				VerticeRecord rec = new VerticeRecord();
				for (int i = 0; i < codici.Count; i++)
				{
					DatoMgd c = (DatoMgd)codici[i];
					DatoMgd d = new DatoMgd(c.intero);
					if (c.tipo == 3)
					{
						double x;
						// The invariant culture is tried first. Under an Italian culture, "12,5"
						// fails there and then parses as 12.5, but "1.234" is taken as 1.234, not
						// 1234. An empty cell fails both attempts.
						if (!double.TryParse(r[i], NumberStyles.Float, CultureInfo.InvariantCulture, out x) &&
							!double.TryParse(r[i], NumberStyles.Float, CultureInfo.CurrentCulture, out x))
							throw new FormatException(diz.TrMsg("Valore non valido: ") + r[i]);
						d.reale = x;
					}
					else
						d.stringa = r[i];
					rec.setDato(d);
				}
				record.Add(rec);
			}
			// Iterates over a snapshot, so the loop does not enumerate the collection it removes
			// from. Nothing is removed until every row has parsed.
			foreach (VerticeRecord v in _profTable.Vertici.ToList()) _profTable.Remove(v);
			// The new records go in grid order, from top to bottom.
			foreach (VerticeRecord v in record) _profTable.Vertici.Add(v);
		}
	}
}
