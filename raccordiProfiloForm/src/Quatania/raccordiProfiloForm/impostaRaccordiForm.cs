/*
 * Collects settings for all curves in a modal dialog whose public fields carry the values in and
 * out. On Load the fields are copied into the controls. On OK the speed is checked, the controls
 * are copied back into the fields, and the dialog closes with OK. Cancel, or a rejected speed,
 * leaves the fields as they were given. The curve type comes back as one of only two constants, so
 * a road-circular type that comes in is returned as plain circular.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;
using Quatania.CDEngineeringMix.Profilo;

namespace Quatania.raccordiProfiloForm
{
	/// <summary>
	/// Settings given to every curve at once: the curve type (3111 circular, 3112 parabolic), the
	/// design speed (from the speed diagram or constant) and the overtaking / lane-change check.
	/// The caller fills the fields before ShowDialog and reads them after OK.
	/// </summary>
	public class impostaRaccordiForm : Form
	{
		/// <summary>
		/// Parabolic unless the caller sets another type.
		/// </summary>
		public int tipoRaccordo = (int)COSTANTI.RACCORDO_PARABOLICO;
		public bool vpDiag;
		public double vpCost;
		/// <summary>
		/// Shown as the label's text only; it is never read back.
		/// </summary>
		public string intervalloVelocita = "";
		public bool sorpasso;
		public bool cambiamentoCorsia;

		public RadioButton radioCircolare, radioParabolico, radioDiagramma, radioCostante;
		public TextBox textBoxVelocita;
		public CheckBox checkBoxSorpasso, checkBoxCambioCorsia;
		public Label labelIntervallo;
		public Button buttonOk, buttonAnnulla;
		private IDizionarioMgd diz = IDizionarioFactoryMgd.getFactory().getDizionario("raccordiProfiloForm.dll");

		public impostaRaccordiForm()
		{
			Text = diz.TrMsg("Imposta Raccordi");
			ClientSize = new Size(320, 250);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			GroupBox tipo = new GroupBox { Text = diz.TrMsg("Tipo Raccordo"), Bounds = new Rectangle(8, 8, 304, 48) };
			radioCircolare = new RadioButton { Text = diz.TrMsg("Circolare"), Bounds = new Rectangle(8, 18, 130, 22) };
			radioParabolico = new RadioButton { Text = diz.TrMsg("Parabolico"), Bounds = new Rectangle(150, 18, 130, 22) };
			tipo.Controls.AddRange(new Control[] { radioCircolare, radioParabolico });
			GroupBox vel = new GroupBox { Text = diz.TrMsg("Velocità di progetto"), Bounds = new Rectangle(8, 60, 304, 100) };
			radioDiagramma = new RadioButton { Text = diz.TrMsg("Da diagramma"), Bounds = new Rectangle(8, 18, 130, 22) };
			radioCostante = new RadioButton { Text = diz.TrMsg("Costante"), Bounds = new Rectangle(8, 44, 90, 22) };
			textBoxVelocita = new TextBox { Bounds = new Rectangle(100, 44, 80, 22) };
			labelIntervallo = new Label { Bounds = new Rectangle(8, 72, 290, 22) };
			vel.Controls.AddRange(new Control[] { radioDiagramma, radioCostante, textBoxVelocita, labelIntervallo });
			checkBoxSorpasso = new CheckBox { Text = diz.TrMsg("Verifica di sorpasso"), Bounds = new Rectangle(16, 166, 200, 22) };
			checkBoxCambioCorsia = new CheckBox { Text = diz.TrMsg("Verifica cambiamento corsia"), Bounds = new Rectangle(16, 190, 220, 22) };
			buttonOk = new Button { Text = "OK", Bounds = new Rectangle(150, 218, 75, 26) };
			buttonAnnulla = new Button { Text = diz.TrMsg("Annulla"), Bounds = new Rectangle(235, 218, 75, 26), DialogResult = DialogResult.Cancel };
			buttonOk.Click += buttonOk_Click;
			Controls.AddRange(new Control[] { tipo, vel, checkBoxSorpasso, checkBoxCambioCorsia, buttonOk, buttonAnnulla });
			AcceptButton = buttonOk;
			CancelButton = buttonAnnulla;
			// The controls are set on Load, so fields assigned after construction but before
			// ShowDialog still show up.
			Load += (s, e) =>
			{
				// Both circular kinds select Circolare; any other value, including unknown ones,
				// selects Parabolico.
				radioCircolare.Checked = tipoRaccordo == (int)COSTANTI.RACCORDO_CIRCOLARE || tipoRaccordo == (int)COSTANTI.RACCORDO_CIRCOLARE_STRADALE;
				radioParabolico.Checked = !radioCircolare.Checked;
				radioDiagramma.Checked = vpDiag;
				radioCostante.Checked = !vpDiag;
				// Shown in the current culture and parsed back in the same culture in
				// buttonOk_Click, so 80.5 round-trips as "80,5" under an Italian culture.
				textBoxVelocita.Text = vpCost.ToString(CultureInfo.CurrentCulture);
				labelIntervallo.Text = intervalloVelocita;
				checkBoxSorpasso.Checked = sorpasso;
				checkBoxCambioCorsia.Checked = cambiamentoCorsia;
			};
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
			double v;
			// The speed is checked even when Da diagramma is chosen. Text that is not a number, or
			// a negative value such as "-10", shows the message and keeps the dialog open with no
			// field changed; 0 is accepted.
			if (!double.TryParse(textBoxVelocita.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out v) || v < 0)
			{
				MessageBox.Show(diz.TrMsg("Velocità non valida"));
				return;
			}
			// Only these two constants are written back.
			tipoRaccordo = radioCircolare.Checked ? (int)COSTANTI.RACCORDO_CIRCOLARE : (int)COSTANTI.RACCORDO_PARABOLICO;
			vpDiag = radioDiagramma.Checked;
			vpCost = v;
			sorpasso = checkBoxSorpasso.Checked;
			cambiamentoCorsia = checkBoxCambioCorsia.Checked;
			// Setting DialogResult closes the modal dialog, since the OK button has no
			// DialogResult of its own.
			DialogResult = DialogResult.OK;
		}
	}
}
