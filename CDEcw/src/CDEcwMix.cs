using System;
using System.Drawing;

namespace Quatania.CDEcw
{
	/// <summary>
	/// The CDECwViewChanged_EventArgs event carries the bitmap and related information.
	/// </summary>
	public class CDEcwViewChanged_EventArgs : EventArgs, IDisposable
	{
		private Bitmap bitmapRead;
		private int nActualViewSizeX;
		private int nActualViewSizeY;
		private int nViewSizeX;
		private int nViewSizeY;
		/// <summary>
		/// Nothing checks that From is at most To, or that the range fits within ViewSize or
		/// ActualViewSize. Each setter takes any int.
		/// </summary>
		private int nFromX;
		private int nFromY;
		private int nToX;
		private int nToY;
		private double nViewWorldOriginX;
		private double nViewWorldOriginY;
		/// <summary>
		/// The corner fields are not set in the constructor and keep the language default of 0.0.
		/// Until they are assigned, they read the same as the zeroed origin.
		/// </summary>
		private double nWorldBottomLeftX;
		private double nWorldBottomLeftY;
		private double nWorldBottomRightX;
		private double nWorldBottomRightY;
		private string datum;
		private string projection;

        /// <summary>
        /// Constructor for CDEcwViewChanged_EventArgs.
        /// </summary>
		public CDEcwViewChanged_EventArgs()
		{
			// The bitmap starts null, so a holder must check BitmapRead before drawing from it.
			bitmapRead  = null;
			nViewSizeX  = 0;
			nViewSizeY  = 0;
			nActualViewSizeX = 0;
			nActualViewSizeY = 0;
			nFromX      = 0;
			nFromY      = 0;
			nToX        = 0;
			nToY        = 0;
			nViewWorldOriginX = 0;
			nViewWorldOriginY = 0;
			// Datum and Projection start empty rather than null, so reading them before assignment
			// gives a string. Their setters still accept null.
			datum      = "";
            projection = "";
		}

        /// <summary>
        /// The decoded bitmap.
        /// </summary>
		public Bitmap BitmapRead
		{
			get { return bitmapRead; }
			set { bitmapRead = value; }
		}
    
        /// <summary>
        /// The width of the current view.
        /// </summary>
		public int ViewSizeX
		{
			get { return nViewSizeX; }
			set { nViewSizeX = value; }
		}

        /// <summary>
        /// The height of the current view.
        /// </summary>
		public int ViewSizeY
		{
			get { return nViewSizeY; }
			set { nViewSizeY = value; }
		}

        /// <summary>
        /// The true width of the data set after decompression.
        /// </summary>
		public int ActualViewSizeX
		{
			get { return nActualViewSizeX; }
			set { nActualViewSizeX = value; }
		}

        /// <summary>
        /// The true height of the data set after decompression.
        /// </summary>
		public int ActualViewSizeY
		{
			get { return nActualViewSizeY; }
			set { nActualViewSizeY = value; }
		}

        /// <summary>
        /// The starting X coordinate of the current view based on pixels.
        /// </summary>
		public int FromX
		{
			get { return nFromX; }
			set { nFromX = value; }
		}
		
        /// <summary>
        /// The starting Y coordinate of the current view based on pixels.
        /// </summary>
		public int FromY
		{
			get { return nFromY; }
			set { nFromY = value; }
		}

        /// <summary>
        /// The ending X coordinate of the current view based on pixels.
        /// </summary>
		public int ToX
		{
			get { return nToX; }
			set { nToX = value; }
		}

        /// <summary>
        /// The ending Y coordinate of the current view based on pixels.
        /// </summary>
		public int ToY
		{
			get { return nToY; }
			set { nToY = value; }
		}

        /// <summary>
        /// The X world origin of the current view.
        /// </summary>
		public double WorldOriginX
		{
			get { return nViewWorldOriginX; }
			set { nViewWorldOriginX = value; }
		}

        /// <summary>
        /// The Y world origin of the current view.
        /// </summary>
		public double WorldOriginY
		{
			get { return nViewWorldOriginY; }
			set { nViewWorldOriginY = value; }
		}
 
		/// <summary>
        /// The bottom left X world coordinate of the data set.
        /// </summary>
		public double WorldBottomLeftX
		{
			get { return nWorldBottomLeftX; }
			set { nWorldBottomLeftX = value; }
		}

        /// <summary>
        /// The bottom left Y world coordinate of the data set.
        /// </summary>
		public double WorldBottomLeftY
		{
			get { return nWorldBottomLeftY; }
			set { nWorldBottomLeftY = value; }
		}

        /// <summary>
        /// The right bottom X world coordinate of the data set.
        /// </summary>
		public double WorldBottomRightX
		{
			get { return nWorldBottomRightX; }
			set { nWorldBottomRightX = value; }
		}

        /// <summary>
        /// The right bottom Y world coordinate of the data set.
        /// </summary>
		public double WorldBottomRightY
		{
			get { return nWorldBottomRightY; }
			set { nWorldBottomRightY = value; }
		}
  
        /// <summary>
        /// The datum describing the ecw file.
        /// </summary>
		public string Datum
		{
			get { return datum; }
			set { datum = value; }
		}
  
		/// <summary>
        /// The map projection describing the ecw file.
        /// </summary>
		public string Projection
		{
			get { return projection; }
			set { projection = value; }
		}

        /// <summary>
        /// Releases the resources held by this instance.
        /// </summary>
        /// <param name="disposing"> True when called from Dispose. </param>
		protected virtual void Dispose(bool disposing)
		{
		}

        /// <summary>
        /// Releases the resources held by this instance.
        /// </summary>
		public void Dispose()
		{
			// Dispose(true) reaches the virtual overload, where a derived class can release what
			// it holds. The overloads here release nothing, so the bitmap in BitmapRead stays
			// alive and whoever holds it must dispose it.
			Dispose(true);
			// None of these classes declares a finalizer. Suppressing it keeps a derived class
			// that adds one from running a second cleanup pass on the finalizer thread.
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// The CDEcwStepCompleted_EventArgs event carries all the information related to the number of steps
	/// completed when decompressing.
	/// </summary>
	public class CDEcwStepCompleted_EventArgs : EventArgs, IDisposable
	{
		/// <summary>
		/// The percentage is stored apart from CurrentValue and TotalValue, and no setter derives
		/// one from the other. A holder must keep them consistent: 50 of 200 should be set as 25
		/// percent.
		/// </summary>
		private int currentPercentCompleted;
		private int currentValue;
		private int totalValue;
		private int status;

        /// <summary>
        /// Constructor for CDEcwStepCompleted_EventArgs class.
        /// </summary>
		public CDEcwStepCompleted_EventArgs()
		{
			currentPercentCompleted = 0;
			currentValue = 0;
			totalValue   = 0;
			// This is the starting status until setStatus is called. Only setStatus can change it,
			// because Status has no setter.
			status       = 2002; 
		}

        /// <summary>
        /// Sets the current status of the step completed.
        /// </summary>
        /// <param name="status"> The current status of the step completed. </param> 
		public void setStatus(int status)
		{
			this.status = status;
		}

        /// <summary>
        /// The percentage completed value.
        /// </summary>
		public int CurrentPercentCompleted
		{
			get { return currentPercentCompleted; }
			set { currentPercentCompleted = value; }

		}

        /// <summary>
        /// The current value of progress.
        /// </summary>
		public int CurrentValue
		{
			get { return currentValue; }
			set { currentValue = value; }
		}

        /// <summary>
        /// The total value to reach.
        /// </summary>
		public int TotalValue
		{
			get { return totalValue; }
			set { totalValue = value; }
		}

        /// <summary>
        /// The current status of the decompression operation.
        /// </summary>
		public int Status
		{
			get { return status; }
		}

        /// <summary>
        /// Releases the resources held by this instance.
        /// </summary>
        /// <param name="disposing"> True when called from Dispose. </param>
		protected virtual void Dispose(bool disposing)
		{
		}

        /// <summary>
        /// Releases the resources held by this instance.
        /// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// The CDEcwOperationFailed_EventArgs event carries the error code returned from decopressing.
	/// </summary>
	public class CDEcwOperationFailed_EventArgs : EventArgs, IDisposable
	{
		private int operationFailed;

        /// <summary>
        /// Constructor for CDEcwOperationFailed_EventArgs class.
        /// </summary>
		public CDEcwOperationFailed_EventArgs()
		{
			// The code stays 0 until a value is set. The setter accepts any int unchecked.
			operationFailed = 0;
		}

        /// <summary>
        /// The error code returned from an operation that failed. 
        /// </summary>
		public int OperationFailed
		{
			get { return operationFailed; }
			set { operationFailed = value; }
		}

        /// <summary>
        /// Releases the resources held by this instance.
        /// </summary>
        /// <param name="disposing"> True when called from Dispose. </param>
		protected virtual void Dispose(bool disposing)
		{
		}

        /// <summary>
        /// Releases the resources held by this instance.
        /// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
