// TEMPORARY until branch start lands ICDObjectMgd.
using Quatania.GenericDatoMgd;
namespace Quatania.CDFoundationMix
{
	public partial interface ICDObjectMgd
	{
		bool isValido();
		int isA(int tipo);
		int getDato(int tipo_dato, DatoMgd datoMgd);
		void liberaPtr();
	}
}
