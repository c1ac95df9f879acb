using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDFoundationMix;
using Quatania.CDGeometryMix;
using Quatania.GenericDatoMgd;
using System;
using System.Collections;
using System.Runtime.InteropServices;
/// <summary>
/// Definisce l'interfaccia per una norma.
/// In particolare conterr? tutti i dati e i metodi necessari.
/// </summary>
namespace Quatania.CDEngineeringMix.Norma
{
    public enum UTILITA
{
	NON_RICALCOLARE_TUTTO,
	RICALCOLARE_TUTTO
}

public enum TIPO_DESCRIZIONE_DATO{
	ESTESA_U_MISURA,
	ESTESA,
	BREVE,
	BREVE_U_MISURA,
	U_MISURA,
	STRINGA_VALORE,
	STRINGA_FORMATO,
	STRINGA_FORMATO_U_MISURA,
	STRINGA_DECIMALI
}

/////////////////////////////////////////////////////////////////////////////////
//	ENUMERAZIONE TIPONORMA
/////////////////////////////////////////////////////////////////////////////////
public enum TIPONORMA{
	
	/// <summary>
	/// Railway standards start at -1 and count upward, so RFI1987 is 0 and CIRCUMVESUVIANA is 5; 20
	/// is the railway upper bound.
	/// </summary>
	NORMA_FERROVIARIA = -1,
	RFI1987,
	RFI_AV,
	RFI2006PROGETTAZIONE,
	RFI2006ESISTENTI,
	TRENTINO,
	CIRCUMVESUVIANA,
	/// <summary>
	/// A code below CD_CCODICE_NORMA_FERROVIA_MAX is railway; one above NORMA_STR is road.
	/// </summary>
	CD_CCODICE_NORMA_FERROVIA_MAX=20,

	/// <summary>
	/// Road standards start at 1000; ITADM2001 is 1001, and values 1002 to 1006 are unused before
	/// ROMASRO2001 at 1007.
	/// </summary>
	NORMA_STR = 999,
	ITACNR1980 = 1000,
	ITADM2001,
	ROMASRO2001=1007,
	CD_CCODICE_NORMA_STRADA_MAX=1008
}

public enum GENERALI_DATO{
	TIPONORMA = 1,			// Tipo della norma usata
	TIPOSTRADA_LINEA,		// Tipo della strada o della linea ferroviaria
	NOMENORMA,				// Nome della norma usata
	DESCRIZIONETIPO,		// Descrizione del tipo della norma
	TIPOPERSONALIZZATO,		// Tipo personalizzato
	/// <summary>
	/// CODNORMA jumps to 100, so CODSTRADA_LINEA is 101, matching STCODNORMA and STCODSTRADA.
	/// </summary>
	CODNORMA=100,			// Codice univoco della norma
	CODSTRADA_LINEA,		// Codice della strada o linea

	/// <summary>
	/// The negative markers bound the string, integer and real sections, and stay clear of the
	/// positive data ids.
	/// </summary>
	ENUM_INIZIO_STRINGHE = -1000,
	ENUM_FINE_STRINGHE = -999,
	ENUM_INIZIO_INTERI = -998,
	ENUM_FINE_INTERI = -997,
	ENUM_INIZIO_REALI = -996,
	ENUM_FINE_REALI = -995,
	NORME_BITMAP = -994
}

///////////////////////////////////////////////////////////////////////////////////
//	Elenco di tutti i dati univoci relativi alla norma.
//
//Si sta c ioe' riferendo a tutti i dati di una norma
///////////////////////////////////////////////////////////////////////////////////



public enum STDATO{
	/// <summary>
	/// These three reals are declared above the string range but lie inside the real range 1000 to
	/// 1060.
	/// </summary>
	STCOEFF_RID			= 1032,		// Coefficiente di riduzione misurato sul progetto
	STCOEFF_ARCO		= 1033,		// Coefficiente di aderenza trasversale sugli archi per aumentata velocita'
	STCOEFF_RID_ALL		= 1034,		// Coefficiente di riduzione delle larghezze medie degli allargamenti

	/// <summary>
	/// Each MIN marker shares its value with the first entry, and each MAX is one past the last
	/// defined code, or later to leave room.
	/// </summary>
	STMIN_CD_CCODICE_DATO_STRINGA=1,/////
	/// <summary>
	/// STTIPONORMA equals STMIN_CD_CCODICE_DATO_STRINGA, so a lookup by value can return either
	/// name.
	/// </summary>
	STTIPONORMA		= 1,		// Tipo norma
	STTIPOSTRADA	= 2,		// Tipo strada
	STNOMENORMA		= 3,		//	NOME norma assegnato: puo' essere uno qualsiasi tra
								// quelli definiti in TIPONORMA
	STDESCRIZIONESTRADA = 4,	// Descrizione della strada
	STSTRADAPERSONALIZZATA=5,	// NUOVO Stringa contenente il percorso + nome della strada personalizzata
	STLAYER=6,
	STLIVELLOSERVIZIO=7,
	/// <summary>
	/// Strings use codes 1 to 7, with 8 as the exclusive bound.
	/// </summary>
	STMAX_CD_CCODICE_DATO_STRINGA=8,
	
	STMIN_CD_CCODICE_DATO_INTERO=100,/////
	STCODNORMA		= 100,
	STCODSTRADA		= 101, //(ST) Codice strada: di default ? pari al progr dell'elemento di default. 
	STCARREGGIATE	= 102,		//	Int 	Individua numero di carreggiate
	STCORSIESX		= 103,		//	Int 	numero di corsie sx
	STCORSIEDX		= 104,		//	Int	 	numero di corsie dx
	STTIPOCOEFFADLONG= 105,		//	Tipo della funzione da utilizzare per il calcolo della pendenza longitudinale ammessa:
								// ST_CD_COEFFADERENZALONGITUDINALE
	STCORSIE		= 106,		// Numero di corsie (intero)
	STTIPO_RACCORDO_PROFILO=107,
	/// <summary>
	/// Integers run from 100; codes 108 to 121 are free under the 122 bound.
	/// </summary>
	STMAX_CD_CCODICE_DATO_INTERO=122,


	STMIN_CD_CCODICE_DATO_REALE=1000,/////
	STVELOCITAMINIMA = 1000,
	STVELOCITAMASSIMA = 1001,//(ST) Massima velocita' consentita nel tratto.
	STPENDENZATRASVERSALEMASSIMA = 1002,		// Reale	 	Individua il massimo valore di pendenza trasversale
	STPENDENZATRASVERSALEMINIMA = 1003,			// Reale	 	Individua il minimo valore di pendenza trasversale
	STPENDENZATRASVERSALECORRENTESX = 1004,		// (Reale) 	Individua la pendenza trasversale sx
	STPENDENZATRASVERSALECORRENTEDX = 1005,		// (Reale) 	Individua la pendenza trasversale dx
	STPENDENZALONGITUDINALEMASSIMA = 1006,		// (Reale) 	Massima pendenza longitudinale ammessa.
	STPERCENTUALETRAFFICOPESANTE = 1007,		// (Reale) 	Percentuale di traffico pesante.
	STLARGHEZZACORRENTESX = 1008,				// (Reale) 	Individua la larghezza della corsia sx. 
															// (Due valori: il primo per curva, il secondo per rettifilo).
	STLARGHEZZACORRENTEDX = 1009,				// (Reale) 	Individua la larghezza della corsia dx. 
															// (Due valori: il primo per curva, il secondo per rettifilo).
	STLARGHEZZACORRENTEINTERNASX= 1010,				// (Reale) 	Individua la larghezza della corsia sx confinante con quella dx 
															// per il cambio di corsia. 
															// (Due valori: il primo per curva, il secondo per rettifilo).
	STLARGHEZZACORRENTEINTERNADX= 1011,				// (Reale) 	Individua la larghezza della corsia sx confinante con quella dx 
															// per il cambio di corsia. 
															// (Due valori: il primo per curva, il secondo per rettifilo).
	STCENTROROTAZIONESX = 1012,						// (Reale) 	Individua la progressiva relativa al centro di rotazione rotazioni a sinistra.
	STCENTROROTAZIONEDX = 1013,						// (Reale) 	Individua la progressiva relativa al lato di rotazione a destra.
	STRAGGIO_OLTRE = 1014,							// (Reale)	In curva , nel caso vengano superati i limiti di pendenza trasversale e
															//raggio , vengono alterati la pendenza e il raggio. Questo valore indica il passo con
															//il quale vengono prodotti nuovi punti nel diagramma delle pendenze prima nel tratto di 
															//rettino e poi in curva.

															//I valori di default di STSTEPCURVARID e STSTEPDRRCURVA non risultano sufficientemente
															//restrittivi per tutti i tipi di profilo. Ossia , nel caso del G-7115, viene aggiunto un 
															//ulteriore parametro che ha un valore di default non consentitivo.

	STBANCHINADX = 1015,
	STBANCHINASX = 1016,
	STBANCHINAINTERNADX = 1017,
	STBANCHINAINTERNASX = 1018,
	STMARCIAPIEDEDX = 1019,
	STMARCIAPIEDESX = 1020,
	STALTEZZAOSTACOLOCAMBIOCORSIA = 1021,
	STALTEZZAOSTACOLOARRESTO = 1022,
	STALTEZZAOSTACOLOSORPASSO = 1023,
	/// <summary>
	/// Reals run from 1000; codes 1035 to 1059 are free below 1060.
	/// </summary>
	STMAX_CD_CCODICE_DATO_REALE=1060,


	/// <summary>
	/// Each side allows ten lanes, 0 to 9, so lane n has code base + n, for example 10003 for right
	/// lane 3; the MAX bound is exclusive.
	/// </summary>
	STMIN_CD_CCODICE_DATO_CORSIADX=10000,
	STCORSIADX0		= 10000,//(ST) Dati della geometria della corsia dx: tipo della corsia, larghezza, pendenza, lato esterno.
	STCORSIADX1		= 10001,
	STCORSIADX2		= 10002,
	STCORSIADX3		= 10003,
	STCORSIADX4		= 10004,
	STCORSIADX5		= 10005,
	STCORSIADX6		= 10006,
	STCORSIADX7		= 10007,
	STCORSIADX8		= 10008,
	STCORSIADX9		= 10009,
	STMAX_CD_CCODICE_DATO_CORSIADX=10010,

	/// <summary>
	/// Left lanes use the same layout with base 20000, so left lane 7 is 20007.
	/// </summary>
	STMIN_CD_CCODICE_DATO_CORSIASX=20000,
	STCORSIASX0		= 20000,//(ST) Come in STCORSIADX.
	STCORSIASX1		= 20001,
	STCORSIASX2		= 20002,
	STCORSIASX3		= 20003,
	STCORSIASX4		= 20004,
	STCORSIASX5		= 20005,
	STCORSIASX6		= 20006,
	STCORSIASX7		= 20007,
	STCORSIASX8		= 20008,
	STCORSIASX9		= 20009,
	STMAX_CD_CCODICE_DATO_CORSIASX=20010
};

public enum FRDATO{ // Campi relativi ai parametri della funzione di riduzione.
	FRMIN_CD_CCODICE_DATO_STRINGA=1,
	FRMAX_CD_CCODICE_DATO_STRINGA=6,

	FRMIN_CD_CCODICE_DATO_INTERO=100,
	FRMAX_CD_CCODICE_DATO_INTERO=103,

	FRMIN_CD_CCODICE_DATO_REALE=1000,
	/// <summary>
	/// The minimum speed code (1006) is higher than the maximum (1005); do not assume ascending
	/// order.
	/// </summary>
	FRVELOCITAMINIMA=1006,
	FRVELOCITAMASSIMA=1005,
	FRMAX_CD_CCODICE_DATO_REALE=1160
}

public enum COSTANTI_IS_A{ // Valori per di IS_A multistruttura
	/// <summary>
	/// NORMA_STRADALE at 999 matches NORMA_STR; later members count up from 2000, so
	/// ST_STRADA_UNICA_CORSIA is 2001.
	/// </summary>
	NORMA_STRADALE = 999,
	NORMA_STRADALE_ITALIANA = 2000,
	ST_STRADA_UNICA_CORSIA,
	ST_STRADA_2_O_PIU_CORSIE_SENSO_MARCIA,
	IS_STANDARD,
	IS_POSSIBILE_SORPASSO,
	IS_STRADA_CON_DIAGRAMMA_VEL
}

/// <summary>
/// A plain result record for one standard check, with the current value, the limit, the outcome and
/// its text.
/// </summary>
public class VerificaMgd
{
	public enum TipoVerifica{
		RAGGIO_MINIMO_ALTIMETRIA  = 1,
		PENDENZA_MASSIMA_ALTIMETRIA = 2,
		SVILUPPO_MINIMO_LIVELLETTA = 3,
		SVILUPPO_MINIMO_RACCORDO_ALTIMETRIA = 4
	};

	//stringa di visualizzazione delle verifiche di norma
	public String descVerifica;

	public Double valCorrente;
	public Double valLimite;

	/// <summary>
	/// tipoValore is an int, with no link in the type to TipoVerifica.
	/// </summary>
	public int tipoValore;

	/// <summary>
	/// SCONOSCIUTO is -1, so NO is 0, OK is 1, LIMITE is 2 and SCONSIGLIATO is 3.
	/// </summary>
	public enum TIPO_RISULTATO{
		SCONOSCIUTO = -1,
		NO,
		OK,
		LIMITE,
		SCONSIGLIATO
	}

	/// <summary>
	/// risVerifica holds a TIPO_RISULTATO value as an int.
	/// </summary>
	public int risVerifica;

	public String stringaRisultato;
	/// <summary>
	/// codiceVerifica holds a TipoVerifica value, starting at 1.
	/// </summary>
	public int codiceVerifica;
};

// ///////////////////////////////////////////////////////////////////////
//	CALCOLADATO :: Define parameter of calcolaDato method
// ///////////////////////////////////////////////////////////////////////
public enum CALCOLADATO{
		/// <summary>
		/// Function code for calcolaDato; it computes the minimum profile radius.
		/// </summary>
		F_CalcolaRaggioMinimoProfilo = 13
};

public enum FrammentoCompilazioneEnum
{			
	COMPILAZIONE_FRAMMENTO_RAGGIO	= 0,
	COMPILAZIONE_FRAMMENTO_GRADIENTE= 1
};

public enum FrammentoCompilazioneStradeEnum
{
	COMPILAZIONE_FRAMMENTO_STRADE_RAGGIO_MINIMO_ECC		= 0,
	COMPILAZIONE_FRAMMENTO_STRADE_RAGGIO_TAGLIO			= 1,
	COMPILAZIONE_FRAMMENTO_STRADE_GRADIENTE				= 2, 
	COMPILAZIONE_FRAMMENTO_STRADE_PENDENZA_TRASVERSALE	= 3
};

public enum StrumentoEnum
{			
	COMPILAZIONE_VERIFICA_ALTIMETRIA	= 0,
	COMPILAZIONE_VERIFICA_PLANIMETRIA	= 1,
	COMPILAZIONE_VERIFICA_STRADE		= 2,
	COMPILAZIONE_RELAZIONE_STRADE		= 3
};

//Implementazione dell'interfaccia della Norma
	public interface INormaMgd : ICDObjectMgd
    {
//	Implementazione dei metodi necessari.
        void liberaPtr();

	/////////////////////////////////////////////////////////////
	//	METODO 
	//
	//Si sta salvare la norma personalizzata su file usando il personalizzaNorma
	/////////////////////////////////////////////////////////////
        int  SalvaPersonalizzata(int sovrascrivi);

	/////////////////////////////////////////////////////////////
	//	METODO 
	//
	//Fornisce il codice della norma.
	/////////////////////////////////////////////////////////////
        int  getCodNorma();

	/////////////////////////////////////////////////////////////
	//	METODO 
	//
	// imposta il codice della norma.
	//
	// tipo			: int	 Tipo della norma (es.NORMA_DEFAULT)
	//Si sta impostando il codice della norma stessa.
	/////////////////////////////////////////////////////////////
	int  setTipo(int cod);

	/////////////////////////////////////////////////////////////
	//	METODO 
	//Si sta impostando il codice e il nomeNorma della norma stessa.
	/////////////////////////////////////////////////////////////
        int  setTipo(int cod, String nome_persMgd);

	/////////////////////////////////////////////////////////////
	//	METODO 
	//
	// tipo_dato: Enumerazione dato : in GenericDato.h
	// 
	// tipo_descrizione_dato:Enumerazione del tipo di descrizione del 
	// dato richiesto. Es. breve,string-valore,..
	//
	// decimali:  
	//
	//Fornisce la descrizione del dato richiesto della norma.
	//
	//Fornisce la descrizione del dato richiesto della norma.
	//
	//Fornisce la descrizione del dato richiesto della norma.
	/////////////////////////////////////////////////////////////
	String getDescrizioneDato(int tipo_dato);
	
        /// <summary>
        /// tipo_descrizione takes a TIPO_DESCRIZIONE_DATO value.
        /// </summary>
        String getDescrizioneDato(int tipo_dato, 
			int tipo_descrizione);
	
        /// <summary>
        /// decimali sets the decimals used in the formatted value.
        /// </summary>
        String getDescrizioneDato(int tipo_dato, 
			int tipo_descrizione, int decimali);

	/////////////////////////////////////////////////////////////
	//	METODO 
	//
	//Fornisce la lista dei tipi per la norma corrente.
	//
	//Fornisce la lista dei tipi della norma con codice tipo passato come parametro.
	//Ritorna NULL se tipo non valido.
	/////////////////////////////////////////////////////////////
	ArrayList getLISTATIPI();

	/// <summary>
	/// tipo is the standard type code; the result is null when the type is not valid.
	/// </summary>
	ArrayList getLISTATIPIPersonalizzati(int tipo);

	/////////////////////////////////////////////////////////////
	//	METODO 
	/////////////////////////////////////////////////////////////
        int  LeggiDefaultNorma();
        /// <summary>
        /// LeggiDefaultNorma is the counterpart that reads these defaults back.
        /// </summary>
        int  SalvaDefaultNorma();

	/////////////////////////////////////////////////////////////
	//	METODO 
	//
	//Fornisce una copia di se
	//
	// <return> Pointer alla copia.
	/////////////////////////////////////////////////////////////
       ICDObjectMgd getCopia();
	
	/////////////////////////////////////////////////////////////
	//	METODO 
	/////////////////////////////////////////////////////////////
        int  setCNorma_Corrente();
	
	/////////////////////////////////////////////////////////////
	//	METODO 
	//
	// dati_in : valori in input
	// dati_out: valori restituiti 
	/////////////////////////////////////////////////////////////

		///////////////////////////////////////////////////////////////
		/// Metodi di NormaCalcoloDato
		///////////////////////////////////////////////////////////////
			//@name calcolaDato
			//@doc Esegue il calcolo per la funzione richiesta.

			//@mfunc Esegue il calcolo per la funzione richiesta.
			//@rdesc <nl>
			//CD_BD_ERRORE_INTERNO		  =-2;			// Errore interno: controllare numero delle variabili 
															//					          // in/out.<nl>
			//CD_BD_ERRORE_ESECUZIONE	  =-1;		 		// Errore di esecuzione.<nl>
			//CD_BD_ERRORE_CONVERSIONE	  = 0;		 		// Errore di conversione dati.<nl>
			//CD_BD_SUCCESSO			  = 1; 				// Tutto regolare.<nl>
			//CD_BD_INCOMPLETO			  = 2;				// Hai messo pochi parametri in input.<nl>
	int  calcolaDato(int funzione, ArrayList dati_in, ArrayList dati_out);

    };
}
