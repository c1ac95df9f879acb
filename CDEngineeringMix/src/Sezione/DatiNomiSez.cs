namespace Quatania.CDEngineeringMix.Sezione
{
	/// <summary>
	/// Plain data holder with public fields and no validation; the string fields can be null.
	/// </summary>
	public class DatiNomiSez
	{
		public int tipo;        ///< tipo di linea
		public int or;          ///< orizzontale o verticale
		public int pos;         ///< posizione relativa all'intradosso
		public int disprog;     ///< flag di abilitazione per la quotatura
		public int disnome;     ///< flag di abilitazione per la determinazione del progressivo in nomesez
		public int decprog;     ///< numero dei decimali del progressivo
		public int posizione;   ///< posizione del nome
		public int tipoprog;    ///< tipo di quotatura
		public int dislinea;    ///< abilitazione per sottolineatura
		public string prefnome;  ///< prefisso del nome
		public string prefprog;  ///< prefisso del progressivo
		public int disnomesez;  ///< dimensione nomesez
		public double h_testo;    ///< dimensione del testo del nome
		public double sco;        ///< scostamento
		public double lunglinea;  ///< lunghezza linea di sottolineatura
		public double speslinea;  ///< spezzatura sottolineatura
		public string layer_dis;  ///< layer di disegno
	}
}
