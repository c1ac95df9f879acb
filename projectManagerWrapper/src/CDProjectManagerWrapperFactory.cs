using System;
using Quatania.CDFoundationMix;
using Quatania.CADInterfaceMgd;


namespace Quatania.projectManagerWrapper
{
   public abstract class ICDProjectManagerWrapperFactory
   {
        /// <summary>
        /// Ritornai un wrapper di ICCDProjectManager in base al tipo richiesto (nel caso in cui venga implemetata questa feature)
        /// </summary>
        /// <param name="type">Tipo di wrapper richiesto</param>
        public static ICDProjectManagerWrapperFactory getFactory(int type)
        {
            // The type argument is ignored, so every call returns a new CDProjectManagerWrapper
            // factory regardless of its value.
            return new CDProjectManagerWrapperFactory();
        }


        public abstract ICDProjectManagerWrapper getCDProjectManagerWrapper(System.IntPtr ptr);

        public abstract IPropertyPaletteSetWrapper getCDPropertyPaletteSetWrapper(System.IntPtr ptr);

    }
   internal class CDProjectManagerWrapperFactory : ICDProjectManagerWrapperFactory
   {
      public override unsafe ICDProjectManagerWrapper getCDProjectManagerWrapper(global::System.IntPtr ptr) {
         // The pointer is cast and stored as is, with no null check; a zero IntPtr gives a wrapper
         // holding a null native pointer.
         return new CDProjectManagerWrapper((ICCDProjectManager*)ptr.ToPointer());
      }

      public override unsafe IPropertyPaletteSetWrapper getCDPropertyPaletteSetWrapper(global::System.IntPtr ptr)
      {
          // Same as above: the raw palette pointer is wrapped without checks and without taking
          // ownership.
          return new PropertyPaletteSetWrapper((ICPropertyPaletteSet*)ptr.ToPointer());
      }
   }

}
