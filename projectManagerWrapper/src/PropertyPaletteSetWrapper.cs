/*
 * Wraps a raw native ICPropertyPaletteSet pointer for managed callers, keeping it from
 * construction and returning it through getPtr.
 */
using Quatania.CDFoundationMix;
using Quatania.CADInterfaceMgd;

namespace Quatania.projectManagerWrapper
{
    internal partial class PropertyPaletteSetWrapper : IPropertyPaletteSetWrapper
    {

        private unsafe ICPropertyPaletteSet* _propertyPaletteSet;
        /// <summary>
        /// Set to null by the constructor, so no factory is held until one is assigned.
        /// </summary>
        private ICDFactory _CDObjectFactory;

        public unsafe PropertyPaletteSetWrapper(ICPropertyPaletteSet* propertyPaletteSet)
        {
            _propertyPaletteSet = propertyPaletteSet;
            _CDObjectFactory = null;
        }


        /// <summary>
        /// Returns exactly the pointer passed to the constructor.
        /// </summary>
        public unsafe ICPropertyPaletteSet* getPtr()
        {
            return _propertyPaletteSet;
        }


    }
}
