using System.Diagnostics;

namespace melmero {
	/// <summary>
	/// Only checks for a running process named "googleearth"; it does not open any connection to
	/// the viewer.
	/// </summary>
	internal class GEinfo {
		/// <summary>
		/// Ritorna true se è possibile comunicare con google earth
		/// </summary>
		public bool GErunningOK {
			get {
				return geRunning();
			}
		}

		/// <summary>
		/// Inizializza classe
		/// </summary>
		public GEinfo() {}

		/// <summary>
		/// Ritorna true se GE è in esecuzione
		/// </summary>
		public bool geRunning() {
			bool ret = false;
			foreach (Process p in Process.GetProcesses()) {
				// Exact, case-sensitive match on the process name without extension.
				if (p.ProcessName == "googleearth") {
					ret = true;
					break;
				}
			}
			return ret;
		}
	}
}
