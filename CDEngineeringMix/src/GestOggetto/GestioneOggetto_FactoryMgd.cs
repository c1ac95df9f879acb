/*
 * getFactory returns a GestioneOggettoFactoryMgd only for GESTIONE_OGGETTO and null for any other
 * type. That factory either wraps an existing native pointer or creates an empty
 * GestioneOggettoMgd. The int overload ignores its argument.
 */
using Quatania.CDFoundationMix;

namespace Quatania.CDEngineeringMix.GestOggetto
{
	public abstract class IGestioneOggettoFactoryMgd 
	{
		public abstract object getGestioneOggetto(int type);
		public static IGestioneOggettoFactoryMgd getFactory(int  type  )
		{
			if(type == (int)ICDObjectMgd.CdIstanceTypes.GESTIONE_OGGETTO)
				return new GestioneOggettoFactoryMgd();
			return null;
		}

	}
    class GestioneOggettoFactoryMgd:IGestioneOggettoFactoryMgd
    {
		public unsafe object getGestioneOggetto(ICGestioneOggetto * pObj )
			 {return new GestioneOggettoMgd(pObj);}
		
		public override object getGestioneOggetto(int type) {return new GestioneOggettoMgd();}
    }

}
