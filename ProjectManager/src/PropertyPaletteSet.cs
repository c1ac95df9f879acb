/*
 * Wraps an AutoCAD PaletteSet in which each page pairs a HeaderCtrl selection combo with a
 * property control implementing ICDPropertyPalette, while the combo index, lock and visibility
 * live in the native wrapper given to the constructor. The constructor builds the palette set and
 * AddControl adds pages. aggiorna loads the selection-set ids and names into every header and
 * picks the index of the active object; a combo change then passes the chosen entity id to that
 * page's control. _isActivating is raised during aggiorna and palette activation, so a combo
 * change raised meanwhile also passes the wrapper's current CD object. reset empties the lists but
 * leaves the pages in the palette set.
 */
using Autodesk.AutoCAD.Windows;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Quatania.CADInterfaceMgd;
using Quatania.projectManagerWrapper;
using Quatania.CDFoundationMix;

namespace Quatania.ProjectManager
{
    /// <summary>
    /// A page control must meet this contract or AddControl rejects it; a combo change calls
    /// aggiorna with the chosen entity id and either the current CD object or null.
    /// </summary>
    public interface ICDPropertyPalette
    {
        void aggiorna(IEntityIDMgd objId, ICDObjectMgd cdObject);
        event EventHandler OnControlChanged;

        event EventHandler OnCurrentCDObjectChanged;
    }

    public class PropertyPaletteSet
    {
        private PaletteSet palSet = null;

        /// <summary>
        /// Captured once in Crea and returned to native callers through UnmanagedPalSet and
        /// inizializzaPropertyPaletteSet.
        /// </summary>
        private IntPtr unmanagedPalSet = IntPtr.Zero;

        public IntPtr UnmanagedPalSet
        {
            get { return unmanagedPalSet; }
        }

        /// <summary>
        /// Native-side wrapper that stores the current CD object, combo index, lock and visibility;
        /// the properties below only forward to it.
        /// </summary>
        IPropertyPaletteSetWrapper _propPalSet;

        /// <summary>
        /// Set only inside aggiorna and palSet_PaletteActivated; headerCtrl_OnComboChanged reads it
        /// to decide whether to pass the current CD object.
        /// </summary>
        bool _isActivating = false;   // used to coordinate the focus issues between the PaletteSet and the controls


        public PropertyPaletteSet(IPropertyPaletteSetWrapper propPalSet)
        {
            _propPalSet = propPalSet;
            // Utils() returns null until CDProjectManager.inizializza has run, so that call must
            // come before this constructor.
            String iconFilePath = CDProjectManager.Utils().GetCDPath() + "Civil_d.ico";
            Crea(iconFilePath);
        }

        public bool KeepFocus
        {
            get
            {
                return palSet.KeepFocus;
            }
            set
            {
                palSet.KeepFocus = value;
            }
        }

        public int Count
        { 
            get 
            { 
                return palSet.Count; 
            } 
        }

        public ICDObjectMgd getCurrentCDObject()
        {
            return _propPalSet.getCurrentCDObject();
        }

        public void setCurrentCDObject(ICDObjectMgd currentCDObject, Quatania.CDFoundationMix.ICDFactory cdObjectFactory)
        {
            _propPalSet.setCurrentCDObject(currentCDObject, cdObjectFactory);
        }

        /// <summary>
        /// controlList keeps the property controls in add order, so AddControl's return value
        /// indexes it; headerCtrlList maps a page name to its header, whose Tag is the property
        /// control.
        /// </summary>
        ArrayList controlList;
        Dictionary<string, HeaderCtrl> headerCtrlList;
        /// <summary>
        /// Replaced by each aggiorna call and indexed by ComboIndex; it stays null until aggiorna
        /// first runs.
        /// </summary>
        ArrayList insiemeDiSelezioneIds;
        public ArrayList InsiemeDiSelezioneIds { get { return insiemeDiSelezioneIds; } }

        /// <summary>
        /// Returns the new control's index in controlList, or -1 when the palette set is missing or
        /// the control lacks ICDPropertyPalette. Page names must be unique, since a repeated name
        /// makes headerCtrlList.Add throw.
        /// </summary>
        public int AddControl(String name, Control ctrl)
        {
            if (palSet == null)
                return -1;

            if (!((ctrl) is ICDPropertyPalette))
            {
                MessageBox.Show("Il controllo deve implementare l'interfaccia ICDPropertyPalette");
                return -1;
            }


            ContainerControl container = new UserControl();
            container.Dock = DockStyle.Fill;

            // The header receives palSet.Count read before this page is added, so the first page
            // passes 0.
            HeaderCtrl headerCtrl = new HeaderCtrl(palSet.Count);
            headerCtrl.OnComboChanged += headerCtrl_OnComboChanged;
            headerCtrl.Name = name;
            // The Tag holds the property control so headerCtrl_OnComboChanged can reach it from
            // the page name.
            headerCtrl.Tag = ctrl;

            container.Controls.Add(headerCtrl);

            container.Controls.Add(ctrl);


            palSet.Add(name, container);
            headerCtrlList.Add(name, headerCtrl);

            controlList.Add(ctrl);

            // The header sits at the top at full width and the control fills the rest; the anchors
            // keep that split on resize, e.g. a client area 300 high with a 25-high header gives
            // the control 275.
            headerCtrl.Location = new Point(0, 0);
            headerCtrl.Width = container.ClientSize.Width;
            headerCtrl.Anchor = AnchorStyles.Top | AnchorStyles.Left
                        | AnchorStyles.Right;

            ctrl.Location = new Point(0, headerCtrl.Height);
            ctrl.Height = container.ClientSize.Height - headerCtrl.Height;
            ctrl.Width = container.ClientSize.Width;
            ctrl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom
                        | AnchorStyles.Left
                        | AnchorStyles.Right;

            return controlList.Count - 1;
        }

        void containerCtrl_SizeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Creates the palette set, hooks activation, creates both lists and sets style, size and
        /// name; the icon is applied only when its file exists. Always returns 1.
        /// </summary>
        protected int Crea(string iconFilePath)
        {
            palSet = new PaletteSet("Property");
            palSet.PaletteActivated += new PaletteActivatedEventHandler(palSet_PaletteActivated);

            controlList = new ArrayList();
            headerCtrlList = new Dictionary<string, HeaderCtrl>();


            palSet.Style = PaletteSetStyles.ShowPropertiesMenu | PaletteSetStyles.ShowCloseButton | PaletteSetStyles.ShowAutoHideButton;
            palSet.KeepFocus = true;
            palSet.MinimumSize = new System.Drawing.Size(200, 200);
            palSet.Size = new System.Drawing.Size(346, 220);
            palSet.Name = "CDEDIT - Civil Design";

            FileInfo f = new FileInfo(iconFilePath);
            if (f.Exists)
            {

                palSet.Icon = new Icon(iconFilePath);
                
            }

            unmanagedPalSet = palSet.UnmanagedObject;

            return 1;
        }

        public int Show()
        {
            palSet.Visible = true;
            return 1;
        }

        /// <summary>
        /// Replaces the selection set, then searches it for the entry whose ASCII handle matches
        /// objId's, e.g. three ids with the active object second give ComboIndex 1. Every header
        /// then reloads the names with that index and the current lock state. ssIds must be
        /// non-null and hold IEntityIDMgd items.
        /// </summary>
        public void aggiorna(IEntityIDMgd objId, ArrayList ssIds, ArrayList ssNames)
        {
            _isActivating = true;

            insiemeDiSelezioneIds = ssIds;
            // Reset first, so a null id, an empty set or a miss leaves -1 rather than an index
            // from an earlier set.
            ComboIndex = -1;

            if (objId != null && !objId.IsNull())
            {
                int i = 0;

                for (i = 0; i < insiemeDiSelezioneIds.Count; i++)
                {
                    IEntityIDMgd selezionatoId = insiemeDiSelezioneIds[i] as IEntityIDMgd;

                    String handleSelezionato = null;
                    String handleAttivo = null;
                    // Handles are compared as strings, not as id objects; the first match wins.
                    selezionatoId.GetAsciiHandle(ref handleSelezionato);
                    objId.GetAsciiHandle(ref handleAttivo);
                    if (handleSelezionato.Equals(handleAttivo))
                    {
                        ComboIndex = i;
                        break;
                    }
                }
            }

            foreach (KeyValuePair<string, HeaderCtrl> h in headerCtrlList)
            {
                h.Value.caricaComboSelezione(ssNames, ComboIndex);
                h.Value.setLock(Locked);
            }

            _isActivating = false;
        }

        /// <summary>
        /// Stored in the native wrapper rather than in this class; -1 means no entry is selected.
        /// </summary>
        public int ComboIndex
        {
            get
            {
                return _propPalSet.getComboSelectionIndex();
            }
            set
            {
                _propPalSet.setComboSelectionIndex(value);
            }
        }

        public bool Locked
        {
            get
            {
                return
                 Convert.ToBoolean(_propPalSet.isLocked());
            }
            set
            {
                _propPalSet.setLocked(value);
            }
        }

        /// <summary>
        /// Reads and sets the wrapper's visibility flag, not palSet.Visible, which Show sets.
        /// </summary>
        public bool Visible
        {
            get
            {
                return
                    Convert.ToBoolean(_propPalSet.isVisible());
            }
            set
            {
                _propPalSet.setVisible(value);
            }
        }

        /// <summary>
        /// An activation flagged as coming from the native side clears the flag and is ignored
        /// once. Otherwise the activated page's header receives the shared combo index and lock
        /// state, with _isActivating set so a resulting combo change passes the current CD object.
        /// </summary>
        private void palSet_PaletteActivated(Object sender, PaletteActivatedEventArgs e)
        {
            if (_propPalSet.isUnmanagedPaletteActivating() == 1 /*true*/)
            {
                _propPalSet.setUnmanagedPaletteActivating(false);
                return;
            }


            _isActivating = true;
            
            if (e.Activated != null && e.Activated.Name != null)
            {
                HeaderCtrl headerCtrl = null;
                String activatedPalName = e.Activated.Name;

                // TryGetValue leaves headerCtrl null for a page name missing from the map.
                headerCtrlList.TryGetValue(activatedPalName, out headerCtrl);

                // The bounds check keeps -1 or a stale index from selecting past the current
                // selection set; a page without a header (after reset) is left alone.
                if (headerCtrl != null && ComboIndex >= 0 && ComboIndex < InsiemeDiSelezioneIds.Count )
                {
                    headerCtrl.setComboSelezioneIndex(ComboIndex);
                    headerCtrl.setLock(Locked);
                }
            }


            _isActivating = false;

        }


        /// <summary>
        /// Finds the page's property control through the header's Tag and passes it the
        /// selection-set entry at ComboIndex. An index outside the set, including -1, does nothing.
        /// The CD object is passed only while _isActivating is set, otherwise null.
        /// </summary>
        void headerCtrl_OnComboChanged(string paletteName)
        {

            ICDPropertyPalette pal = (ICDPropertyPalette)headerCtrlList[paletteName].Tag;

            if (ComboIndex >= 0 && ComboIndex < InsiemeDiSelezioneIds.Count)
            {                
                ICDObjectMgd cdObj = null;

                if (_isActivating)
                    cdObj = _propPalSet.getCurrentCDObject();
                
                pal.aggiorna((IEntityIDMgd)InsiemeDiSelezioneIds[ComboIndex], cdObj);
            }

        }


        /// <summary>
        /// Clears the children of each property control and empties both lists and the selection
        /// set; pages already in palSet remain until remove deletes them by index.
        /// </summary>
        public void reset()
        {
            foreach(Control c in controlList)
                c.Controls.Clear();


            controlList.Clear();
            headerCtrlList.Clear();
            // The null-conditional covers a reset before any aggiorna, when the selection set is
            // still null.
            insiemeDiSelezioneIds?.Clear();
        }

        public void remove(int index)
        {
            // Does nothing when the palette set does not exist.
            if (palSet != null)
                palSet.Remove(index);
        }
    }


}
