/*
 * Declares a parameter-set contract that exchanges values through DatoMgd instances and returns
 * ints from most operations. Code lists are written into caller-supplied ArrayList instances.
 * getCodici and getAllCodici also hand back an IParametri through an out parameter, and
 * getDescrizioneDato has three overloads.
 */
using System.Collections;

namespace Quatania.GenericDatoMgd
{
    public interface IParametri
    {
        int isValido();

        int isA(int tipo);

        int getTipo();

        string getDescrizioneTipo();

        int getCodici(ArrayList arrayCodici, out IParametri parametri);

        int getElencoCodici(int tipo_CDatoRES, ArrayList arrayCodici);

        int getDato(int tipo_dato, DatoMgd datoMgd);

        string getDescrizioneDato(int tipo_dato, int tipo_descrizione, int decimali);

        string getDescrizioneDato(int tipo_dato, int tipo_descrizione);

        string getDescrizioneDato(int tipo_dato);

        int setDato(DatoMgd dato, int ricalcola_tutto);

        int setDato(DatoMgd dato);

        int isAllowed(int enumallowed);

        int getAllCodici(ArrayList arrayCodiciMgd, out IParametri parametri);

        int setDatoAt(int index, DatoMgd datoMgd);

        void liberaPtr();
    }
}
