using Quatania.GenericDatoMgd;

namespace Quatania.CDFoundationMix
{
    /// <summary>
    /// Managed face of an object of the native core (profile, alignment, standard, ...).
    /// </summary>
    public partial interface ICDObjectMgd
    {
        bool isValido();

        int isA(int tipo);

        int getDato(int tipo_dato, DatoMgd datoMgd);

        void liberaPtr();
    }

    /// <summary>
    /// Factory of the managed wrappers of one family of core objects.
    /// </summary>
    public abstract partial class ICDFactory
    {
    }
}
