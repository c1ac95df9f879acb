/*
 * Casts _cdObj to ICSezioneTipoAmbiente and adds an enum-typed getCodici. It converts the
 * requester to int and forwards to the int overload, passing the list and the out parameters
 * through unchanged.
 */
using System.Collections;
using Quatania.CDFoundationMix;
using Quatania.CDEngineeringMix.Sezione;
using Quatania.GenericDatoMgd;

namespace Quatania.CDEngineeringMix.Sezione
{
	partial class SezioneTipoAmbiente:CDObjectMgd, ISezioneTipoAmbiente
	{
		public unsafe ICSezioneTipoAmbiente * getPtr() {return (ICSezioneTipoAmbiente *) _cdObj;}

		public virtual int getCodici(ArrayList arrayCodiciMgd,out IParametri parametriMgd,ISezioneTipoAmbiente.GetCodici richiedente)
		{
			return getCodici(arrayCodiciMgd,out parametriMgd, (int) richiedente);
		}

		public override ICDFactory getCDObjectFactory() {return new CDEngineeringFactory();}
	}
}
