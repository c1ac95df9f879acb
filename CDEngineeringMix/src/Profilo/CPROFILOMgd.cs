/*
 * Returns a new CDEngineeringFactory for each request on CPROFILOMgd wrappers.
 */
using Quatania.CDFoundationMix;

namespace Quatania.CDEngineeringMix.Profilo
{
	partial class CPROFILOMgd:CDObjectMgd, IProfilo
	{
		public override ICDFactory getCDObjectFactory() {return new CDEngineeringFactory();}
	}
}
