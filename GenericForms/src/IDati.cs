using System.Collections;
using Quatania.GenericDatoMgd;

namespace Quatania.GenericForms
{
	/// <summary>
	/// A record of a generic data table: its fields are read and written through IDatiComplex
	/// by the codes its table lists in getCodiciRecord.
	/// </summary>
	public interface IDatiRecord
	{
		string getDescrizioneDato(int tipo_dato, int tipo_descrizione);
		string getDescrizioneRecord();
		int getTipo();
		int moveAfter(IDatiRecord target);
	}

	/// <summary>
	/// A generic data table: its records are enumerated by the table itself; getCodiciRecord
	/// lists the record fields (DatoMgd: tipo = field kind, intero = code, stringa = caption,
	/// cdObj = an ICombo for a choice field).
	/// </summary>
	public interface IDatiTable
	{
		int Remove(IDatiRecord record);
		IDatiRecord addNew(IDatiRecord beforeThis);
		int getCodiciRecord(ArrayList arrayCodiciMgd, out IParametri parametriMgd, int cmd);
		string getDescrizioneTable();
		int getTipo();
	}

	/// <summary>
	/// The choices of a combo field, as DatoMgd entries (intero = code, stringa = caption).
	/// </summary>
	public interface ICombo
	{
		int getLista(ArrayList items);
	}
}
