/*
 * Declares the managed surface of a project manager wrapper: state checks, the current path and
 * document name, the active object and environment, and symbol reads and writes.
 */
using Quatania.CADInterfaceMgd;

namespace Quatania.projectManagerWrapper
{
    public interface ICDProjectManagerWrapper
    {
        bool isInizializzato();

        string getCdPath();

        IEntityIDMgd getOggettoAttivo();

        bool isValido();

        int getAmbienteAttivo();

        int getSym(string name, CADDatoArrayMgd sym);

        int putSym(string name, CADDatoArrayMgd sym);

        string getCurDocFullFileName();

        int cd_isA(IEntityIDMgd id);
    }
}
