/*
 * Event data that holds a CD object and its entity id as public fields, with no constructor or
 * checks.
 */
using System;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Windows;
using Quatania.projectManagerWrapper;
using Quatania.CDFoundationMix;
using Quatania.CADInterfaceMgd;

namespace Quatania.ProjectManager
{
    public class CDPropertyPaletteChangedEventArgs : EventArgs
    {
        public ICDObjectMgd obj;
        public IEntityIDMgd objId;
    }
}
