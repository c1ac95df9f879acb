/*
 * Start constructs a raccordiProfilo, and the constructor runs the whole command. It checks the
 * dictionary and that the system is initialised, takes the active object, loads its frame and
 * requires frame type 3 to read the origin. It then builds a road profile with a road norm and
 * opens profiloForm. While the dialog's Seleziona is true, a polyline pick loads a new profile,
 * replaces the dialog's profile, shifts it to local coordinates and reopens the dialog. On OK the
 * profile is shifted back and then either updated in place or drawn new. Native objects are
 * released at the end in every case that gets this far.
 */
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;
using Quatania.ProjectManager;
using Quatania.CADInterfaceMgd;
using Quatania.CDEngineeringMix.Profilo;
using Quatania.CDEngineeringMix.Norma;
using Quatania.CDEngineeringMix.GestOggetto;
using Quatania.GenericDatoMgd;
using Quatania.CADFactoryMgd;


namespace Quatania.raccordiProfiloForm
{
   public class raccordiProfilo
    {
        public static void Start()
        {
            new raccordiProfilo();
        }

        public raccordiProfilo()
        {
            IDizionarioMgd dizionario = IDizionarioFactoryMgd.getFactory().getDizionario("raccordiProfiloForm.dll");
            if (dizionario == null)
            {
                MessageBox.Show("Errore nel caricamento del dizionario");
                return;
            }

            // Returns silently, with no message, when the system is not initialised.
            if (!CDProjectManager.IsCDInizializzato())
                return;

            IEntityIDMgd ent = CDProjectManager.Utils().GetOggettoAttivo();
            if (ent == null)
            {
                MessageBox.Show(dizionario.TrMsg( "Nessun oggetto cartiglio attivo" ));
                return;
            }
            int errore = 0;

            profiloForm dialog = new profiloForm();
            Point3DMgd origine_cartiglio = new Point3DMgd();
            Point3DMgd vettore_traslazione = new Point3DMgd();

            // If the frame does not load as valid, the type check is skipped and the command goes
            // on with that frame still handed to setCartiglio.
            IGestioneOggettoMgd cgo = (IGestioneOggettoMgd)IGestioneOggettoFactoryMgd.getFactory( 4 ).getGestioneOggetto( 4 );
            cgo.caricaDaId(ent);
            if (cgo.isValido())
            {
                if (cgo.getTipoCartiglio() == 3)
                {
                    origine_cartiglio = cgo.getOrigine();
                    // The negated origin becomes the shift into frame-local coordinates.
                    // origine_cartiglio is kept so the OK branch can shift the profile back.
                    vettore_traslazione.x = -origine_cartiglio.x;
                    vettore_traslazione.y = -origine_cartiglio.y;
                    vettore_traslazione.z = -origine_cartiglio.z;
                }
                else
                {
                    MessageBox.Show(dizionario.TrMsg( "Nessun oggetto cartiglio attivo" ));
                    return;
                }
            }

            IProfiloFactoryMgd profiloFactory = IProfiloFactoryMgd.getFactory((int)COSTANTI.PROFILO);
            dialog.profilo = (IProfilo)profiloFactory.getProfilo((int)COSTANTI.PROFILO_STRADALE);
            dialog.profilo.setCartiglio(cgo);
            INormaFactoryMgd normaFactory = INormaFactoryMgd.getFactory(0);
            INormaMgd norma = (INormaMgd)normaFactory.getNorma((int)TIPONORMA.NORMA_STR);
            dialog.profilo.setNorma(norma);

            dialog.tracciatoAssociato = dialog.profilo.getCartiglio().getTracciatoAssociato();
            // The flag marks the profile as being in local coordinates; it is set back to 0 before
            // drawing.
            dialog.profilo.setFlagCoordinateLocali(1);

            // The first display comes before the loop; after each close, the loop repeats only
            // while Seleziona is true.
            dialog.ShowDialog();
            IEntityIDMgd id = null;
            // The entity of the profile held: a failed pick gives it back to id.
            IEntityIDMgd idCaricato = null;
            while (dialog.Seleziona)
            {
                // When nothing is picked, id is null and the dialog simply reopens.
                dialog.profilo.seleziona(out id, dizionario.TrMsg("Selezionare la polilinea di profilo [ESC per nessuna]:"));
                if (id != null)
                {
                    IProfilo profilo;
                    profilo = (IProfilo)profiloFactory.getProfilo((int)COSTANTI.PROFILO_STRADALE);
                    // A result above 0 counts as loaded. A result of exactly 2 also gets a fresh
                    // road norm below.
                    errore = profilo.caricaDaId(id);
                    if (errore > 0)
                    {
                        idCaricato = id;
                        // The previous profile and alignment are released before they are
                        // replaced, because nothing else refers to them afterwards.
                        if (dialog.profilo.isValido())
                        { 
                            dialog.profilo.liberaPtr();
                        }
                        if (dialog.tracciatoAssociato.isValido())
                        {
                            dialog.tracciatoAssociato.liberaPtr();
                        }
                        dialog.profilo = profilo;
                        if (errore == 2)
                        {
                            INormaMgd norma2 = (INormaMgd)normaFactory.getNorma((int)TIPONORMA.NORMA_STR);
                            dialog.profilo.setNorma(norma2);

                        }
                        IGestioneOggettoMgd cgo2 = dialog.profilo.getCartiglio();
                        // A profile in no frame stays in drawing coordinates: no origin to undo on OK.
                        origine_cartiglio = new Point3DMgd();
                        if (cgo2.isValido())
                        {
                            origine_cartiglio = cgo2.getOrigine();
                            vettore_traslazione.x = -origine_cartiglio.x;
                            vettore_traslazione.y = -origine_cartiglio.y;
                            vettore_traslazione.z = -origine_cartiglio.z;
                            // The loaded profile is shifted by the negated origin of its own
                            // frame, and its flag is set to local coordinates, as for the first
                            // profile.
                            dialog.profilo.trasla(vettore_traslazione);
                            dialog.profilo.setFlagCoordinateLocali(1);

                            dialog.tracciatoAssociato = cgo2.getTracciatoAssociato();
                        }
                    }
                    else
                    {
                        // If no pick has loaded so far, idCaricato is still null, so id becomes
                        // null and OK will draw a new profile.
                        id = idCaricato;
                        MessageBox.Show(dizionario.TrMsg( "Profilo selezionato non valido" ));
                    }
                    // The grids are refreshed after every pick that returned an entity, including
                    // a failed load.
                    dialog.popolaDataGrids();
                }
                dialog.ShowDialog();
            }

            if (dialog.DialogResult == DialogResult.OK)
            {
                int ret = 0;
                // This reverses the earlier shift; for an origin of (100, 50, 0), the profile
                // moved by (-100, -50, 0) on loading and now moves by (100, 50, 0).
                dialog.profilo.trasla(origine_cartiglio);
                dialog.profilo.setFlagCoordinateLocali(0);
                // An existing polyline is updated in place only when one was picked and loaded
                // and the original is not to be kept; otherwise a new profile is drawn on the
                // chosen layer.
                if (!dialog.MantieniOriginale() && id != null)
                {
                    // The chosen layer is set through setDato with a null first argument.
                    DatoMgd dato = new DatoMgd((int)COSTANTI.LAYER);
                    dato.stringa = dialog.Layer();
                    ret = dialog.profilo.setDato(null, dato);
                    // This overwrites ret, so only the redraw's result decides whether the error
                    // message appears.
                    ret=dialog.profilo.aggiornaDisegno();
                    // The three arguments are passed as they stand.
                    dialog.profilo.aggiornaDisegnoAltro(-1, -1, 6999);
                }
                else if (dialog.profilo.disegna(dialog.Layer()) != null)
                {
                    // A new drawing counts as a success only when disegna returns an entity.
                    ret = 1;
                }
                if (ret == 0)
                {
                    MessageBox.Show(dizionario.TrMsg( "Errore nel disegno del profilo" ));
                }
                // The alignment is redrawn only when the dialog has flagged a change to its norm.
                if (dialog._normativaTracciatoModificata)
                    dialog.tracciatoAssociato.aggiornaDisegno();
            }
            // Reached after OK or cancel; pointers are released only for objects still valid.
            if (dialog.profilo.isValido())
                dialog.profilo.liberaPtr();
            if (dialog.tracciatoAssociato.isValido())
                dialog.tracciatoAssociato.liberaPtr();
                    
        }
    }
}
