/*
 * Casts _cdObj to ICCalcoloVisibilita and raises RunNextStep, returning the handler's int result.
 */
using Quatania.GenericDatoMgd;
using Quatania.CDGeometryMix;
using Quatania.CDFoundationMix;

namespace Quatania.CDEngineeringMix.Visibilita
{
	class CalcoloVisibilita:CDObjectMgd,ICalcoloVisibilita
	{
		public virtual event RunNextStepEventHandler RunNextStep;
		
		public unsafe ICCalcoloVisibilita * getPtr() {return (ICCalcoloVisibilita *) _cdObj;}
		
		
		public int OnRunNextStep (RunNextStepEventArgs args)
		{
			// Copying the delegate first keeps the null check and the call consistent. With no
			// subscriber the result is 0, and with several subscribers only the last one's value
			// is returned.
			RunNextStepEventHandler handler = RunNextStep;
			if(handler!=null)
				return handler(this,args);
			return 0;
		}

		public override ICDFactory getCDObjectFactory() {return new CDEngineeringFactory();}
	}
	


}
