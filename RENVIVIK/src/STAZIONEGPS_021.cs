namespace RENVIVIK
{
    /// <summary>Dati di una STAZIONEGPS / gruppo SG_02_1</summary>
    public enum STAZIONEGPS_021
    {
        /// <summary>Nome della stazione</summary>
        SG_NOME = 25201,

        /// <summary>Altezza antenna</summary>
        SG_ALTEZZA_ANTENNA = 25202,

        /// <summary>Codice stazione</summary>
        SG_CODICE = 25203,

        /// <summary>Simbolo</summary>
        SG_SIMBOLO = 25204,

        /// <summary>Note</summary>
        SG_NOTE = 25206,

        /// <summary>Tipo ricevitore</summary>
        SG_TIPO_RICEVITORE = 25207,

        /// <summary>Data Inizio</summary>
        SG_DATA_INIZIO=25210,

        /// <summary>Ora inizio</summary>
        SG_ORA_INIZIO=25211,

        /// <summary>Data Fine</summary>
        SG_DATA_FINE=25212,

        /// <summary>Ora fine</summary>
        SG_ORA_FINE=25213,

        /// <summary>Modo rilievo</summary>
        SG_MODO_RILIEVO=25214,

        /// <summary>GDOP</summary>
        SG_GDOP = 25216,

        /// <summary>PDOP</summary>
        SG_PDOP = 25217,
        
        /// <summary>MDOP</summary>
        SG_MDOP = 25218,

        /// <summary>
        /// Single geocentric X component, 25220; the combined geocentric field is
        /// SG_COORDINATE_GEOC (26011), a separate identifier.
        /// </summary>
        SG_X_GEOCENTRICA = 25220,

        /// <summary>
        /// Geocentric Y component, numbered right after X.
        /// </summary>
        SG_Y_GEOCENTRICA = 25221,

        /// <summary>
        /// Geocentric Z component, closing the X/Y/Z run at 25222.
        /// </summary>
        SG_Z_GEOCENTRICA = 25222,

        /// <summary>
        /// Single WGS84 X component, 25223; the combined WGS84 field is SG_COORDINATE_WGS84
        /// (26012).
        /// </summary>
        SG_X_WGS84 = 25223,

        SG_Y_WGS84 = 25224,

        SG_Z_WGS84 = 25225,

        /// <summary>
        /// Orientation angle of the station.
        /// </summary>
        SG_ANGOLO_ORIENTAMENTO = 25226,

        /// <summary>
        /// Orientation code, numbered right after the angle.
        /// </summary>
        SG_CODICE_ORIENTAMENTO = 25227,

        /// <summary>Coordinate geocentriche</summary>
        SG_COORDINATE_GEOC = 26011,


        /// <summary>coordinate sferiche WGS84 (sessacimali)</summary>
        SG_COORDINATE_WGS84 = 26012,

        /// <summary>Identificativo gruppo letture GPS disco</summary>
        SG_GRUPPO_LETTURE_GPS = 26030,

        /// <summary>Nome della stazione prima di modifiche</summary>
        SG_NOMEOLD = 26210,

        /// <summary>Uso interno</summary>
        SG_DOP = 26285,
        
        /// <summary>
        /// WGS84 X in sexagesimal form, in the 26xxx range apart from the 25xxx components.
        /// </summary>
        SG_X_WGS84_SESSAGESIMALI = 26294,
        
        /// <summary>
        /// WGS84 Y in sexagesimal form; there is no Z counterpart.
        /// </summary>
        SG_Y_WGS84_SESSAGESIMALI = 26295,

    };            
}
