using System;
using Quatania.CADInterfaceMgd;

namespace Quatania.CDEngineeringMix.Tracciato
{
	partial class PiattaformaFactoryMgd
	{
		public override unsafe object getCopiaPiattaforma(IPiattaformaIterator piattaforma)
		{ return new PiattaformaIterator(((PiattaformaIterator)piattaforma).getPtr()->getCopia()); }
	}

	partial class TracciatoFactoryMgd
	{
		/// <summary>
		/// Asks for an alignment in the drawing (seldia 1: any by dialog is not offered here, the
		/// pick is asked all the same); null when nothing valid is picked.
		/// </summary>
		public override unsafe ITracciato selezionaTracciato(String messaggioMgd, int seldia, int acceptC3DAlign)
		{
			TracciatoMgd t = new TracciatoMgd(ICTRACCIATO.seleziona(messaggioMgd));
			return t.isValido() ? t : null;
		}
	}

	partial class SegmentoTrIterator
	{
		public unsafe void ReleaseSegment() { if (seg != null) seg->Release(); seg = null; }
	}
}
