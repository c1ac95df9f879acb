/*
 * Casts the shared _cdObj pointer to ICSezioni; each factory request returns a new
 * CDEngineeringFactory.
 */
using Quatania.CDFoundationMix;

namespace Quatania.CDEngineeringMix.Sezione
{
	class SezioniMgd:CDObjectMgd,ISezioniMgd
	{
		public unsafe ICSezioni * getPtr() {return (ICSezioni *) _cdObj;}
		
		public override ICDFactory getCDObjectFactory() {return new CDEngineeringFactory();}
	}
}
