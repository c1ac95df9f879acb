/*
 * Casts the shared _cdObj pointer to ICSezione; each factory request returns a new
 * CDEngineeringFactory.
 */
using Quatania.CDFoundationMix;

namespace Quatania.CDEngineeringMix.Sezione
{
	class SezioneMgd:CDObjectMgd,ISezioneMgd
	{
		public unsafe ICSezione * getPtr() {return (ICSezione *) _cdObj;}
		
		public override ICDFactory getCDObjectFactory() {return new CDEngineeringFactory();}
	}
}
