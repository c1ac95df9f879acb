/*
 * Keeps static, process-wide state for the managed side: the native project manager wrapper, a
 * lazily created CDUtils, the property palette set and a translation dictionary. inizializza must
 * run first; it also hooks assembly resolution so that dependencies load from the CD path, which
 * Utils() can supply only once the wrapper exists. inizializzaPropertyPaletteSet creates the
 * palette set once and shows it on every call. InvokeMethod loads a DLL beside this assembly and
 * calls a public method in it by name.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Quatania.projectManagerWrapper;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;
using System.Threading;
using System.Globalization;

namespace Quatania.ProjectManager
{
    public class CDProjectManager
    {

        private static IntPtr _unmanagedPtr = IntPtr.Zero;

        private static PropertyPaletteSet _propertyPaletteSet = null;

        private static CDUtils _cdUtils = null;
        private static ICDProjectManagerWrapper _projManager = null;

        private static IDizionarioMgd _diz = null;

        public static void inizializza(IntPtr projManagerPtr)
        {
            _diz = IDizionarioFactoryMgd.getFactory().getDizionario("projectManagerMgd.dll");
            // The handler is added on every call, so calling inizializza twice registers it twice.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);

            _unmanagedPtr = projManagerPtr;
            _projManager = ICDProjectManagerWrapperFactory.getFactory(0).getCDProjectManagerWrapper(projManagerPtr);

        }

        /// <summary>
        /// Takes the simple name before the first comma of the full assembly name, e.g. "Foo,
        /// Version=..." becomes "Foo.dll" (a name without a comma is taken whole), and looks for it in the CD path. Returns null when the
        /// file is missing or fails to load, so resolution falls through to the runtime.
        /// </summary>
        private static Assembly CurrentDomain_AssemblyResolve(Object sender, ResolveEventArgs args)
        {
            Assembly a = null;
            int len = args.Name.IndexOf(",");
            String assemblyName = (len < 0 ? args.Name : args.Name.Remove(len)) + ".dll";
            String path = Utils().GetCDPath() + assemblyName;
            if (System.IO.File.Exists(path))
            {
                try
                {
                    a = Assembly.LoadFrom(path);
                }
                catch (Exception ex)
                {
                    // The error is shown to the user, then null is returned.
                    MessageBox.Show(ex.ToString());
                }
            }

            return a;

        }


        public static IntPtr getUnmanagedPtr()
        {
            return _unmanagedPtr;
        }

        public static PropertyPaletteSet getPropertyPaletteSet()
        {
            return _propertyPaletteSet;
        }

        /// <summary>
        /// Only the first call's pointer is used; later calls reuse the existing set, show it again
        /// and return its native pointer.
        /// </summary>
        public static IntPtr inizializzaPropertyPaletteSet(IntPtr propertyPalSetPtr)
        {
            if (_propertyPaletteSet == null)
            {
                _propertyPaletteSet = new PropertyPaletteSet(ICDProjectManagerWrapperFactory.getFactory(0).getCDPropertyPaletteSetWrapper(propertyPalSetPtr));
            }

            _propertyPaletteSet.Show();

            return _propertyPaletteSet.UnmanagedPalSet;
        }

        /// <summary>
        /// Returns null before inizializza; afterwards the same CDUtils instance is returned each
        /// time.
        /// </summary>
        public static CDUtils Utils()
        {
            if (_projManager == null)
                return null;

            if (_cdUtils == null)
                _cdUtils = new CDUtils(_projManager);

            return _cdUtils;
        }

        /// <summary>
        /// True only when the wrapper exists and reports itself initialised.
        /// </summary>
        public static bool IsCDInizializzato()
        {
            if (_projManager != null && _projManager.isInizializzato())
                return true;
            return false;
        }

        /// <summary>
        /// nameStaticMethod is a type name plus a method name, split at its last dot, e.g.
        /// "Ns.Cls.Run" gives type "Ns.Cls" and method "Run". An activationType of "-1" calls the
        /// method with no arguments; any other value is parsed as an int and passed as its single
        /// argument. The target object passed to Invoke is ignored when the method is static.
        /// </summary>
        public static void InvokeMethod(String nameDll, String nameStaticMethod, String activationType)
        {
            String executingAssemblyPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
            // The DLL is looked up in this assembly's own folder, e.g. dir\pm.dll with nameDll
            // a.dll gives dir\a.dll.
            int lastSeparator = executingAssemblyPath.LastIndexOf("\\");
            String assemblyPath = executingAssemblyPath.Remove(lastSeparator + 1) + nameDll;
            if (!System.IO.File.Exists(assemblyPath))
            {
                MessageBox.Show(assemblyPath + _diz.TrMsg(" non trovata."), _diz.TrMsg("Errore"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            int len = nameStaticMethod.LastIndexOf(".");
            String typeName = nameStaticMethod.Remove(len);
            String methodName = nameStaticMethod.Substring(len + 1);

            try
            {

                Assembly dll = Assembly.LoadFrom(assemblyPath);
                MethodInfo method = dll.GetType(typeName).GetMethod(methodName);

                // Only the decimal separator of a clone of the current culture changes, and the
                // thread keeps that culture after the call returns.
                if (Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator != ".")
                {
                    CultureInfo ci = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
                    ci.NumberFormat.NumberDecimalSeparator = ".";
                    Thread.CurrentThread.CurrentCulture = ci;
                }

                if (activationType == "-1")
                {
                    method.Invoke(new object(), null);
                }
                else
                {
                    int att = int.Parse(activationType);
                    method.Invoke(new object(), new object[] { att });
                }

            }
            catch (Exception ex)
            {
                // A missing type or method, a non-numeric activationType or an exception from the
                // invoked method all end in this message box.
                MessageBox.Show(ex.ToString());
            }

        }
    }
}
