/*
 * Holds the vertex rows of a profile and describes their columns to a generic table form. The
 * constructor clears and refills the static TipiRaccordo list with two translated connection
 * types. TipoRaccCombo reads that list to offer its choices, and VerticeRecord reads it to turn a
 * type code into a label and back. getCodiciRecord declares four columns, the last of them a combo
 * backed by TipoRaccCombo. addNew and Remove edit the row list by matching records with Equals,
 * which VerticeRecord does not override, so only the same instance matches. GetEnumerator walks
 * the rows in list order.
 */
using System;
using System.Collections;
using Quatania.CDTranslatorMgd;
using Quatania.GenericDatoMgd;
using Quatania.CDEngineeringMix.Profilo;
using System.Windows.Forms;
using System.Collections.Generic;

using Quatania.GenericForms;




namespace Quatania.raccordiProfiloForm
{
    /// <summary>
    /// Summary description for ProfiloTable.
    /// </summary>
    public class ProfiloTable : IDatiTable, IDatiComplex, IEnumerable
    {
        #region Costanti di classe

        #endregion

        #region Attributi a livello di classe

        /// <summary>
        /// Static and shared by every ProfiloTable, TipoRaccCombo and VerticeRecord, so it always
        /// holds what the most recently built ProfiloTable put there; it stays empty until one has
        /// been constructed.
        /// </summary>
        public static ArrayList TipiRaccordo
        {
            get
            {
                return _tipiRaccordo;
            }
        }
        #endregion
        #region Attributi
        private List<VerticeRecord> _vertici = new List<VerticeRecord>();

        private static ArrayList _tipiRaccordo=new ArrayList();

        /// <summary>
        /// A field initializer runs before the constructor body, so the dictionary is already set
        /// when the constructor translates the type labels.
        /// </summary>
        public IDizionarioMgd _diz=IDizionarioFactoryMgd.getFactory().getDizionario("raccordiProfiloForm.dll");


        #endregion

        #region Accessors
        public List<VerticeRecord> Vertici
        {
            get
            {
                return _vertici;
            }
            set
            {
                _vertici = value;
            }
        }
        #endregion

        #region Metodi
        //------------------------------------------------------------------------
        public ProfiloTable()
        {
            // Clearing first keeps the shared list at two entries however many tables are built.
            // The order of the two Add calls fixes index 0 as parabolic and index 1 as circular,
            // and VerticeRecord.getDescrizioneDato reads those fixed indices.
            _tipiRaccordo.Clear();
            DatoMgd dato = new DatoMgd();
            dato.intero = (int)COSTANTI.RACCORDO_PARABOLICO_STRADALE;
            dato.stringa = _diz.TrMsg( "Parabolico" );
            _tipiRaccordo.Add(dato);
            dato = new DatoMgd();
            dato.intero = (int)COSTANTI.RACCORDO_CIRCOLARE_STRADALE;
            dato.stringa = _diz.TrMsg( "Circolare" );
            _tipiRaccordo.Add(dato);    
        }
        //------------------------------------------------------------------------
        #region Metodi di IDatiTable
        //------------------------------------------------------------------------

        public int Remove(IDatiRecord record) 
        {
            // Removing inside the foreach is only tolerable because the method returns at once,
            // before the enumerator advances again. It returns 1 when a row was removed and 0 when
            // no row matched.
            foreach( VerticeRecord rcd in _vertici )
            {
                if(rcd.Equals(record))
                {
                    _vertici.Remove(rcd);
                    return 1;
                }
            }
            return 0;
        }

        public IDatiRecord addNew(IDatiRecord beforeThis) 
        {
            VerticeRecord rcd = new VerticeRecord();
            // With a null beforeThis the new row is appended. If beforeThis is given but matches
            // no row, the new record is still returned but is never put into the list.
            if(beforeThis != null)
            {
                int i=0;
                foreach(VerticeRecord other_rcd in _vertici)
                {
                    if(other_rcd.Equals(beforeThis))
                    {
                        // Inserting at the matched index places the new row just before
                        // beforeThis; for example, a match at index 2 moves the old rows 2 and
                        // later down by one.
                        _vertici.Insert(i,rcd);
                        break;
                    }
                    ++i;
                }
            }
            else
            {
                _vertici.Add(rcd);
            }
            return rcd;
        }

        /// <summary>
        /// Appends to the caller's list without clearing it, so a list that is passed in twice gets
        /// eight entries. The first three columns share tipo 3; the fourth uses tipo 4 and carries
        /// a TipoRaccCombo in cdObj. The method always returns 1.
        /// </summary>
        public int getCodiciRecord(ArrayList arrayCodiciMgd, out IParametri parametriMgd, int cmd) 
        {
            DatoMgd dato = new DatoMgd();
            dato.tipo = 3;
            dato.intero = (int)COSTANTI.PROG_VERTICE;
            dato.stringa = _diz.TrMsg( "Progressiva" );
            arrayCodiciMgd.Add(dato);
            dato = new DatoMgd();
            dato.tipo = 3;
            dato.intero = (int)COSTANTI.QUOTA;
            dato.stringa = _diz.TrMsg( "Quota" );
            arrayCodiciMgd.Add(dato);
            dato = new DatoMgd();
            dato.tipo = 3;
            dato.intero = (int)COSTANTI.RAGGIO;
            dato.stringa = _diz.TrMsg( "Raggio" );
            arrayCodiciMgd.Add(dato);
            dato = new DatoMgd();
            dato.tipo = 4;
            dato.intero = (int)COSTANTI.TIPO_RACCORDO;
            dato.stringa = _diz.TrMsg( "Tipo Raccordo" );
            // The combo lists the entries of the static TipiRaccordo list, so they must be filled
            // first, which this table's constructor does.
            TipoRaccCombo combo = new TipoRaccCombo();
            dato.cdObj = combo;
            arrayCodiciMgd.Add(dato);
            // The parameter object goes back through the out argument together with the column
            // list.
            parametriMgd = new ProfiloTableParametri();	
            return 1;
        }

        public string getDescrizioneTable() 
        {
            return _diz.TrMsg( "Vertici Profilo" );
        }

        /// <summary>
        /// Always reports type 0.
        /// </summary>
        public int getTipo() 
        {
            return 0;
        }
        #endregion
        //------------------------------------------------------------------------

        #region Metodi di IDatiComplex


        public int getDato(int tipo_dato, DatoMgd datoMgd) 
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int setDato(DatoMgd dato) 
        {
            throw new Exception("The method or operation is not implemented.");
        }


        #region Metodi di IEnumerable
        public System.Collections.IEnumerator GetEnumerator()
        {
            // Casting to the non-generic IEnumerable gives an enumerator over the VerticeRecord
            // rows in list order.
            return ((System.Collections.IEnumerable)this._vertici).GetEnumerator();
        }
        #endregion
        #endregion

        #endregion

    }
}
