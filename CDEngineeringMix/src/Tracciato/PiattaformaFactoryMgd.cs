using Quatania.GenericForms;

namespace Quatania.CDEngineeringMix.Tracciato
{
	public abstract class IPiattaformaFactoryMgd
	{
		public abstract object getPiattaforma( int tipo_piatt);
		public abstract object getCopiaPiattaforma(IPiattaformaIterator piattaforma );
		/// <summary>
		/// The type argument is ignored; every call returns a new PiattaformaFactoryMgd.
		/// </summary>
		public static IPiattaformaFactoryMgd getFactory(int  type  )	{  return new PiattaformaFactoryMgd();}
	}
	
	partial class PiattaformaFactoryMgd:IPiattaformaFactoryMgd
	{
		/// <summary>
		/// Module1.creaPiattaforma supplies the native object for tipo_piatt; the iterator only wraps it.
		/// </summary>
		public override unsafe object getPiattaforma(int tipo_piatt)
		{return new PiattaformaIterator(Module1.creaPiattaforma(tipo_piatt));}
	}

}
