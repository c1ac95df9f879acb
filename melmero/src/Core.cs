using Quatania.GenericDatoMgd;
using System;
using System.Runtime.InteropServices;

namespace melmero
{
    /// <summary>
    /// Import session management
    /// </summary>
    internal enum ImportType : int
    {
        /// <summary>
        /// The numeric values are fixed explicitly, so reordering the members does not change them.
        /// </summary>
        NONE = 0,
        POINTS = 1,
        IMAGE = 2,
        FEATURE = 3,
        CONTOURS = 4,
        CALCDEM = 5
    }

	/// <summary>
	/// Three 8-byte doubles in declaration order, X then Y then Z, marshalled as R8.
	/// </summary>
	public struct PtMgd
	{
		[MarshalAs(UnmanagedType.R8)] //Double value precision 8bytes
		public double val_X;
		[MarshalAs(UnmanagedType.R8)] //Double value precision 8bytes
		public double val_Y;
		[MarshalAs(UnmanagedType.R8)] //Double value precision 8bytes
		public double val_Z;
	}

    /// <summary>
    /// Supported languages. 
    /// </summary>
    enum Language : int
    {
        Italian = 1,
        English = 2
    }

    public enum REQUEST_TYPE
    {
        FILE,
        SERVICE_WFS,
        SERVICE_WCS,
        SERVICE_WMS,
        SHP,
        CALCDEM        
    }
}
