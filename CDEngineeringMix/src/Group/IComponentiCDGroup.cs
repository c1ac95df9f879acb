using System;

namespace Quatania.CDEngineeringMix.Group
{
    /////////////////////////////////////////////////////////////////////////////
	// ENUM CODICE
	//
	// Comprende i codici dei vari punti di controllo.
	// Ogni codice ? una potenza di 2 e si riferisce a un codice relativo al tipo
	// di punto di controllo che lo possiede.
	//
	/////////////////////////////////////////////////////////////////////////////
    public enum CODICE
    {
        /// <summary>
        /// Every code is a distinct power of two, so codes can be OR-ed into a single int mask; a
        /// new code must take the next free bit, 131072.
        /// </summary>
        COD_ROTAZIONE_CORRENTE			= 1,
		COD_ROTAZIONE_CRESCENTE			= 2,
		COD_ROTAZIONE_IN_CURVA			= 4,
		COD_ROTAZIONE_DECRESCENTE		= 8,
		COD_ROTAZIONE_FALDA_UNICA		= 16,
		COD_ROTAZIONE_PIANA				= 32,
		COD_CAMBIO_PIATTAFORMA			= 64,
		COD_ALLARGAMENTO_CORRENTE		= 128,
		COD_ALLARGAMENTO_CURVA			= 256,
		COD_ALLARGAMENTO_INIZ_AVANTI	= 512,
		COD_ALLARGAMENTO_FINE_AVANTI	= 1024,
		COD_ALLARGAMENTO_INIZ_INDIETRO	= 2048,
		COD_ALLARGAMENTO_FINE_INDIETRO	= 4096,
		COD_OLD_ALLARGAMENTO_INIZIO		= 8192,
		COD_OLD_ALLARGAMENTO_FINE		= 16384,
		COD_BANCHINE					= 32768,
		/// <summary>
		/// 65536 is bit 16; a mask of all codes fits in 17 bits and stays within a positive int.
		/// </summary>
		COD_MARCIAPIEDI					= 65536
    }

    /////////////////////////////////////////////////////////////////////////////
	// ENUM CODICE_INTERSEZIONI_STRADA
	//
	// Comprende i codici per l'assegnazione delle intersesioni
	//
	/////////////////////////////////////////////////////////////////////////////
    public enum CODICE_INTERSEZIONI_STRADA
    {
        /// <summary>
        /// These are also single-bit flags, numbered independently of CODICE, so the same value
        /// means different things in the two enums.
        /// </summary>
        COD_CORSIA_CENTRALE_INIZ		= 1,
		COD_CORSIA_CENTRALE_FINE		= 2,
		COD_CORSIA_CENTRALE_CAMBIO		= 4,
		COD_CORSIA_DX_INIZ				= 8,
		COD_CORSIA_DX_FINE				= 16,
		COD_CORSIA_DX_CAMBIO			= 32,
		COD_CORSIA_SX_INIZ				= 64,
		COD_CORSIA_SX_FINE				= 128,
		COD_CORSIA_SX_CAMBIO			= 256,
		COD_BANCHINA_DX_INIZ			= 512,
		COD_BANCHINA_DX_FINE			= 1024,
		COD_BANCHINA_DX_CAMBIO			= 2048,
		COD_BANCHINA_SX_INIZ			= 4096,
		COD_BANCHINA_SX_FINE			= 8192,
		COD_BANCHINA_SX_CAMBIO			= 16384,
		COD_INTERSEZIONE_INIZ			= 32768,
		COD_INTERSEZIONE_FINE			= 65536

    }

    /////////////////////////////////////////////////////////////////////////////
	// ENUM CP_DATO
	//
	// Comprende i dati numerici e stringa associati ai CP.
	//
	/////////////////////////////////////////////////////////////////////////////
    public enum CP_DATO{
	   /// <summary>
	   /// 21300 and 21301 are data ids in the control point's data layout, not bit flags; CP_CODICE
	   /// holds a string.
	   /// </summary>
	   CP_TIPOPUNTOCONTROLLO = 21300,	// (Integer)	Tipo del punto di controllo.
	   CP_CODICE			 = 21301	// (Stringa)	Codice assegnato dall'utente
    }

    /////////////////////////////////////////////////////////////////////////////
	// SEZIONE_CENTRALE_DATO
	//
	//
	// Comprende l'indice del vettore delle informazioni sulle sezioni centrali
	// (allocato a 7 posti).
	//
	/////////////////////////////////////////////////////////////////////////////
    public enum SEZIONE_CENTRALE_DATO
    {
        /// <summary>
        /// Values are indices into a seven-slot array, so they must stay 0 to 6 and contiguous; a
        /// new entry needs the array enlarged.
        /// </summary>
        SC_PROGRESSIVA		= 0,	// (Real)	Progressiva della sezione centrale
		SC_NOME_BLOCCO		= 1,	// (String)	Nome del blocco che rappresenta la sezione centrale
		SC_PATH_BLOCCO		= 2,	// (String)	Path del file che contiene la definizione del blocco che rappresenta la sezione centrale
		SC_IA_BLOCCO_SX		= 3,	// (ARR_INT)Array che contiene i dati relativi ai punti di inserimento del blocco sezione centrale 
		                            // lato sx.
		SC_IA_BLOCCO_DX		= 4,	// (ARR_INT)Array che contiene i dati relativi ai punti di inserimento del blocco sezione centrale 
		                            // lato dx.
		SC_IA_SUPELEV_SX	= 5,	// (ARR_INT)Array che contiene i dati relativi ai punti di sopraelevazione del blocco sezione centrale 
		                            // lato sx.
		SC_IA_SUPELEV_DX	= 6		// (ARR_INT)Array che contiene i dati relativi ai punti di sopraelevazione del blocco sezione centrale 
								    // lato dx. 
    }

    /////////////////////////////////////////////////////////////////////////////
	// EL_MARGINALE_DATO
	//
	//
	// Comprende l'indice del vettore delle informazioni sugli elementi marginali
	// (allocato a 3 posti).
	//
	/////////////////////////////////////////////////////////////////////////////
    public enum EL_MARGINALE_DATO{
        /// <summary>
        /// Indices into a three-slot array, 0 to 2; they match the first three
        /// SEZIONE_CENTRALE_DATO slots in meaning.
        /// </summary>
        EM_PROGRESSIVA = 0,	// (Real)	Progressiva dell'el. marginale
		EM_NOME_BLOCCO = 1,	// (String)	Nome del blocco che rappresenta l'el. marginale
		EM_PATH_BLOCCO = 2	// (String)	Path del file che contiene la definizione del blocco che rappresenta l'el. marginale
    }

    /////////////////////////////////////////////////////////////////////////////
	// ENUM CP_TIPOPUNTOCONTROLLO
	//
	// Definisce il tipo di un punto di controllo e specifica di fatto anche il
	// sotto-layout dei dati di questo punto di controllo.
	//
	// Il valore del dato del punto di controllo deve corrispondere ad un codice
	// del tipo di punto di controllo definito nella seguente enum, anche se l'id
	// utilizzato per l'enum ? diverso.
	// L'id utilizzato per l'enum equivale a quello del gruppo a cui appartiene il
	// punto di controllo
	/////////////////////////////////////////////////////////////////////////////

    public enum TIPOPUNTICONTROLLO{
        /// <summary>
        /// These ids equal the id of the group that owns the control point; the stored type value
        /// is a different code, so the two must not be compared directly.
        /// </summary>
        CP_ROTAZIONI				= 1500,		// Punto di controllo per l'assegnazione del punto di rotazione.
		CP_SOPRAELEVAZIONI			= 1501,		// Punto di controllo per l'assegnazione delle sopraelevazioni.
		CP_ALLARGAMENTI_STRADA		= 1502,		// Punto di controllo per l'assegnazione degli allargamenti in stradale
		CP_ALLARGAMENTI_FERROVIA	= 1503,		// Punto di controllo per l'assegnazione degli allargamenti di ferrovia
		CP_CORSIE_STRADA			= 1504,		// Punto di controllo per l'assegnazione delle corsie di stradale.
		CP_PUNTI_ASSE				= 1505,		// Punto di controllo per l'assegnazione dei punti dell'asse.
		CP_BANCHINE					= 1506,		// Punto di controllo per l'assegnazione delle banchine.
		CP_MARCIAPIEDI				= 1507,		// Punto di controllo per l'assegnazione dei marciapiedi
		CP_PIATTAFORMA_STRADA		= 1508,		// Punto di controllo per l'assegnazione della piattaforma di stradale.
		CP_PIATTAFORMA_FERROVIA		= 1509,		// Punto di controllo per l'assegnazione della piattaforma di ferrovia.
		/// <summary>
		/// The ids run contiguously from 1500 to 1510; a new type placed at 1511 keeps range checks
		/// valid.
		/// </summary>
		CP_INTERSEZIONI_STRADA		= 1510		// Punto di controllo per l'assegnazione delle intersesioni.
    }


}
