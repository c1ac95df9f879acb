using Quatania.CADInterfaceMgd;
using Quatania.CDFoundationMix;
using Quatania.CDGeometryMix;
using Quatania.GenericDatoMgd;
using System.Collections;
using System.Runtime.InteropServices;
using System.Text;
using Quatania.CDEngineeringMix.Norma;
using Quatania.CDEngineeringMix.Tracciato;
using Quatania.CDEngineeringMix.GestOggetto;


namespace Quatania.CDEngineeringMix.Profilo
{
    /// <summary>
    /// The IS_A codes are mostly in the 3100 range, but the last four are 1000 to 1003 and overlap
    /// STDATO real codes; the meaning depends on the call.
    /// </summary>
    public enum COSTANTI{
    
	//IS_A05
	    VERTICE = 3107,
	    PUNTO_INIZIO_RAC = 3119,
	    PUNTO_FINE_RAC = 3120,
	    PROFILO = 3102,
	    PROFILO_STRADALE = 3103,
	    PROFILO_FERROVIARIO = 3105,

	    RAGGIO = 3117,	//Raggio del vertice contenuto in un profilo.
	    RAGGIO_OSCULATORE = 3118, //Raggio osculatore del vertice contenuto in un profilo.
	    DIFFERENZA_PENDENZA = 3129,	//Differenza di pendenza tra i due vertici contenuti in un profilo.
	    TIPO_PROFILO = 3144,
	    TIPO_RACCORDO = 3143,	//Tipo del raccordo.
	    SVILUPPO = 3142,			//Sviluppo del vertice con contenuto in un profilo.
	    IS_CONCAVO = 3126,		//Verifica se raccordo convesso o concavo.
	    PENDENZA = 3128,
	    PROG_VERTICE = 3139,
	    PROG_RACCORDO = 3140,
	    PROG_LIVELLETTA = 3141,
	    TIPO_ENTITA = 3146,
	    PUNTO_PASSAGGIO = 3136,
	    DELTA_X_RACCORDO = 3147,
	    QUOTA = 3148,
	    LAYER = 3145,
	    RACCORDO = 3109,                  /* Raccordo qualsiasi nel Profilo.         */
	    ARCO = 3110,                      /* Arco nel Profilo.                      */
	    RACCORDO_CIRCOLARE = 3111,        /* Raccordo nel Profilo.                  */
	    RACCORDO_PARABOLICO = 3112,       /* Raccordo parabolico nel Profilo.       */
	    RACCORDO_CIRCOLARE_STRADALE = 3113,/* Raccordo stradale nel Profilo.         */
	    RACCORDO_PARABOLICO_STRADALE = 3114,/* Raccordo parabolico circolare     stradale nel Profilo.         */
	    /// <summary>
	    /// Enum entries are not sorted by value; add new codes by value, not by position.
	    /// </summary>
	    VELOCITA_PROGETTO = 1000,	//Restituisce il raggio in funzione della velocita di progetto

	    VERIFICA_SORPASSO = 1001, //Restituisce la lunghezza del tratto di visibilita da assicurare per consentire
	    //il sorpasso. 

	    VELOCITA_PROGETTO_UTENTE = 1002, //Restituisce il raggio in funzione della velocita di progetto imposta dall'utente.

	    PERMETTI_VERIFICA_SORPASSO = 1003 //Imposta o legge la variabile interna di permesso verifica della distanza di sorpasso
    };

    /////////////////////////////////////////////////////////////////////////////
    // CLASS IVerticeMgd
    //
    // Gestisce le informazioni su un generico vertice di plani/alt, con i relativi
    // dati.
    // Fornisce i metodi di caricamento associato a posizionamento sul layout dei
    // dati.
    /////////////////////////////////////////////////////////////////////////////

    public interface IVerticeMgd{
        /// <summary>
        /// Posiziona il cursore sul primo vertice successivo
        /// </summary>
        void Next();
        /// <summary>
        /// Posiziona il cursore sul primo vertice precedente
        /// </summary>
        void Prec();
        /// <summary>
        /// One-byte bool across interop; check it after Next or Prec to detect the end of the list.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsValido();

        //metodo per fare le copie
        IVerticeMgd getCopia();

        /// <summary>
        /// The results are appended to the ArrayList passed in, which the caller creates.
        /// </summary>
        int getVerificheLivSucc(ArrayList verifiche);
		int getVerificheRaccordo(ArrayList verifiche);

        /// <summary>
        /// Verifica se il vertice o il relativo raccordo sono di tipo "tipoRaccordo".
        /// </summary>
        /// <param name="tipoRaccordo">
        /// If true
        /// </param>
        /// <returns>
        /// If true
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        bool hasRaccordo(int tipoRaccordo);
    };




    //	Definizione della classe Profilo.
    public interface IProfilo : ICDObjectMgd{
        /// <summary>
        /// This copy is typed as IProfilo, while INormaMgd.getCopia returns ICDObjectMgd.
        /// </summary>
        IProfilo getCopia();
        [return: MarshalAs(UnmanagedType.U1)]
        bool isValido();
        /// <returns>true se seleziona.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        bool seleziona(out IEntityIDMgd profIdMgd, string msgMgd);
        /// <summary>
        /// Si sta permettendo di caricare un PROFILO da una polilinea, dato il suo id polilinea.
        /// </summary>
        /// <param name="profIdMgd"></param>
        /// <returns> I per successo ed CD_FAIL_REASON se fallisce.</returns>
        int caricaDaId(IEntityIDMgd profIdMgd);

        /// <summary>
        /// Draws into the named layer and returns the id of the new entity.
        /// </summary>
        IEntityIDMgd disegna(string layer);

        /// <summary>
        /// The overload by chainage reads data at that position; the vertex overloads read the data
        /// of that vertex.
        /// </summary>
        int getDato(double prog, DatoMgd datoMgd);
        //METODO
        //Fornisce il dato richiesto riferito alla posizone del vertice nel profilo
        //Viene tirato fuori anche il vertice.
        int getDato(IVerticeMgd vert, DatoMgd dato);
        //METODO
        //Setta il dato richiesto riferito alla posizone del vertice nel profilo
        //Viene tirato fuori anche il vertice.
        int setDato(IVerticeMgd vert, DatoMgd dato);

        //METODO
        //restituisce il vertice iniziale
        IVerticeMgd getPrimoVertice();
        //METODO
        //Verifica tutte le formule legate ai livelli dei vertici.
        [return: MarshalAs(UnmanagedType.U1)]
        bool verifica();
        /// <summary>
        /// Runs the standard checks against the alignment, using cdPath as the data path.
        /// </summary>
        int verificaNormativa(string cdPath, ITracciato trac);
        void liberaPtr();

        IGestioneOggettoMgd getCartiglio();

        void setCartiglio(IGestioneOggettoMgd cartiglio);


        //METODO
        	//Trasla il profilo di un vettore assegnato.
			int trasla(Point3DMgd vettoreTraslazione);


        void setNomeInterno(string nomeInterno);

        string getNomeInterno();

        //METODO
        //Fornisce il layer principale.
        string getLayer();

        //METODO
        //Fornisce la norma corrente di tale profilo.
        INormaMgd getNorma();

        //METODO
        //Imposta la norma corrente di tale profilo.
        void setNorma(INormaMgd INorma);

        //METODO
        	//Inserisce un vertice in coda e lo posiziona a quota z nelle
			//coordinate spaziali passate come punto.
			int inserisciVertice(IVerticeMgd vert, Point3DMgd punto);

        /// <summary>
        /// Vertex edits use the vertex as its cursor position, so a cursor must not be reused after
        /// its vertex is deleted.
        /// </summary>
        int eliminaVertice(IVerticeMgd vert);

        /// <summary>
        /// tipo takes one of the fillet codes in COSTANTI, from RACCORDO to
        /// RACCORDO_PARABOLICO_STRADALE.
        /// </summary>
        int inserisciRaccordo(IVerticeMgd vert, int tipo, double raggio);

        int eliminaRaccordo(IVerticeMgd vert);

        int cambiaTipoTuttiRaccordi(int nuovoTipo);
        /// <summary>
        /// An int flag rather than a bool, like the other switches in this interface.
        /// </summary>
        void setFlagCoordinateLocali(int coordinateLocali);

        	/*
	* Metodo gestito da IS_A, dipendente da progetto.
	* 
	* fornisce la serie di IProcedure con il riempimento dei punti dell'asse per la
	* creazione dell'oggetto grafico
	* 
	* ATTENZIONE: per poter associare dei punti liberi (non orientabili) ad un
	* oggetto piattaforma va comunque passato il vettore'stylepath'.
	* Il vettore	deve essere: (null,"")
	* 
	* @param GraphViewType_ProcedureCode (i_cd_procedure)
	*            codice di CD_Ifoundation
	* @param procedures
	* @param riempi_serie
	* @param stylepath (null,"")
	*/

        int getIProcedures(int GraphViewType_ProcedureCode,  ArrayList procedures,
		 int riempi_serie,StringBuilder stylepath);

        //metodo per ottenere l'entityID del profilo
        IEntityIDMgd getEntityID();

        //metodo da richiamare quando il profilo viene modificato: verifica la normativa se richiesto
        //e aggiorna ltutti i grafici associati
        int aggiornaDisegno();

        //metodo da richiamare quando il profilo viene modificato: verifica la normativa se richiesto
        //e aggiorna ltutti i grafici associati
        int aggiornaDisegnoAltro(int enumCDUpdate, int enum_tipo_modifica, int enumCDCOMMAND_cmtype);
        /// <summary>
        /// Returns the polyline underlying the profile.
        /// </summary>
        IPolilinea getIPolilinea();

    };

}
