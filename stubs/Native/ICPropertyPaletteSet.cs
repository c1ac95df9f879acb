// Stands in for the suite's native core property palette set (C++ ICPropertyPaletteSet) that
// the managed wrapper 016 points at: each instance keeps its state (visible, locked, combo
// index, current CD object, activating flag) in a managed table.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Quatania.CDFoundationMix;

public unsafe partial struct ICPropertyPaletteSet
{
    partial class Stato
    {
        public bool visibile, bloccato, attivando;
        public int indiceCombo = -1;
        public ICDObjectMgd oggettoCorrente;
    }

    static readonly List<Stato> _tabella = new List<Stato>();
    int _id;

    Stato S { get { return _tabella[_id]; } }

    public static ICPropertyPaletteSet* crea()
    {
        ICPropertyPaletteSet* p = (ICPropertyPaletteSet*)Marshal.AllocHGlobal(sizeof(ICPropertyPaletteSet));
        _tabella.Add(new Stato());
        p->_id = _tabella.Count - 1;
        return p;
    }

    public bool isVisible() { return S.visibile; }
    public void setVisible(bool vis) { S.visibile = vis; }
    public bool isLocked() { return S.bloccato; }
    public void setLocked(bool locked) { S.bloccato = locked; }
    public int getComboSelectionIndex() { return S.indiceCombo; }
    public void setComboSelectionIndex(int index) { S.indiceCombo = index; }
    public bool isUnmanagedPaletteActivating() { return S.attivando; }
    public void setUnmanagedPaletteActivating(bool attivando) { S.attivando = attivando; }
    public ICDObjectMgd getCurrentCDObject() { return S.oggettoCorrente; }
    public void setCurrentCDObject(ICDObjectMgd obj) { S.oggettoCorrente = obj; }
}
