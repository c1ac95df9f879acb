/*
 * Each member forwards its call through the unmanaged _projManager pointer and returns the result
 * unchanged. Only isValido tests the pointer for null; every other member dereferences it
 * directly, so each needs a non-null pointer.
 */
using Quatania.CADInterfaceMgd;

namespace Quatania.projectManagerWrapper
{
    internal partial class CDProjectManagerWrapper
    {
        public unsafe bool isInizializzato() { return _projManager->isInizializzato(); }

        public unsafe string getCdPath() { return _projManager->getCdPath(); }

        public unsafe IEntityIDMgd getOggettoAttivo() { return _projManager->getOggettoAttivo(); }

        /// <summary>
        /// The only member that gives an answer without dereferencing the pointer.
        /// </summary>
        public unsafe bool isValido() { return _projManager != null; }

        public unsafe int getAmbienteAttivo() { return _projManager->getAmbienteAttivo(); }

        public unsafe int getSym(string name, CADDatoArrayMgd sym) { return _projManager->getSym(name, sym); }

        public unsafe int putSym(string name, CADDatoArrayMgd sym) { return _projManager->putSym(name, sym); }

        public unsafe string getCurDocFullFileName() { return _projManager->getCurDocFullFileName(); }

        public unsafe int cd_isA(IEntityIDMgd id) { return _projManager->cd_isA(id); }
    }
}
