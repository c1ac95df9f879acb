/*
 * Casts the shared _cdObj pointer to IC3DSezAut; each factory request returns a new
 * CDEngineeringFactory.
 */
using Quatania.CDFoundationMix;

namespace Quatania.CDEngineeringMix.SezAut3D
{
	partial class SezAut3DMgd:CDObjectMgd,ISezAut3DMgd
	{
		public unsafe IC3DSezAut * getPtr() {return (IC3DSezAut *) _cdObj;}
		public override ICDFactory getCDObjectFactory() {return new CDEngineeringFactory();}
	}
}
