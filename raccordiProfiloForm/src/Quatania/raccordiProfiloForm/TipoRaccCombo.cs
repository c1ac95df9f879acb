/*
 * Supplies the choices for the connection-type column by copying the entries of the shared
 * ProfiloTable.TipiRaccordo list. That list is static, so it is empty until a ProfiloTable has
 * been constructed.
 */
using System;
using System.Collections;

using Quatania.GenericDatoMgd;
using Quatania.GenericForms;



namespace Quatania.raccordiProfiloForm
{
    /// <summary>
    /// Summary description for TipoRaccCombo.
    /// </summary>
    public class TipoRaccCombo : ICombo, IDatiComplex
    {
        #region Metodi
        //------------------------------------------------------------------------
        #region Metodi di ICombo

        public int getLista(ArrayList items) 
        {
            // The caller's list is cleared first, so it ends up holding exactly the current
            // entries.
            items.Clear();
            foreach( DatoMgd d in ProfiloTable.TipiRaccordo )
            {
                items.Add(d);
            }	
            return 1;
        }

        public int getDato(int tipo_dato, DatoMgd datoMgd) 
        {
            // Only tipo_dato 0 is answered, with intero set to 3 and a result of 1. Any other
            // value leaves datoMgd unchanged and returns 0.
            if(tipo_dato==0)
            {
                datoMgd.intero = 3; 
                return 1;
            }
            return 0;
        }

        public int setDato(DatoMgd dato) 
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion
        #endregion
    }
}
