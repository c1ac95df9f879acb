/*
 * Casts the shared _cdObj pointer to ICCalcoloVelocita and gives a new CDEngineeringFactory on
 * every factory request.
 */
using Quatania.CDGeometryMix;
using Quatania.CDFoundationMix;

namespace Quatania.CDEngineeringMix.Tracciato
{
	class CalcoloVelocita:CDObjectMgd,ICalcoloVelocita
	{
		public unsafe ICCalcoloVelocita * getPtr() {return (ICCalcoloVelocita *) _cdObj;}
		public override ICDFactory getCDObjectFactory() {return new CDEngineeringFactory();}
	}
}
