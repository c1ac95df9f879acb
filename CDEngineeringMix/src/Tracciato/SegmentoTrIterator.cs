/*
 * Wraps a native ICSegmentoTr pointer. Dispose() runs Dispose(true), which calls ReleaseSegment,
 * and then suppresses finalization, so there is no release from a finalizer.
 */
using System;

namespace Quatania.CDEngineeringMix.Tracciato
{
	partial class SegmentoTrIterator:ISegmentoTrIterator,IDisposable
	{

		unsafe ICSegmentoTr * seg;
		public unsafe SegmentoTrIterator(ICSegmentoTr * segTr) 
		{
			 seg=segTr;
			 
		}
		public unsafe ICSegmentoTr * getPtr()
		{
			return seg;
		}

		protected virtual void Dispose(bool disposing)
		{
			if(disposing)
				ReleaseSegment();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
