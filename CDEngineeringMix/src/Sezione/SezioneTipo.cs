/*
 * Casts the shared _cdObj pointer to ICSezioneTipo; each factory request returns a new
 * CDEngineeringFactory.
 */
using Quatania.CDFoundationMix;

namespace Quatania.CDEngineeringMix.Sezione
{
	class SezioneTipo:CDObjectMgd,ISezioneTipo
	{
		public unsafe ICSezioneTipo * getPtr() {return (ICSezioneTipo *) _cdObj;}
		public override ICDFactory getCDObjectFactory() {return new CDEngineeringFactory();}
	}
}
