/*
 * One vertex row of the profile table, holding Prog, Quota and Raggio and an integer
 * connection-type code. The generic form reaches the values through COSTANTI codes:
 * getDescrizioneDato returns display text, getDato writes into a DatoMgd and setDato reads from
 * one. The connection type is stored as a code but exchanged as its translated label. The mapping
 * between the two goes through ProfiloTable.TipiRaccordo, so that list must be filled before any
 * type lookup succeeds.
 */
using System;
using System.Collections;

using Quatania.GenericForms;
using Quatania.GenericDatoMgd;
using Quatania.CDEngineeringMix.Profilo;


namespace Quatania.raccordiProfiloForm
{
    /// <summary>
    /// Summary description for VerticeRecord.
    /// </summary>
    public class VerticeRecord : IDatiRecord, IDatiComplex, IEnumerator
    {
        #region Costanti di classe
        #endregion

        #region Attributi a livello di classe
        #endregion

        #region Attributi


        private double _prog;

        private double _quota;

        private double _raggio;

        /// <summary>
        /// A new row, such as one made by ProfiloTable.addNew, starts as a parabolic connection.
        /// </summary>
        private int _tipoRacc=(int)COSTANTI.RACCORDO_PARABOLICO_STRADALE;
        #endregion

        #region Accessors
        public double Prog
        {
            get
            {
                return _prog;
            }
            set
            {
                _prog = value;
            }
        }
        //------------------------------------------------------------------------
        public double Quota
        {
            get
            {
                return _quota;
            }
            set
            {
                _quota = value;
            }
        }
        //------------------------------------------------------------------------
        public double Raggio
        {
            get
            {
                return _raggio;
            }
            set
            {
                _raggio = value;
            }
        }
        //------------------------------------------------------------------------
        public int TipoRacc
        {
            get
            {
                return _tipoRacc;
            }
            set
            {
                _tipoRacc = value;
            }
        }
        #endregion

        #region Metodi
        //------------------------------------------------------------------------
        #region Metodi di IDatoRecord
        //------------------------------------------------------------------------
        public string getDescrizioneDato(int tipo_dato, int tipo_descrizione) 
        {
            // Only tipo_dato selects the value. Doubles are formatted with ToString under the
            // current culture. Any code not listed returns an empty string.
            switch(tipo_dato)
            {
                case (int)COSTANTI.PROG_VERTICE:
                    return this.Prog.ToString();
                case (int)COSTANTI.QUOTA:
                    return this.Quota.ToString();
                case (int)COSTANTI.RAGGIO:
                    return this.Raggio.ToString();
                case (int)COSTANTI.TIPO_RACCORDO:
                    // Reads fixed positions of the shared list, index 1 for circular and index 0
                    // for parabolic, which matches the Add order in ProfiloTable's constructor. A
                    // type code matching neither one falls through to an empty string.
                    if(this.TipoRacc==(int)COSTANTI.RACCORDO_CIRCOLARE_STRADALE)
                    {
                        return ( ProfiloTable.TipiRaccordo[1] as DatoMgd ).stringa;
                    }
                    else if(this.TipoRacc==(int)COSTANTI.RACCORDO_PARABOLICO_STRADALE)
                    {
                        return ( ProfiloTable.TipiRaccordo[0] as DatoMgd ).stringa;
                    }
                    break;
            }
            return "";
        }

        public string getDescrizioneRecord() 
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int getTipo() 
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Always returns 0 and leaves the row order unchanged.
        /// </summary>
        public int moveAfter(IDatiRecord target) 
        {
            return 0;
        }
        #endregion 
        #region Metodi di IDatiComplex

        /// <summary>
        /// Returns 1 when the code is handled and 0 otherwise. The numeric values go into reale,
        /// but the connection type goes into stringa as its label, not into intero.
        /// </summary>
        public int getDato(int tipo_dato, DatoMgd datoMgd) 
        {
            switch(tipo_dato)
            {
                case (int)COSTANTI.PROG_VERTICE:
                    datoMgd.reale = Prog;
                    return 1;
                case (int)COSTANTI.QUOTA:
                    datoMgd.reale = Quota;
                    return 1;
                case (int)COSTANTI.RAGGIO:
                    datoMgd.reale = Raggio;
                    return 1;
                case (int)COSTANTI.TIPO_RACCORDO:
                    // Looks up the label whose intero equals TipoRacc. With an empty shared list
                    // or no match, datoMgd stays unchanged and the method returns 0.
                    foreach(DatoMgd dt in ProfiloTable.TipiRaccordo)
                    {
                        if(dt.intero == TipoRacc)
                        {
                            datoMgd.stringa = dt.stringa;
                            return 1;
                        }
                    }
                    break;
            }
            return 0;

        }

        public int setDato(DatoMgd dato) 
        {
            // The code is taken from dato.tipo, unlike getDato, which takes it as a separate
            // argument, so the caller must store the COSTANTI code in tipo.
            switch(dato.tipo)
            {
                case (int)COSTANTI.PROG_VERTICE:
                    Prog = dato.reale;
                    return 1;
                case (int)COSTANTI.QUOTA:
                    Quota = dato.reale;
                    return 1;
                case (int)COSTANTI.RAGGIO:
                    Raggio = dato.reale;
                    return 1;
                case (int)COSTANTI.TIPO_RACCORDO:
                    foreach(DatoMgd dt in ProfiloTable.TipiRaccordo)
                    {
                        // Matches by exact, case-sensitive label text. A label that differs from
                        // the current translation finds nothing, so TipoRacc keeps its old value
                        // and the method returns 0.
                        if(dt.stringa == dato.stringa)
                        {
                            TipoRacc = dt.intero;
                            return 1;
                        }
                    }
                    break;

            }
            return 0;
        }


        #region Metodi di IEnumerator
        public object Current 
        {
            get 
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        public bool MoveNext() 
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Reset() 
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion
        #endregion

        #endregion

    }
}
