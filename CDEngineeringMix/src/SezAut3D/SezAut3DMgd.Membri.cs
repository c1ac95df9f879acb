/*
 * Wraps a native 3D cross-section object (IC3DSezAut). Its state lives in numbered slots: 1 is the
 * alignment, 2 the path, 3 the block names, 4 the slope layer list and 5 the update flag. Write
 * styles are added to its child list. Inizializza and AggiornaListaBlocchi fill the slots.
 * Perform3DSezAut needs both a valid alignment in slot 1 and at least one added style.
 */
using System;
using System.IO;
using System.Linq;
using Quatania.CADInterfaceMgd;
using Quatania.CDEngineeringMix.Tracciato;

namespace Quatania.CDEngineeringMix.SezAut3D
{
	partial class SezAut3DMgd
	{
		public unsafe SezAut3DMgd(IC3DSezAut* p) { _cdObj = p; }
		public override unsafe void liberaPtr() { if (_cdObj != null && getPtr()->isValido()) getPtr()->release(); _cdObj = null; }
		public unsafe void Inizializza(ITracciato itr, String cdpath) { getPtr()->set(1, itr); getPtr()->set(2, cdpath); }
		/// <summary>Reads the block names (drawing files) in the folder; their number.</summary>
		public unsafe int AggiornaListaBlocchi(String pathBlk)
		{
			// A missing folder yields an empty list, so slot 3 is cleared and 0 is returned; only
			// top-level .dwg files count, e.g. "A.dwg" becomes "A".
			string[] nomi = Directory.Exists(pathBlk) ? Directory.GetFiles(pathBlk, "*.dwg").Select(Path.GetFileNameWithoutExtension).ToArray() : new string[0];
			getPtr()->set(3, nomi);
			return nomi.Length;
		}
		/// <summary>
		/// Returns 1 only when slot 1 holds an ITracciato that is valid.
		/// </summary>
		public unsafe int ScriviDatiGenSuTracciato() { return getPtr()->get(1) is ITracciato t && t.isValido() ? 1 : 0; }
		public unsafe int AggiungiStileScriviSAU(String stile, double progI, double progF, String nome_emsx, String path_emsx, String nome_sc, String path_sc, String nome_emdx, String path_emdx)
		{
			// A reversed range is rejected with 0 and nothing added; equal ends are accepted.
			if (progF < progI) return 0;
			var g = new NativeCore.Generico(1) { Nome = stile };
			// Data keys 1 and 2 hold the range, and key 3 holds the six names and paths in
			// argument order.
			g.Dati[1] = progI; g.Dati[2] = progF; g.Dati[3] = new[] { nome_emsx, path_emsx, nome_sc, path_sc, nome_emdx, path_emdx };
			getPtr()->figli().Add(g);
			// Returns the new child count, e.g. 1 after the first style.
			return getPtr()->figli().Count;
		}
		public unsafe int Perform3DSezAut() { return ScriviDatiGenSuTracciato() == 1 && getPtr()->figli().Count > 0 ? 1 : 0; }
		/// <summary>
		/// Appends into the target; a null source leaves it untouched.
		/// </summary>
		static void CopiaLista(CADDatoArrayMgd da, CADDatoArrayMgd a) { if (da != null) foreach (CADDatoArrayMgd.CADDato d in da) a.Add(d); }
		public unsafe void SetListaLayerScarpate(CADDatoArrayMgd lista) { getPtr()->set(4, lista); }
		public unsafe void GetListaLayerScarpate(CADDatoArrayMgd lista) { CopiaLista(getPtr()->get(4) as CADDatoArrayMgd, lista); }
		/// <summary>
		/// The match ignores case, and the result is false until a block list has been stored.
		/// </summary>
		public unsafe Boolean ExistBlockName(String name) { return getPtr()->get(3) is string[] n && n.Contains(name, StringComparer.OrdinalIgnoreCase); }
		/// <summary>
		/// Returns 0 unless slot 5 holds an int.
		/// </summary>
		public unsafe int GetDynamicUpdateFlag() { return getPtr()->get(5) is int f ? f : 0; }
	}
}
