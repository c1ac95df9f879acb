/*
 * SCONOSCIUTO is -1, so the members after it count on from 0 through 3.
 */
namespace Quatania.GenericDatoMgd
{
    public enum TIPO_RISULTATO_SEMAFORO
    {
        SCONOSCIUTO = -1,
        NO,
        OK,
        LIMITE,
        SCONSIGLIATO,
    }
}
