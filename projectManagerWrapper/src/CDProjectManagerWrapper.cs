/*
 * Holds a raw unmanaged ICCDProjectManager pointer for managed callers, storing it at construction
 * and returning it unchanged from getPtr.
 */
using Quatania.CDFoundationMix;
using Quatania.CADInterfaceMgd;

namespace Quatania.projectManagerWrapper
{
    internal partial class CDProjectManagerWrapper : ICDProjectManagerWrapper
    {
        private unsafe ICCDProjectManager* _projManager;

        public unsafe CDProjectManagerWrapper(ICCDProjectManager* projManager)
        {
            _projManager = projManager;

        }


        /// <summary>
        /// Gives callers the stored pointer so they can reach the native project manager directly.
        /// </summary>
        public unsafe ICCDProjectManager* getPtr()
        {
            return _projManager;
        }

    }
}
