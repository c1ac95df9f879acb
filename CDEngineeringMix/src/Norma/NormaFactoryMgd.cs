/*
 * getFactory ignores type and always returns a new NormaFactoryMgd. It wraps an existing CNorma
 * pointer, or builds a NormaMgd from type.
 */
namespace Quatania.CDEngineeringMix.Norma
{
	public abstract class INormaFactoryMgd 
	{
		public abstract object getNorma(int type);
		public static INormaFactoryMgd getFactory(int  type  )
		{  return new NormaFactoryMgd();}

	}
    class NormaFactoryMgd:INormaFactoryMgd
    {
		public virtual unsafe object getNorma(NORME_NAMESPACE.CNorma * pObj )
			 {return new NormaMgd(pObj);}
		
		public override object getNorma(int type) {return new NormaMgd(type);}
    }

}
