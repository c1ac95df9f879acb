// Stands in for the CAD program's palette set (Autodesk.AutoCAD.Windows.PaletteSet): a Form
// with one tab a page, raising PaletteActivated when a page is chosen.
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.Windows
{
    [Flags]
    public enum PaletteSetStyles
    {
        ShowPropertiesMenu = 2,
        ShowAutoHideButton = 4,
        ShowCloseButton = 8,
    }

    public partial class Palette
    {
        public string Name { get; set; }
    }

    public partial class PaletteActivatedEventArgs : EventArgs
    {
        public Palette Activated { get; private set; }
        public Palette Deactivated { get; private set; }

        public PaletteActivatedEventArgs(Palette activated, Palette deactivated)
        {
            Activated = activated;
            Deactivated = deactivated;
        }
    }

    public delegate void PaletteActivatedEventHandler(object sender, PaletteActivatedEventArgs e);

    public partial class PaletteSet : Form
    {
        readonly TabControl _tab = new TabControl { Dock = DockStyle.Fill };
        Palette _attiva;
        GCHandle _gc;

        public event PaletteActivatedEventHandler PaletteActivated;

        public PaletteSet(string name)
        {
            Text = name;
            Controls.Add(_tab);
            _tab.SelectedIndexChanged += (s, e) => Attiva();
        }

        /// <summary>
        /// KeepFocus and Style are only stored in this stub and change nothing on the form, whereas
        /// in AutoCAD KeepFocus decides whether the palette set holds the focus and Style decides
        /// which buttons and menu it shows.
        /// </summary>
        public bool KeepFocus { get; set; }
        public PaletteSetStyles Style { get; set; }
        public int Count { get { return _tab.TabPages.Count; } }

        /// <summary>The set's own handle, as the CAD hands it to native code.</summary>
        public IntPtr UnmanagedObject
        {
            get
            {
                if (!_gc.IsAllocated) _gc = GCHandle.Alloc(this);
                return GCHandle.ToIntPtr(_gc);
            }
        }

        public Palette Add(string name, Control control)
        {
            TabPage p = new TabPage(name) { Name = name };
            control.Dock = DockStyle.Fill;
            p.Controls.Add(control);
            _tab.TabPages.Add(p);
            if (_tab.TabPages.Count == 1) Attiva();
            return new Palette { Name = name };
        }

        public void Remove(int index)
        {
            _tab.TabPages.RemoveAt(index);
        }

        /// <summary>Chooses a page, as a click on its tab does.</summary>
        public void Activate(int index)
        {
            if (_tab.SelectedIndex == index) Attiva();
            else _tab.SelectedIndex = index;
        }

        void Attiva()
        {
            Palette prima = _attiva;
            _attiva = _tab.SelectedTab == null ? null : new Palette { Name = _tab.SelectedTab.Name };
            PaletteActivated?.Invoke(this, new PaletteActivatedEventArgs(_attiva, prima));
        }
    }
}
