// Stands in for the CAD program's managed interface: CADDatoArrayMgd, the list of
// (group code, value) pairs the plug-ins hand to the CAD and get back from it
// (8 layer, 10-13 points, 1 text, 40 height, 30 elevation, 62 colour index, 10201-10203 RGB, ...).
using System.Collections;
using System.Collections.Generic;
using Quatania.GenericDatoMgd;

namespace Quatania.CADInterfaceMgd
{
    public partial class CADDatoArrayMgd : IEnumerable
    {
        public partial class CADDato
        {
            public int Codice;
            public object Valore;

            public CADDato(int codice, object valore) { Codice = codice; Valore = valore; }

            public int GetTipo() { return Codice; }
            public string GetStringa() { return Valore == null ? null : Valore.ToString(); }
            public int GetIntero() { return System.Convert.ToInt32(Valore); }
            public double GetReale() { return System.Convert.ToDouble(Valore); }
            public Point3DMgd GetPunto() { return Valore as Point3DMgd; }
            public CADDatoArrayMgd GetArray() { return Valore as CADDatoArrayMgd; }
            public IEntityIDMgd GetEntityID() { return Valore as IEntityIDMgd; }
        }

        private readonly List<CADDato> _dati = new List<CADDato>();

        public CADDato this[int i] { get { return _dati[i]; } }

        public int GetCount() { return _dati.Count; }

        public void Clear() { _dati.Clear(); }

        /// <summary>A code with no value asks the CAD to fill it (GetDato, GetVertexes).</summary>
        public void Add(int codice) { _dati.Add(new CADDato(codice, null)); }
        public void Add(int codice, string valore) { _dati.Add(new CADDato(codice, valore)); }
        public void Add(int codice, int valore) { _dati.Add(new CADDato(codice, valore)); }
        public void Add(int codice, double valore) { _dati.Add(new CADDato(codice, valore)); }
        public void Add(int codice, Point3DMgd valore) { _dati.Add(new CADDato(codice, valore)); }
        public void Add(int codice, CADDatoArrayMgd valore) { _dati.Add(new CADDato(codice, valore)); }
        public void Add(int codice, IEntityIDMgd valore) { _dati.Add(new CADDato(codice, valore)); }
        /// <summary>Adds a copy of an item of another array.</summary>
        public void Add(CADDato dato) { _dati.Add(new CADDato(dato.Codice, dato.Valore)); }

        /// <summary>The first item carrying the code, or null.</summary>
        public CADDato Trova(int codice) { return _dati.Find(d => d.Codice == codice); }

        public IEnumerator GetEnumerator() { return _dati.GetEnumerator(); }
    }
}
