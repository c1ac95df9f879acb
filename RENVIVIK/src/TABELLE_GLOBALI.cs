namespace RENVIVIK
{
    /// <summary>Dati della tabella dei codici / TG_01</summary>
    public enum TABELLE_GLOBALI
    {
        /// <summary>Numero record CodiciTopografici 1.8.1</summary>
        GRUPPO_RECORD_CODICI = 26096,

        /// <summary>Numero record Tabelle allFrames 1.9.1</summary>
        GRUPPO_RECORD_TAF = 26132,

        /// <summary>path allFrames</summary>
        PATH_TAF= 26153,

        /// <summary>Numero record tabella RecordGPS 1.15.1</summary>
        GRUPPO_RECORD_GPS = 26277,

        /// <summary>Numero record tabella RecordGPS_LatLon 1.15.1</summary>
        GRUPPO_RECORD_GPS_LATLON = 26288,
    };


}
