/*
 * A thin wrapper over the unmanaged _propertyPaletteSet pointer. The getters and setters forward
 * directly, and the native booleans of isVisible, isLocked and isUnmanagedPaletteActivating come
 * back as 1 or 0. Only isValido checks the pointer for null; every other member dereferences it.
 */
using Quatania.CDFoundationMix;

namespace Quatania.projectManagerWrapper
{
    internal partial class PropertyPaletteSetWrapper
    {
        public unsafe bool isValido() { return _propertyPaletteSet != null; }

        public unsafe int isVisible() { return _propertyPaletteSet->isVisible() ? 1 : 0; }

        public unsafe int isLocked() { return _propertyPaletteSet->isLocked() ? 1 : 0; }

        public unsafe int getComboSelectionIndex() { return _propertyPaletteSet->getComboSelectionIndex(); }

        public unsafe void setVisible(bool vis) { _propertyPaletteSet->setVisible(vis); }

        public unsafe void setLocked(bool @lock) { _propertyPaletteSet->setLocked(@lock); }

        public unsafe void setComboSelectionIndex(int index) { _propertyPaletteSet->setComboSelectionIndex(index); }

        public unsafe void setUnmanagedPaletteActivating(bool unmanagedPaletteActivating) { _propertyPaletteSet->setUnmanagedPaletteActivating(unmanagedPaletteActivating); }

        public unsafe int isUnmanagedPaletteActivating() { return _propertyPaletteSet->isUnmanagedPaletteActivating() ? 1 : 0; }

        public unsafe ICDObjectMgd getCurrentCDObject() { return _propertyPaletteSet->getCurrentCDObject(); }

        public unsafe void setCurrentCDObject(ICDObjectMgd currentCDObject, ICDFactory cdObjectFactory)
        {
            // The factory stays in this wrapper and is not passed to the native palette, which
            // receives only the object.
            _CDObjectFactory = cdObjectFactory;
            _propertyPaletteSet->setCurrentCDObject(currentCDObject);
        }
    }
}
