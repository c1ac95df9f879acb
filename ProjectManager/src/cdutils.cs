/*
 * Thin pass-through over the native project manager wrapper; only the CD path is cached, being
 * read on first request and reused afterwards.
 */
namespace Quatania.ProjectManager
{
    public class CDUtils
    {
        Quatania.projectManagerWrapper.ICDProjectManagerWrapper _projManager;
        private string _cdPath;

        public CDUtils(Quatania.projectManagerWrapper.ICDProjectManagerWrapper projManager)
        {
            _projManager = projManager;
        }

        /// <summary>
        /// A null path from the wrapper is not cached, so the next call asks the wrapper again.
        /// </summary>
        public string GetCDPath()
        {
            if (_cdPath != null)
                return _cdPath;

            _cdPath = _projManager.getCdPath();
            return _cdPath;
        }

        public Quatania.CADInterfaceMgd.IEntityIDMgd GetOggettoAttivo()
        {
            return _projManager.getOggettoAttivo();
        }

        public int GetAmbienteAttivo()
        {
            return _projManager.getAmbienteAttivo();
        }

        /// <summary>
        /// Both methods hand the caller's array straight to the wrapper and return its integer
        /// result unchanged.
        /// </summary>
        public int GetSym(string name, Quatania.CADInterfaceMgd.CADDatoArrayMgd sym)
        {
            return _projManager.getSym(name, sym);
        }

        public int PutSym(string name, Quatania.CADInterfaceMgd.CADDatoArrayMgd sym)
        {
            return _projManager.putSym(name, sym);
        }

        public string GetCurDocFullFileName()
        {
            return _projManager.getCurDocFullFileName();
        }

        public int Cd_isA(Quatania.CADInterfaceMgd.IEntityIDMgd id)
        {
            return _projManager.cd_isA(id);
        }
    }
}
