/*
 * Casts the shared _cdObj pointer to ICSezioneTipoBlocco; each factory request returns a new
 * CDEngineeringFactory.
 */
using Quatania.CDFoundationMix;

namespace Quatania.CDEngineeringMix.Sezione
{
	class SezioneTipoBlocco:CDObjectMgd, ISezioneTipoBlocco
	{
		public unsafe ICSezioneTipoBlocco * getPtr() {return (ICSezioneTipoBlocco *) _cdObj;}
		public override ICDFactory getCDObjectFactory() {return new CDEngineeringFactory();}
	}
}
