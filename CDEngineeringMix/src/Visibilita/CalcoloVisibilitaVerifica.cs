/*
 * Casts the shared _cdObj pointer to ICCalcoloVisibilitaVerifica and names a new
 * CDEngineeringFactory as this wrapper's factory.
 */
using Quatania.CDGeometryMix;
using Quatania.CDFoundationMix;

namespace Quatania.CDEngineeringMix.Visibilita
{
	class CalcoloVisibilitaVerifica:CDObjectMgd,ICalcoloVisibilitaVerifica
	{
		public unsafe ICCalcoloVisibilitaVerifica * getPtr() {return (ICCalcoloVisibilitaVerifica *) _cdObj;}
		public override ICDFactory getCDObjectFactory() {return new CDEngineeringFactory();}
	}


}
