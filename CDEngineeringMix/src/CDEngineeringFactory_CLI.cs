/*
 * Wraps native objects made by Module1.creaOggetto in managed ICDObjectMgd wrappers, and unwraps
 * those wrappers back to native ICDObject pointers. AllocaICDObject forwards to the static int
 * overload, which passes a null manager. The other overload first unwraps a non-null manager
 * wrapper to its native ICGestioneOggetto pointer.
 */
using Quatania.CDFoundationMix;
using Quatania.CDEngineeringMix.Sezione;
using Quatania.CDEngineeringMix.Norma;

namespace Quatania.CDEngineeringMix
{
	public partial class CDEngineeringFactory:ICDFactory
	{
		public CDEngineeringFactory():base(){}
		

		public override ICDObjectMgd AllocaICDObject(int type)
		{
			return allocaICDObject(type);
		}
		
		public unsafe static ICDObject * getICDObjectUnwrapped(ICDObjectMgd cdObjMgd)
		{
			if(cdObjMgd==null) return null;
			// The cast to CDObjectMgd throws InvalidCastException for any non-null argument of
			// another type, so only CDObjectMgd wrappers can be unwrapped.
			return (ICDObject *)((CDObjectMgd)cdObjMgd).getPtr();
		}

		
		/// <summary>
		/// A null manager wrapper is allowed and is passed to Module1.creaOggetto as a null native pointer.
		/// </summary>
		public unsafe static ICDObjectMgd allocaICDObject(ICDObjectMgd.CdIstanceTypes type, Quatania.CDEngineeringMix.GestOggetto.IGestioneOggettoMgd objCartiglioMgd) 
		{
			ICGestioneOggetto * objCartiglio=null;
			if(objCartiglioMgd!=null)
				objCartiglio = ((Quatania.CDEngineeringMix.GestOggetto.GestioneOggettoMgd) objCartiglioMgd).getPtr();
			return getICDObjectWrapper( Module1.creaOggetto( (ICDOBJECT.cdistancetypes) type,objCartiglio )) ;
		}
		
		public unsafe static ICDObjectMgd allocaICDObject(int type) 
		{
			return getICDObjectWrapper( Module1.creaOggetto( (ICDOBJECT.cdistancetypes) type,null )) ;
		}
	}
}
