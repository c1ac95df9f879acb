/*
 * Declares a verification scenario that holds a visibility calculation, a speed calculation and a
 * group of platforms, each with a getter and setter, plus a name and saving to a file. Platforms
 * are read, added and removed through an IPiattaformaIterator.
 */
using System;
using Quatania.CDEngineeringMix.Tracciato;
using Quatania.CDEngineeringMix.Visibilita;
using Quatania.CDFoundationMix;
using Quatania.CDFoundationMix.Group;

namespace Quatania.CDEngineeringMix
{
    public enum SelezionaTraEnum
    {
        SEL_DIALOGO=1,		// seleziona mediante dialogo windows gli esistenti
		/// <summary>
		/// Has no explicit value, so it becomes 2, one above SEL_DIALOGO.
		/// </summary>
		TRACCIATO_SINGOLO	// seleziona prendendo quello in uso
    }
    public interface IScenarioVerifica : ICDObjectMgd
    {
        ICalcoloVisibilita getCalcoloVisibilita();

        IGroup getPiattaformeGroup();
        ICalcoloVelocita getCalcoloVelocita();

        void setCalcoloVisibilita(ICalcoloVisibilita calcVis);

        void setPiattaformeContainer(IGroup piattContainer);

        void setCalcoloVelocita(ICalcoloVelocita calcVel);
        int salvaSuFile(String fullFileName);
        IPiattaformaIterator getPiattaformaIterator();
        int EliminaPiattaforma(IPiattaformaIterator Piatt_da_eliminare);
        int AggiungiPiattaforma(IPiattaformaIterator Piatt_da_aggiungere);
        int setNome(String nome);
        String getNome();
    }
}
