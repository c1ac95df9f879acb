/*
 * Views the shared native pointer as ICTRACCIATO, either directly or as an IntPtr. It also adds
 * overloads that fill in default arguments and forward to fuller signatures.
 */
using System;
using Quatania.CDGeometryMix;
using Quatania.CDFoundationMix;

namespace Quatania.CDEngineeringMix.Tracciato
{
	partial class TracciatoMgd:CDObjectMgd,ITracciato
	{
		public unsafe TracciatoMgd():base() 
		{
		}
		
		public unsafe ICTRACCIATO * getPtr() {return (ICTRACCIATO *) _cdObj;}

		public virtual unsafe System.IntPtr getUnmanagedPtr()
		{
            return new System.IntPtr(getPtr());
		}

		public virtual int AssociaProfiliProgetto(IPolilinea profiloMgd)
		{
			// Forwards with a null second profile; the cast binds the call to the two-IPolilinea
			// overload.
			return AssociaProfiliProgetto(profiloMgd,(IPolilinea)null);
		}
		public virtual int aggiornaDisegnoAltro()
		{
			// The chain ends as aggiornaDisegnoAltro(-1L, 0, 6999); each shorter overload adds one
			// default.
			return aggiornaDisegnoAltro(-1L);
		}
		public virtual int aggiornaDisegnoAltro(Int64 enumCDUpdate)
		{
			return aggiornaDisegnoAltro(enumCDUpdate,0);
		}
		public virtual int aggiornaDisegnoAltro(Int64 enumCDUpdate,int enum_tipo_modifica)
		{
			return aggiornaDisegnoAltro(enumCDUpdate,enum_tipo_modifica,6999);
		}

		public override ICDFactory getCDObjectFactory() {return new CDEngineeringFactory();}
	}


}
