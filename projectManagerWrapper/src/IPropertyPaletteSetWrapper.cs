/*
 * Declares managed control of a property palette set: its validity, visibility, lock state, combo
 * selection, an unmanaged-activation flag, and the current CD object.
 */
using Quatania.CDFoundationMix;

namespace Quatania.projectManagerWrapper
{
    public interface IPropertyPaletteSetWrapper
    {
        bool isValido();

        /// <summary>
        /// The state queries here return int, while the matching setters take bool.
        /// </summary>
        int isVisible();

        int isLocked();

        int getComboSelectionIndex();

        void setVisible(bool vis);

        void setLocked(bool @lock);

        void setComboSelectionIndex(int index);

        void setUnmanagedPaletteActivating(bool unmanagedPaletteActivating);

        int isUnmanagedPaletteActivating();

        ICDObjectMgd getCurrentCDObject();

        void setCurrentCDObject(ICDObjectMgd currentCDObject, ICDFactory cdObjectFactory);
    }
}
