using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;
using Quatania.GenericDatoMgd;
using Quatania.CDEngineeringMix.Norma;
using Quatania.CDEngineeringMix.Tracciato;

namespace Quatania.PaletteNormativaTracciato
{
	/// <summary>
	/// Shows a norm (its type among the norms of its kind and its main data) and lets the user
	/// change its type when ChangeNormaAllowed says so. The Allowed and ReadOnlyDato settings are
	/// bit masks of the host.
	/// </summary>
	public class NormativaCtrl : UserControl
	{
		public int ReadOnlyDato;
		public int AddPiattaformaAllowed;
		public int RemovePiattaformaAllowed;
		public int ChangeNormaAllowed;

		public ComboBox comboBoxNorma;
		public Label labelDati;
		protected INormaMgd norma;
		protected IDizionarioMgd diz = IDizionarioFactoryMgd.getFactory().getDizionario("raccordiProfiloForm.dll");

		public NormativaCtrl()
		{
			Size = new Size(360, 150);
			comboBoxNorma = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Bounds = new Rectangle(8, 8, 340, 22) };
			labelDati = new Label { Bounds = new Rectangle(8, 40, 340, 100) };
			comboBoxNorma.SelectedIndexChanged += comboBoxNorma_SelectedIndexChanged;
			Controls.Add(comboBoxNorma);
			Controls.Add(labelDati);
		}

		public INormaMgd Norma { get { return norma; } }

		/// <summary>Shows the given norm.</summary>
		public void aggiorna(INormaMgd n)
		{
			norma = n;
			comboBoxNorma.Items.Clear();
			if (n == null || !n.isValido()) { labelDati.Text = diz.TrMsg("Nessuna norma"); return; }
			int cod = n.getCodNorma();
			foreach (DatoMgd d in n.getLISTATIPI())
			{
				comboBoxNorma.Items.Add(new Voce { Codice = d.intero, Testo = d.stringa });
				if (d.intero == cod) comboBoxNorma.SelectedIndex = comboBoxNorma.Items.Count - 1;
			}
			comboBoxNorma.Enabled = ChangeNormaAllowed != 0;
			mostraDati();
		}

		void mostraDati()
		{
			labelDati.Text = norma.getDescrizioneDato(22302) + "\n" + norma.getDescrizioneDato(22301) + "\n"
				+ norma.getDescrizioneDato(22185) + "\n" + norma.getDescrizioneDato(1006);
		}

		void comboBoxNorma_SelectedIndexChanged(object sender, EventArgs e)
		{
			Voce v = comboBoxNorma.SelectedItem as Voce;
			if (v == null || norma == null || v.Codice == norma.getCodNorma()) return;
			norma.setTipo(v.Codice);
			mostraDati();
		}

		class Voce
		{
			public int Codice;
			public string Testo;
			public override string ToString() { return Testo; }
		}
	}

	/// <summary>The norm of an alignment, as its palette page shows it.</summary>
	public class PanelNormativa : NormativaCtrl
	{
		int tipoTracciato;

		public PanelNormativa(int tipoTracciato)
		{
			this.tipoTracciato = tipoTracciato;
			Name = diz.TrMsg(tipoTracciato == 0 ? "Normativa ferroviaria" : "Normativa stradale");
		}

		/// <summary>Shows (and edits) the norm of the given alignment.</summary>
		public void aggiorna(ITracciato tracciato)
		{
			aggiorna(tracciato != null && tracciato.isValido() ? tracciato.getNormativa(0) : null);
		}
	}

	/// <summary>The dialog that holds a norm page in panel1, with OK and Cancel.</summary>
	public class NormativaTracciatoForm : Form
	{
		public Panel panel1;
		public Button buttonOk, buttonAnnulla;

		public NormativaTracciatoForm()
		{
			ClientSize = new Size(380, 200);
			StartPosition = FormStartPosition.CenterParent;
			panel1 = new Panel { Bounds = new Rectangle(8, 8, 364, 152) };
			buttonOk = new Button { Text = "OK", Bounds = new Rectangle(212, 166, 75, 26), DialogResult = DialogResult.OK };
			buttonAnnulla = new Button { Text = "Annulla", Bounds = new Rectangle(297, 166, 75, 26), DialogResult = DialogResult.Cancel };
			Controls.AddRange(new Control[] { panel1, buttonOk, buttonAnnulla });
			AcceptButton = buttonOk;
			CancelButton = buttonAnnulla;
		}
	}
}
