/*
 * Adds a four-argument SelICDObject that forwards to the five-argument version. It passes the out
 * object through and gives a null IGestioneOggettoMgd.
 */
using Quatania.CDFoundationMix;
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;
using Quatania.CDEngineeringMix.GestOggetto;

namespace Quatania.CDEngineeringMix
{
	public abstract partial class CDSelector
	{		
		public static IEntityIDMgd SelICDObject(int ICDObjectType,string message,IPoint3DMgd pntMgd,out ICDObjectMgd cdObjMgd)
		{
			return SelICDObject(ICDObjectType,message,pntMgd,out  cdObjMgd, (IGestioneOggettoMgd)null);
		}		
		
	}
}
