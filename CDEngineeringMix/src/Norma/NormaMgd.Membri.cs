/*
 * Wraps a native norm, CNorma. It reads its data, formats data as text, and switches its type.
 * Custom norms live in the static CNorma.Personalizzate table, keyed by name and shared by every
 * wrapper. Default codes live in CNorma.Default, indexed by the norm's Ferroviaria flag. Reads
 * guarded by isValido return 0 or an empty string on an invalid norm, so callers can test the
 * result instead of catching.
 */
using System;
using System.Collections;
using Quatania.CDFoundationMix;
using Quatania.GenericDatoMgd;

namespace Quatania.CDEngineeringMix.Norma
{
	partial class NormaMgd
	{
		public unsafe NormaMgd(NORME_NAMESPACE.CNorma* p) { _cdObj = p; }
		/// <summary>
		/// The int is cast to a native instance type and created through Module1.creaOggetto.
		/// </summary>
		public unsafe NormaMgd(int type) { _cdObj = Module1.creaOggetto((ICDOBJECT.cdistancetypes)type, null); }

		public override unsafe bool isValido() { return _cdObj != null && getPtr()->isValido(); }
		/// <summary>
		/// Release happens only on a valid norm, but the pointer is nulled either way.
		/// </summary>
		public override unsafe void liberaPtr() { if (isValido()) getPtr()->release(); _cdObj = null; }
		public override unsafe int isA(int tipo) { return isValido() ? getPtr()->isA(tipo) : 0; }
		public override unsafe int getDato(int tipo_dato, DatoMgd datoMgd) { return isValido() ? getPtr()->getDato(tipo_dato, datoMgd) : 0; }

		/// <summary>Saves the norm under its own name (overwriting only when asked).</summary>
		public unsafe int SalvaPersonalizzata(int sovrascrivi)
		{
			// The static table is shared by all norms, so saving here is visible to
			// getLISTATIPIPersonalizzati on any wrapper.
			var pers = NORME_NAMESPACE.CNorma.Personalizzate;
			string nome = getPtr()->O.Nome;
			// An existing name with sovrascrivi 0 returns 0 and leaves the table as it is; any
			// non-zero sovrascrivi replaces the entry.
			if (pers.ContainsKey(nome) && sovrascrivi == 0) return 0;
			// Stores what O.Copia() returns under the norm's name, then reports 1.
			pers[nome] = getPtr()->O.Copia();
			return 1;
		}
		public unsafe int getCodNorma() { return getPtr()->getCodNorma(); }
		public unsafe int setTipo(int cod) { return getPtr()->setTipo(cod); }
		public unsafe int setTipo(int cod, String nome_persMgd) { return getPtr()->setTipo(cod, nome_persMgd); }
		/// <summary>
		/// The overloads chain to the full one with ESTESA and 3 decimals.
		/// </summary>
		public String getDescrizioneDato(int tipo_dato) { return getDescrizioneDato(tipo_dato, (int)TIPO_DESCRIZIONE_DATO.ESTESA); }
		public String getDescrizioneDato(int tipo_dato, int tipo_descrizione) { return getDescrizioneDato(tipo_dato, tipo_descrizione, 3); }
		/// <summary>The field's name, its value, or both, as tipo_descrizione asks.</summary>
		public String getDescrizioneDato(int tipo_dato, int tipo_descrizione, int decimali)
		{
			DatoMgd d = new DatoMgd(tipo_dato);
			// An empty string means getDato found nothing for this code.
			if (getDato(tipo_dato, d) == 0) return "";
			// The label depends on the code, and unmatched codes fall back to "Norma".
			string nome = tipo_dato == 22301 ? "Velocità massima" : tipo_dato == 22302 ? "Velocità minima" : tipo_dato == 22185 ? "Tipo raccordo"
				: tipo_dato == (int)STDATO.STPENDENZALONGITUDINALEMASSIMA ? "Pendenza longitudinale massima" : "Norma";
			// A non-empty string value wins; code 22185 shows its integer, and others show the
			// real with decimali digits, e.g. 1.23456 with 3 decimals gives "1.235" in the current
			// culture.
			string valore = d.stringa != "" ? d.stringa : tipo_dato == 22185 ? d.intero.ToString() : d.reale.ToString("F" + decimali);
			// STRINGA_VALORE returns the bare value, while every other kind gets "label: value".
			if (tipo_descrizione == (int)TIPO_DESCRIZIONE_DATO.STRINGA_VALORE) return valore;
			return nome + ": " + valore;
		}
		public unsafe ArrayList getLISTATIPI() { return NORME_NAMESPACE.CNorma.listaTipi(getPtr()->O.Ferroviaria); }
		public ArrayList getLISTATIPIPersonalizzati(int tipo)
		{
			ArrayList l = new ArrayList();
			foreach (var kv in NORME_NAMESPACE.CNorma.Personalizzate)
				if (kv.Value.Codice == tipo) l.Add(new DatoMgd(3) { intero = tipo, stringa = kv.Key });
			return l;
		}
		/// <summary>
		/// Applies the stored default for this norm's kind (railway or not) through setTipo,
		/// returning its result.
		/// </summary>
		public unsafe int LeggiDefaultNorma() { return getPtr()->setTipo(NORME_NAMESPACE.CNorma.Default[getPtr()->O.Ferroviaria]); }
		/// <summary>
		/// Records the current code as the default for its kind; it always reports 1.
		/// </summary>
		public unsafe int SalvaDefaultNorma() { NORME_NAMESPACE.CNorma.Default[getPtr()->O.Ferroviaria] = getPtr()->O.Codice; return 1; }
		public int setCNorma_Corrente() { return isValido() ? 1 : 0; }
		public unsafe int calcolaDato(int funzione, ArrayList dati_in, ArrayList dati_out) { return getPtr()->calcolaDato(funzione, dati_in, dati_out); }
	}
}
