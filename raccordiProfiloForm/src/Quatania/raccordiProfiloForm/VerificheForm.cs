using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;

namespace Quatania.raccordiProfiloForm
{
	/// <summary>
	/// The checks of one grade or curve: the rows of the checks view whose N is the given number.
	/// </summary>
	public class VerificheForm : Form
	{
		public DataGrid dataGridVerifiche;
		private Button buttonChiudi;
		private DataView vista;
		private string filtroPrec;
		private IDizionarioMgd diz = IDizionarioFactoryMgd.getFactory().getDizionario("raccordiProfiloForm.dll");

		public VerificheForm(DataView verifiche, int n)
		{
			vista = verifiche;
			filtroPrec = verifiche.RowFilter;
			verifiche.RowFilter = "N = " + n;

			Text = diz.TrMsg("Verifiche") + " " + n;
			ClientSize = new Size(520, 220);
			StartPosition = FormStartPosition.CenterParent;
			dataGridVerifiche = new DataGrid { Dock = DockStyle.Fill, ReadOnly = true, CaptionVisible = false, DataSource = verifiche };
			DataGridTableStyle ts = new DataGridTableStyle { MappingName = verifiche.Table.TableName, RowHeadersVisible = false };
			foreach (string c in new[] { "Descrizione", "Verifica" })
				if (verifiche.Table.Columns.Contains(c))
					ts.GridColumnStyles.Add(new DataGridTextBoxColumn { MappingName = c, HeaderText = diz.TrMsg(c), Width = 200 });
			// The mark of the outcome, as the editor's grids show it.
			TextImage.DataGridSimpleTextImageColumn esito = new TextImage.DataGridSimpleTextImageColumn("grey.bmp", "Quatania.raccordiProfiloForm") { MappingName = "Esito", HeaderText = diz.TrMsg("Esito"), Width = 33 };
			foreach (string b in new[] { "red.bmp", "green.bmp", "yellow.bmp" }) esito.AddBitmap(b);
			ts.GridColumnStyles.Add(esito);
			dataGridVerifiche.TableStyles.Add(ts);
			buttonChiudi = new Button { Text = diz.TrMsg("Chiudi"), Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
			Controls.Add(dataGridVerifiche);
			Controls.Add(buttonChiudi);
			AcceptButton = buttonChiudi;
			CancelButton = buttonChiudi;
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// The view is the editor's own: its filter is put back.
			vista.RowFilter = filtroPrec;
			base.OnFormClosed(e);
		}
	}
}
