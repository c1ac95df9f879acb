/*
 * Parameter object that ProfiloTable.getCodiciRecord hands back together with its column list. It
 * adds no further codes. Both code queries set their out parameter to null and return 0, so the
 * caller receives no nested parameter set. Its one real decision is isAllowed, which refuses only
 * the value 7 and allows every other value.
 */
using System;
using System.Collections;
using Quatania.GenericDatoMgd;
using Quatania.GenericForms;
using Quatania.CDEngineeringMix.Profilo;
using Quatania.CDFoundationMix;



namespace Quatania.raccordiProfiloForm
{
    /// <summary>
    /// Summary description for ProfiloTableParametri.
    /// </summary>
    public class ProfiloTableParametri : IParametri
    {
        #region Metodi
        //------------------------------------------------------------------------
        public ProfiloTableParametri()
        {
        }
        #region Metodi di IParametri

        /// <summary>
        /// Leaves the caller's list unchanged, sets the out parameter to null and returns 0, which
        /// reports that there are no codes to add.
        /// </summary>
        public int getAllCodici(ArrayList arrayCodiciMgd, out IParametri parametri) 
        {
            parametri = null;
            return 0;
        }

        /// <summary>
        /// Behaves exactly like getAllCodici: the list is not touched, the out parameter is null
        /// and the result is 0.
        /// </summary>
        public int getCodici(ArrayList arrayCodici, out IParametri parametri) 
        {
            parametri = null;
            return 0;
        }

        public int getDato(int tipo_dato, DatoMgd datoMgd) 
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string getDescrizioneDato(int tipo_dato) 
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string getDescrizioneDato(int tipo_dato, int tipo_descrizione) 
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string getDescrizioneDato(int tipo_dato, int tipo_descrizione, int decimali) 
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string getDescrizioneTipo() 
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int getElencoCodici(int tipo_CDatoRES, ArrayList arrayCodici) 
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int getTipo() 
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int isA(int tipo) 
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Returns 0 only for an argument equal to 7 and 1 for every other value, including
        /// negative numbers and zero. For example, isAllowed(7) gives 0 and isAllowed(6) gives 1.
        /// </summary>
        public int isAllowed(int enumallowed) 
        {
            if(enumallowed==7)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }

        public int isValido() 
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void liberaPtr() 
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int setDato(DatoMgd dato) 
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int setDato(DatoMgd dato, int ricalcola_tutto) 
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int setDatoAt(int index, DatoMgd datoMgd) 
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion
        //------------------------------------------------------------------------
        #endregion

    }
}
