using System.Collections;
using Quatania.GenericDatoMgd;

namespace Quatania.CDEngineeringMix.Sezione
{
	partial class SezioneTipoAmbiente
	{
		public unsafe SezioneTipoAmbiente(ICSezioneTipoAmbiente* p) { _cdObj = p; }
		/// <summary>The codes of the data held, for the environment or its section.</summary>
		public unsafe int getCodici(ArrayList arrayCodiciMgd, out IParametri parametriMgd, int richiedente)
		{
			parametriMgd = null;
			foreach (var kv in getPtr()->O.Dati)
				if ((kv.Key >= 1000) == (richiedente == (int)ISezioneTipoAmbiente.GetCodici.SEZIONE))
					arrayCodiciMgd.Add(new DatoMgd(kv.Key));
			return arrayCodiciMgd.Count;
		}
	}
}
