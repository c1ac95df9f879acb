/*
 * Wraps a native verification scenario (ICScenarioVerifica). The scenario holds three attached
 * objects in numbered slots: 1 for visibility, 2 for the platform group and 3 for the speed
 * calculation. Its platforms form the native child list figli(), which the iterator methods read
 * and edit. salvaSuFile writes the scenario's name and its platforms' types to a text file.
 */
using System;
using System.IO;
using Quatania.CDFoundationMix;
using Quatania.CDFoundationMix.Group;
using Quatania.CDEngineeringMix.Tracciato;
using Quatania.CDEngineeringMix.Visibilita;

namespace Quatania.CDEngineeringMix
{
	partial class ScenarioVerifica
	{
		public unsafe ScenarioVerifica(ICScenarioVerifica* p) { _cdObj = p; }
		/// <summary>
		/// Release happens only when the native object reports valid, but the pointer is nulled
		/// either way.
		/// </summary>
		public override unsafe void liberaPtr() { if (_cdObj != null && getPtr()->isValido()) getPtr()->release(); _cdObj = null; }
		/// <summary>
		/// The "as" casts give null when a slot is empty or holds another type.
		/// </summary>
		public unsafe ICalcoloVisibilita getCalcoloVisibilita() { return getPtr()->get(1) as ICalcoloVisibilita; }
		public unsafe IGroup getPiattaformeGroup() { return getPtr()->get(2) as IGroup; }
		public unsafe ICalcoloVelocita getCalcoloVelocita() { return getPtr()->get(3) as ICalcoloVelocita; }
		public unsafe void setCalcoloVisibilita(ICalcoloVisibilita calcVis) { getPtr()->set(1, calcVis); }
		public unsafe void setPiattaformeContainer(IGroup piattContainer) { getPtr()->set(2, piattContainer); }
		public unsafe void setCalcoloVelocita(ICalcoloVelocita calcVel) { getPtr()->set(3, calcVel); }
		/// <summary>Writes the scenario's name and its platforms' types, one a line.</summary>
		public unsafe int salvaSuFile(String fullFileName)
		{
			// An existing file is overwritten, and exceptions from opening or writing pass to the
			// caller.
			using (StreamWriter w = new StreamWriter(fullFileName))
			{
				w.WriteLine(getPtr()->nome);
				foreach (var p in getPtr()->figli()) w.WriteLine(p.Tipo);
			}
			// Returns 1 on every path that does not throw.
			return 1;
		}
		public unsafe IPiattaformaIterator getPiattaformaIterator()
		{
			var f = getPtr()->figli();
			// The iterator starts on the first child; with no children the result is null.
			return f.Count == 0 ? null : new PiattaformaIterator((ASSE_PUNTI_CONTROLLO.ICAsseCPoint*)f[0].P);
		}
		/// <summary>
		/// Removes the native object behind the iterator, returning 1 if the list held it and 0
		/// otherwise.
		/// </summary>
		public unsafe int EliminaPiattaforma(IPiattaformaIterator p) { return getPtr()->figli().Remove(((PiattaformaIterator)p).getPtr()->O) ? 1 : 0; }
		public unsafe int AggiungiPiattaforma(IPiattaformaIterator p) { getPtr()->figli().Add(((PiattaformaIterator)p).getPtr()->O); return 1; }
		public unsafe int setNome(String nome) { getPtr()->nome = nome; return 1; }
		public unsafe String getNome() { return getPtr()->nome; }
	}
}
