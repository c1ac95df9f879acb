/*
 * Contract for complex data objects that a DatoMgd can reference through cdObj.
 */
namespace Quatania.GenericDatoMgd
{
    public interface IDatiComplex
    {
        int getDato(int tipo_dato, DatoMgd datoMgd);

        int setDato(DatoMgd dato);
    }
}
