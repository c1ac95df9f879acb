/*
 * Static tracing helper: Trace writes a minutes:seconds.milliseconds timestamp and then each
 * argument, space-separated, on one console line.
 */
using System;

namespace TextButton
{
	/// <summary>
	/// Summary description for Helper.
	/// </summary>
	public class Helper
	{
		private Helper()
		{
		}

		public static void Trace(params Object[] list)
		{
			Console.Write("{0} ", DateTime.Now.ToString("mm:ss.fff"));
			for(int i=0; i<list.Length; i++)
				Console.Write("{0} ", list[i]);
			Console.WriteLine();
		} 
	}
}
