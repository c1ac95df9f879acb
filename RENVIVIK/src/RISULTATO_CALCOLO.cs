namespace RENVIVIK
{
    /// <summary>Dati di un Risultato Calcolo / RC_00_26</summary>
    public enum RISULTATO_CALCOLO
    {
        /// <summary>Nome </summary>
        RC_NOME = 26243,

        /// <summary>Coordinata X del vertice in Metri</summary>
        RC_X_A = 26244,

        /// <summary>Coordinata Y del vertice in Metri</summary>
        RC_Y_A = 26245,

        /// <summary>Coordinata Z del vertice in Metri</summary>
        RC_Z_A = 26246,

        /// <summary>Errore varianza X </summary>
        RC_ERXX = 26247,

        /// <summary>Errore varianza Y </summary>
        RC_ERYY = 26248,

        /// <summary>Errore varianza Z </summary>
        RC_ERZZ = 26249,

        /// <summary>Errore covarianza X rispetto Y</summary>
        RC_ERXY = 26250,

        /// <summary>Errore covarianza X rispetto Z </summary>
        RC_ERXZ = 26251,

        /// <summary>Errore covarianza Y rispetto Z </summary>
        RC_ERYZ = 26252,

        /// <summary>Errore medio quadratico xx+yy+zz</summary>
        RC_ER_XXYYZZ = 26253,

        /// <summary>Errore medio quadratico percentuale xy+xz+yz</summary>
        RC_ER_XYXZYZ = 26254,

        /// <summary>Coordinata E vertice in metri</summary>
        RC_E_A = 26255,

        /// <summary>Coordinata N vertice in metri</summary>
        RC_N_A = 26256,

        /// <summary>Coordinata Q vertice in metri</summary>
        RC_Q_A = 26257,

        /// <summary>Errore varianza E in mm</summary>
        RC_EREE = 26258,

        /// <summary>Errore varianza N in mm</summary>
        RC_ERNN = 26259,

        /// <summary>Errore varianza Q in mm</summary>
        RC_ERQQ = 26260,

        /// <summary>Errore covarianza E rispetto N in mm</summary>
        RC_EREN = 26261,

        /// <summary>Errore covarianza E rispetto Q in mm</summary>
        RC_EREQ = 26262,

        /// <summary>Errore covarianza N rispetto Q in mm</summary>
        RC_ERNQ = 26263,

        /// <summary>Coordinata X compensata del vertice in Metri</summary>
        RC_X_C = 26264,

        /// <summary>Coordinata Y compensata del vertice in Metri</summary>
        RC_Y_C = 26265,

        /// <summary>Coordinata Z compensata del vertice in Metri</summary>
        RC_Z_C = 26266,

        /// <summary>Coordinata E compensata del vertice in metri</summary>
        RC_E_C = 26267,

        /// <summary>Coordinata N compensata del vertice in metri</summary>
        RC_N_C = 26268,

        /// <summary>Coordinata Q compensata del vertice in metri</summary>
        RC_Q_C = 26269,

        /// <summary>Asse A dell'ellise di confidenza</summary>
        RC_A = 26285,

        /// <summary>Asse B dell'ellise di confidenza</summary>
        RC_B = 26286,

        /// <summary>Angolo Theta dell'ellissi</summary>
        RC_THETA = 26287,
    };
}
