/*
 * Power-of-two flag values that combine with bitwise OR; zero sets no flag and the last value sets
 * the low 28 bits.
 */
using Quatania.CADInterfaceMgd;

namespace Quatania.ProjectManager
{
    public enum CDAmbienti
    {
        CDAMBIENTE_NESSUNO = 0,
        CDAMBIENTE_IN = 1,
        CDAMBIENTE_PX = 2,
        CDAMBIENTE_RR = 4,
        CDAMBIENTE_PS = 8,
        CDAMBIENTE_SE = 0x10,
        CDAMBIENTE_TUTTI = 0x0FFFFFFF
    }

}
