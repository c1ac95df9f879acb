// Stands in for the suite's native core project manager (C++ ICCDProjectManager) that the
// managed wrapper 016 points at: each instance keeps its state (initialised flag, install path,
// active object, active environment, symbol table, CD object types of entities) in a managed table.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Quatania.CADInterfaceMgd;

public unsafe partial struct ICCDProjectManager
{
    partial class Stato
    {
        public bool inizializzato;
        public string cdPath;
        public IEntityIDMgd oggettoAttivo;
        public int ambienteAttivo;
        public Dictionary<string, CADDatoArrayMgd> simboli = new Dictionary<string, CADDatoArrayMgd>();
        public Dictionary<string, int> tipiCD = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
    }

    static readonly List<Stato> _tabella = new List<Stato>();
    int _id;

    Stato S { get { return _tabella[_id]; } }

    /// <summary>A new project manager with the install path (ending in its separator).</summary>
    public static ICCDProjectManager* crea(string cdPath)
    {
        ICCDProjectManager* p = (ICCDProjectManager*)Marshal.AllocHGlobal(sizeof(ICCDProjectManager));
        _tabella.Add(new Stato { cdPath = cdPath });
        p->_id = _tabella.Count - 1;
        return p;
    }

    /// <summary>Done once the core has loaded its settings.</summary>
    public void inizializza() { S.inizializzato = true; }

    public bool isInizializzato() { return S.inizializzato; }

    public string getCdPath() { return S.cdPath; }

    public IEntityIDMgd getOggettoAttivo() { return S.oggettoAttivo; }

    public void setOggettoAttivo(IEntityIDMgd id) { S.oggettoAttivo = id; }

    public int getAmbienteAttivo() { return S.ambienteAttivo; }

    public void setAmbienteAttivo(int ambiente) { S.ambienteAttivo = ambiente; }

    /// <summary>Copies the symbol's items into sym; 1 when the symbol exists, else 0.</summary>
    public int getSym(string name, CADDatoArrayMgd sym)
    {
        CADDatoArrayMgd v;
        if (!S.simboli.TryGetValue(name, out v)) return 0;
        foreach (CADDatoArrayMgd.CADDato d in v) sym.Add(d);
        return 1;
    }

    public int putSym(string name, CADDatoArrayMgd sym)
    {
        CADDatoArrayMgd v = new CADDatoArrayMgd();
        foreach (CADDatoArrayMgd.CADDato d in sym) v.Add(d);
        S.simboli[name] = v;
        return 1;
    }

    public string getCurDocFullFileName() { return CADDrawing.FileName; }

    /// <summary>The CD object type the core drew the entity as, 0 for a plain CAD entity.</summary>
    public int cd_isA(IEntityIDMgd id)
    {
        string h = null;
        int tipo;
        if (id == null || id.GetAsciiHandle(ref h) == 0) return 0;
        return S.tipiCD.TryGetValue(h, out tipo) ? tipo : 0;
    }

    public void setCDObjectType(string handle, int tipo) { S.tipiCD[handle] = tipo; }
}
