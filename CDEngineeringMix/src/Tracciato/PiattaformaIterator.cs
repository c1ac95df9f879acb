/*
 * Wraps a native ICAsseCPoint pointer. getCopia makes another iterator over the same pointer, and
 * getDatiRecord views it as ICDObject to obtain a wrapper.
 */
using Quatania.GenericForms;
	
	


namespace Quatania.CDEngineeringMix.Tracciato
{
	class PiattaformaIterator:IPiattaformaIterator
	{
		unsafe ASSE_PUNTI_CONTROLLO.ICAsseCPoint * Piattaforma;
		
		
		public unsafe PiattaformaIterator(ASSE_PUNTI_CONTROLLO.ICAsseCPoint * piatt){Piattaforma=piatt;}

		
		public unsafe ASSE_PUNTI_CONTROLLO.ICAsseCPoint * getPtr(){ return Piattaforma;}
		public virtual unsafe IPiattaformaIterator getCopia(){ return new PiattaformaIterator(Piattaforma);}
		
		public virtual unsafe IDatiRecord getDatiRecord()
		{
	        // The explicit cast throws InvalidCastException if the returned wrapper does not
	        // implement IDatiRecord.
	        return (IDatiRecord)Quatania.CDEngineeringMix.CDEngineeringFactory.getICDObjectWrapper( (ICDObject *) Piattaforma);
		}
		
	}
}
