using System.Windows.Forms;
using Quatania.CDEngineeringMix.Norma;
using Quatania.PaletteNormativaTracciato;

namespace Quatania.Normative
{
	/// <summary>
	/// The norm dialog for a profile without an alignment: edits a copy of the norm, which
	/// replaces the caller's on OK.
	/// </summary>
	public static class ImpostaNormative
	{
		public static DialogResult ImpostaNormativaFactory(ref INormaMgd norma)
		{
			if (norma == null || !norma.isValido()) return DialogResult.Abort;
			INormaMgd copia = (INormaMgd)norma.getCopia();
			NormativaCtrl ctrl = new NormativaCtrl { ChangeNormaAllowed = 1 };
			NormativaTracciatoForm form = new NormativaTracciatoForm { Text = "Imposta Normativa" };
			form.panel1.Controls.Add(ctrl);
			ctrl.aggiorna(copia);
			DialogResult dr = form.ShowDialog();
			if (dr == DialogResult.OK)
				norma = copia;
			else
				copia.liberaPtr();
			return dr;
		}
	}
}
