/*
 * Casts the shared _cdObj pointer to ICGestioneOggetto and returns a new CDEngineeringFactory on
 * each call.
 */
using Quatania.CDFoundationMix;


namespace Quatania.CDEngineeringMix.GestOggetto
{
	partial class GestioneOggettoMgd:CDObjectMgd,Quatania.CDEngineeringMix.GestOggetto.IGestioneOggettoMgd
	{
		
		public virtual unsafe ICGestioneOggetto * getPtr() {return (ICGestioneOggetto *) _cdObj;}
		public override ICDFactory getCDObjectFactory() {return new CDEngineeringFactory();}
	}
}
