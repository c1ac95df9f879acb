// Stands in for the CAD program's managed interface (Quatania.CADInterfaceMgd): the ids of
// drawing objects and the entity, table and general utilities the plug-ins call, with the
// enumerations of codes they pass. The work is done on the in-memory drawing (CADDrawing).
using Quatania.GenericDatoMgd;

namespace Quatania.CADInterfaceMgd
{
    public partial interface IIdMgd
    {
        /// <summary>Codes of the properties (entity layer, RGB colour, data-table xdata) and tables.</summary>
        public enum EType
        {
            EE_IT_Layer = 2,
            EE_ENT_Layer = 8,
            EE_ENT_Colore = 62,
            EE_DT_Name = 1001,
            EE_ENT_Colore_R = 10201,
            EE_ENT_Colore_G = 10202,
            EE_ENT_Colore_B = 10203,
        }

        bool IsNull();
        bool IsValid();
        int GetAsciiHandle(ref string handle);
        string GetAsciiHandle();
    }

    public partial interface IEntityIDMgd : IIdMgd
    {
        /// <summary>Fills the codes asked for in dati; returns how many it filled.</summary>
        int GetDato(CADDatoArrayMgd dati);
        int SetDato(CADDatoArrayMgd dati);
        /// <summary>Copies the xdata of the application into dati; returns the item count.</summary>
        int GetXData(string applicazione, CADDatoArrayMgd dati);
        int SetXData(string applicazione, CADDatoArrayMgd dati);
        int GetGraphicalType();
    }

    public partial interface IPolylineIDMgd : IEntityIDMgd
    {
        int GetVertexes(CADDatoArrayMgd vertici);
    }

    public partial interface IBlockRefIDMgd : IEntityIDMgd { }

    public partial interface ITableRecordIDMgd : IIdMgd
    {
        string GetNome();
    }

    public partial interface ILayerIDMgd : ITableRecordIDMgd { }

    public partial interface IDatabaseMgd
    {
        int GetFileName(ref string fileName);
        int GetLuprec(ref int luprec);
    }

    public partial interface IEntityUtilsMgd
    {
        /// <summary>
        /// Selection set: mode "_X" takes every entity passing the filter, any other mode asks for
        /// handles on the console. Fills ids with the entities; returns their count (0: none or cancelled).
        /// </summary>
        int SSGetEntity(CADDatoArrayMgd ids, string modo, Point3DMgd p1, Point3DMgd p2, CADDatoArrayMgd filtro, int tipo);
        /// <summary>Asks one handle (and optionally the picked point); -1 when cancelled.</summary>
        int SelEntity(string messaggio, out IEntityIDMgd id, out Point3DMgd punto);
        int DrawEntity(out IEntityIDMgd id, int tipo, CADDatoArrayMgd dati);
        int DrawPolyline(out IPolylineIDMgd id, int tipo, CADDatoArrayMgd dati);
        int EraseEntity(IEntityIDMgd id);
    }

    public partial interface ITableUtilsMgd
    {
        int AddLayer(out ILayerIDMgd id, string nome, CADDatoArrayMgd dati, CADDatoArrayMgd retDati = null);
        int FindTableRecordsByNamePrefix(CADDatoArrayMgd nomi, int tabella, string prefisso, CADDatoArrayMgd filtro);
    }

    public partial interface IGeneralUtilsMgd
    {
        int Prompt(string messaggio);
        /// <summary>Asks a point "x,y[,z]" on the console; 0 when cancelled.</summary>
        int GetPoint(Point3DMgd base_, string messaggio, out Point3DMgd punto);
        int GetCurDb(out IDatabaseMgd db);
        int LockCurDoc(bool blocca);
        int Zoom(Point3DMgd p1, Point3DMgd p2, string opzione);
        int UpdateDisplay();
    }

    /// <summary>Items of a selection filter: -4 brackets ("&lt;or" ... "or&gt;"), 0 entity type.
    /// The other codes ask GetDato/GetVertexes for geometry.</summary>
    public enum TIPO_CAD_DATO
    {
        FST_RBRACKET = -4,
        ENTITYNAMEEX = 0,
        LINE_START = 10,
        LINE_END = 11,
        POLYLINE_VERTEXES = 10010,
    }

    public enum TIPO_SSGET
    {
        WITH_ALL_PROPERTY = 10003,
    }

    public enum GRAPHCAL_TYPE
    {
        NONE = 0,
        POINT,
        LINE,
        POLYLINE,
        CIRCLE,
        ARC,
        TEXT,
        SOLID,
        INSERT,
        IMAGE,
    }
}

namespace Quatania.ACADTranslatorMgd
{
    /// <summary>Group codes by name.</summary>
    public static partial class CADGroupCodeValue
    {
        public const int nomeLayer = 8;
        public const int punto1 = 10;
    }
}
