using System;
using Quatania.CADInterfaceMgd;
using Quatania.CDFoundationMix;
using Quatania.GenericDatoMgd;
using Quatania.CDEngineeringMix.GestOggetto;
using Quatania.CDEngineeringMix.Profilo;
using Quatania.CDEngineeringMix.Norma;
using Quatania.CDEngineeringMix.Tracciato;

namespace Quatania.CDEngineeringMix
{
	public partial class CDEngineeringFactory
	{
		static CDEngineeringFactory() { ICDFactory.registraWrapper(Avvolgi); }

		/// <summary>The wrapper of a native engineering object, by what the object is.</summary>
		static unsafe ICDObjectMgd Avvolgi(IntPtr p)
		{
			object o = NativeCore.NativeTable.Get(p.ToPointer());
			if (o is NativeCore.Profilo) return new CPROFILOMgd((ICPROFILO*)p);
			if (o is NativeCore.Cartiglio) return new GestioneOggettoMgd((ICGestioneOggetto*)p);
			if (o is NativeCore.Norma) return new NormaMgd((NORME_NAMESPACE.CNorma*)p);
			if (o is NativeCore.Tracciato) return new TracciatoMgd((ICTRACCIATO*)p);
			return null;
		}
	}

	public abstract partial class CDSelector
	{
		/// <summary>
		/// Asks the user to pick an entity and loads it as an object of the given type (a profile,
		/// a frame, an alignment); cdObjMgd is null when the pick is empty or does not load.
		/// </summary>
		public static IEntityIDMgd SelICDObject(int ICDObjectType, string message, IPoint3DMgd pntMgd, out ICDObjectMgd cdObjMgd, IGestioneOggettoMgd objCartiglioMgd)
		{
			cdObjMgd = null;
			IEntityIDMgd id = NativeCore.Disegno.Seleziona(message, pntMgd);
			if (id == null) return null;
			if (ICDObjectType == (int)ICDObjectMgd.CdIstanceTypes.GESTIONE_OGGETTO)
			{
				GestioneOggettoMgd g = new GestioneOggettoMgd();
				if (g.caricaDaId(id) > 0 && g.isValido()) cdObjMgd = g;
			}
			else if (ICDObjectType >= (int)ICDObjectMgd.CdIstanceTypes.PROFILO && ICDObjectType <= (int)ICDObjectMgd.CdIstanceTypes.PROFILO_FERROVIARIO)
			{
				IProfilo p = (IProfilo)IProfiloFactoryMgd.getFactory((int)COSTANTI.PROFILO).getProfilo(ICDObjectType);
				if (objCartiglioMgd != null) p.setCartiglio(objCartiglioMgd);
				if (p.caricaDaId(id) > 0) cdObjMgd = p;
			}
			else if (ICDObjectType == (int)ICDObjectMgd.CdIstanceTypes.TRACCIATO)
			{
				unsafe { TracciatoMgd t = new TracciatoMgd(ICTRACCIATO.caricaDaId(id)); if (t.isValido()) cdObjMgd = t; }
			}
			return id;
		}
	}
}
