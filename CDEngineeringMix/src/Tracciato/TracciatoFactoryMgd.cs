/*
 * getFactory ignores type and always returns a new TracciatoFactoryMgd. That factory wraps native
 * ICTRACCIATO pointers, or creates an empty TracciatoMgd, whose int argument is unused.
 */
using System;

namespace Quatania.CDEngineeringMix.Tracciato
{
	
	public abstract class ITracciatoFactoryMgd 
	{
		public abstract object getTracciato(System.IntPtr UnManagedPointer);
		public abstract object getTracciato(int type);
		public static ITracciatoFactoryMgd getFactory(int  type  )
		{  return new TracciatoFactoryMgd();}
		public abstract ITracciato selezionaTracciato(String messaggioMgd, int seldia , int acceptC3DAlign);
	}
	
	partial class TracciatoFactoryMgd:ITracciatoFactoryMgd
	{
		public unsafe object getTracciato(ICTRACCIATO * pObj )
			 {return new TracciatoMgd(pObj);}
		
		/// <summary>
		/// Reinterprets the IntPtr as ICTRACCIATO without any check, so an address from
		/// TracciatoMgd.getUnmanagedPtr can be wrapped again.
		/// </summary>
		public override unsafe object getTracciato(System.IntPtr UnmanagedPointer) {return getTracciato((ICTRACCIATO*)UnmanagedPointer.ToPointer());}
		public override object getTracciato(int type) {return new TracciatoMgd();}
	}

}
