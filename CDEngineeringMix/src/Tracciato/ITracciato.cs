using System;
using Quatania.CDFoundationMix;
using Quatania.CDGeometryMix;
using Quatania.GenericDatoMgd;
using Quatania.GenericForms;
using Quatania.CDEngineeringMix.Norma;

namespace Quatania.CDEngineeringMix.Tracciato
{
	/// <summary>
	/// An alignment: its type (0 railway, otherwise road), its norm by progressive, its speed
	/// diagram, its data by code.
	/// </summary>
	public interface ITracciato : ICDObjectMgd
	{
		ITracciato getCopia();
		int getDato(DatoMgd dato);
		int getTipoTracciato();
		int hasDiagrammaVelocita();
		int calcolaVelDaProg(ref double vel, double prog);
		INormaMgd getNormativa(double prog);
		int aggiornaDisegno();
		IntPtr getUnmanagedPtr();
		int AssociaProfiliProgetto(IPolilinea profiloMgd);
		int AssociaProfiliProgetto(IPolilinea profiloMgd, IPolilinea profilo2Mgd);
		int aggiornaDisegnoAltro(Int64 enumCDUpdate, int enum_tipo_modifica, int enumCDCOMMAND_cmtype);
	}

	public interface ICalcoloVelocita : ICDObjectMgd { }

	public interface IDiagVelocitaIterator { }

	public interface IPiattaformaIterator
	{
		IPiattaformaIterator getCopia();
		IDatiRecord getDatiRecord();
	}

	public interface ISegmentoTrIterator
	{
		void ReleaseSegment();
	}
}

namespace Quatania.CDEngineeringMix.Sezione
{
	public interface ISezioneMgd : ICDObjectMgd { }
	public interface ISezioniMgd : ICDObjectMgd { }
	public interface ISezioneTipo : ICDObjectMgd { }
	public interface ISezioneTipoBlocco : ICDObjectMgd { }
	public interface ISezioneTipoAmbiente : ICDObjectMgd
	{
		/// <summary>Who asks for the codes: the codes of the environment or of its section.</summary>
		public enum GetCodici { AMBIENTE, SEZIONE }
		int getCodici(System.Collections.ArrayList arrayCodiciMgd, out IParametri parametriMgd, int richiedente);
		int getCodici(System.Collections.ArrayList arrayCodiciMgd, out IParametri parametriMgd, GetCodici richiedente);
	}
}

namespace Quatania.CDEngineeringMix.Visibilita
{
	/// <summary>Called at each step of a long computation; a non-zero return stops it.</summary>
	public delegate int RunNextStepEventHandler(object sender, RunNextStepEventArgs args);

	public interface ICalcoloVisibilita : ICDObjectMgd
	{
		event RunNextStepEventHandler RunNextStep;
	}
	public interface ICalcoloVisibilitaVerifica : ICDObjectMgd { }
}
