using System;
using System.Collections.Generic;
using System.IO;
using Quatania.GenericDatoMgd;

namespace Quatania.CDFoundationMix
{
	public partial interface ICDObjectMgd
	{
		/// <summary>
		/// Instance types of the engineering objects, by their IS_A codes.
		/// </summary>
		public enum CdIstanceTypes
		{
			GESTIONE_OGGETTO = 4,
			PROFILO = 3102,
			PROFILO_STRADALE = 3103,
			PROFILO_FERROVIARIO = 3105,
			NORMA = 999,
			TRACCIATO = 22000
		}
	}

	/// <summary>
	/// Base of every managed wrapper of a native object: _cdObj is the native pointer, which each
	/// wrapper reinterprets as its own native type.
	/// </summary>
	public abstract partial class CDObjectMgd : ICDObjectMgd
	{
		protected unsafe void* _cdObj;

		public CDObjectMgd() { }

		public unsafe IntPtr getPtr() { return new IntPtr(_cdObj); }

		public abstract ICDFactory getCDObjectFactory();

		/// <summary>
		/// A new wrapper over the same native object; wrappers whose objects are copied natively
		/// override it.
		/// </summary>
		public virtual unsafe ICDObjectMgd getCopia() { return ICDFactory.getICDObjectWrapper(_cdObj); }

		public virtual unsafe bool isValido() { return _cdObj != null; }
		public virtual int isA(int tipo) { return 0; }
		public virtual int getDato(int tipo_dato, DatoMgd datoMgd) { return 0; }
		public virtual unsafe void liberaPtr() { _cdObj = null; }
	}

	public abstract partial class ICDFactory : IDisposable
	{
		static readonly List<Func<IntPtr, ICDObjectMgd>> _wrappers = new List<Func<IntPtr, ICDObjectMgd>>();

		public abstract ICDObjectMgd AllocaICDObject(int type);

		public virtual void Dispose() { }

		/// <summary>
		/// Each assembly of wrappers registers how it wraps the native objects it knows; the
		/// first that answers wins.
		/// </summary>
		public static void registraWrapper(Func<IntPtr, ICDObjectMgd> wrapper)
		{
			lock (_wrappers) _wrappers.Add(wrapper);
		}

		/// <summary>
		/// The managed wrapper of a native object, or null for a null pointer or an unknown object.
		/// </summary>
		public static unsafe ICDObjectMgd getICDObjectWrapper(void* cdObj)
		{
			if (cdObj == null) return null;
			Func<IntPtr, ICDObjectMgd>[] all;
			lock (_wrappers) all = _wrappers.ToArray();
			foreach (var w in all)
			{
				ICDObjectMgd o = w(new IntPtr(cdObj));
				if (o != null) return o;
			}
			return null;
		}
	}

	public static partial class CDUtilsMgd
	{
		/// <summary>
		/// Reads key from [section] of the default settings (DefaultSettings.ini under cdPath);
		/// an empty string when the file, section or key is missing.
		/// </summary>
		public static string getDefaultSettings(string section, string key, string cdPath)
		{
			string file = Path.Combine(cdPath ?? "", "DefaultSettings.ini");
			if (!File.Exists(file)) return "";
			string cur = null;
			foreach (string raw in File.ReadAllLines(file))
			{
				string line = raw.Trim();
				if (line.StartsWith("[") && line.EndsWith("]")) { cur = line.Substring(1, line.Length - 2).Trim(); continue; }
				int eq = line.IndexOf('=');
				if (eq > 0 && string.Equals(cur, section, StringComparison.OrdinalIgnoreCase)
					&& string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
					return line.Substring(eq + 1).Trim();
			}
			return "";
		}
	}
}
