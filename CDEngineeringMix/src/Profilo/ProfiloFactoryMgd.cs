/*
 * getFactory returns a ProfiloFactoryMgd only for COSTANTI.PROFILO and null otherwise. That
 * factory passes type to CPROFILOMgd.
 */
namespace Quatania.CDEngineeringMix.Profilo
{
	public abstract class IProfiloFactoryMgd 
	{
		public abstract object getProfilo(int type);

		public static IProfiloFactoryMgd getFactory(int  type  )
		{
			if(type == (int)COSTANTI.PROFILO)
				return new ProfiloFactoryMgd();
			return null;
		}
	}

	class ProfiloFactoryMgd:IProfiloFactoryMgd
	{
		public override object getProfilo(int type) {return new CPROFILOMgd(type);}
	}
}
