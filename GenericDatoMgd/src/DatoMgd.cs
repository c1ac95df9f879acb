/*
 * Holds one value in several typed fields next to an integer kind code, tipo, whose kinds the
 * nested TIPO enum lists. Both constructors give every field a zero or empty default, and the
 * second then stores its argument in tipo. getCopia builds an independent copy, except for cdObj.
 */
namespace Quatania.GenericDatoMgd
{
    //DEFINIZIONE STRUTTURA DatoMgd
    public class DatoMgd
    {
        public int tipo;
        public double reale;
        public Point3DMgd punto;
        public int intero;
        public bool booleano;
        public string stringa;
        public IDatiComplex cdObj;
        //terminata definizione
        public DatoMgd()
        {
            this.tipo = 0;
            this.punto = new Point3DMgd();
            this.reale = 0.0;
            this.intero = 0;
            this.booleano = false;
            this.stringa = string.Empty;
            this.cdObj = null;
        }

        public DatoMgd(int t)
        {
            this.tipo = 0;
            this.punto = new Point3DMgd();
            this.reale = 0.0;
            this.intero = 0;
            this.booleano = false;
            this.stringa = string.Empty;
            this.cdObj = null;
            this.tipo = t;
        }
        public DatoMgd getCopia()
        {
            // The nested punto initializer writes into the Point3DMgd that the parameterless
            // constructor creates, so that constructor must keep allocating punto. string.Copy
            // throws on a null stringa. cdObj is copied by reference, so the original and the copy
            // share it.
            return new DatoMgd()
            {
                tipo = this.tipo, 
                booleano = this.booleano,
                intero = this.intero,
                punto = {
                    x = this.punto.x,
                    y = this.punto.y,
                    z = this.punto.z
                },
                reale = this.reale,
                stringa = string.Copy(this.stringa),
                cdObj = this.cdObj
            };
        }

        /// <summary>
        /// Every member after NO is a distinct power of two, so flags can be combined with bitwise
        /// OR. For example, READONLY | CALCOLATO gives 12.
        /// </summary>
        public enum RES
        {
            NO = 0,
            OK = 1,
            READWRITE = 2,
            READONLY = 4,
            CALCOLATO = 8,
            DAMEMORIZZARE = 16, // 0x00000010
            INTERFACCIA = 32, // 0x00000020
            XDATA = 64, // 0x00000040
            YESNO = 128, // 0x00000080
            BIT = 256, // 0x00000100
            READONLYPROFILO = 512, // 0x00000200
            HASICDOBJECT = 1024, // 0x00000400
            HASICRANGE = 2048, // 0x00000800
            ISSEMAFORO = 4096, // 0x00001000
            HASDWGSELECTION = 8192, // 0x00002000
            HASICCOMBO = 16384, // 0x00004000
            ISCOLOR = 32768, // 0x00008000
        }

        /// <summary>
        /// Numbering starts at 1, so the tipo of 0 set by the parameterless constructor matches no
        /// member.
        /// </summary>
        public enum TIPO
        {
            BOOLEANO = 1,
            INTERO = 2,
            REALE = 3,
            STRINGA = 4,
            PUNTO = 5,
            CODBIT = 6,
            CODLIST = 7,
            ANGOLO = 8,
            SEMAFORO = 9,
            BITMAP = 10, // 0x0000000A
            ICDOBJECT = 11, // 0x0000000B
            ANGOLO_GON = 12, // 0x0000000C
        }
    }
}
