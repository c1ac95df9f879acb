// Stands in for the CAD program's managed API namespaces that the plug-ins name in using
// directives without calling anything of theirs.
namespace Autodesk.AutoCAD.DatabaseServices { internal static class Namespace { } }
namespace Autodesk.AutoCAD.EditorInput { internal static class Namespace { } }
namespace Autodesk.AutoCAD.Geometry { internal static class Namespace { } }
namespace Autodesk.AutoCAD.Runtime { internal static class Namespace { } }
namespace Autodesk.AutoCAD.Internal { internal static class Namespace { } }
