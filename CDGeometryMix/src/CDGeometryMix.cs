/*
 * Registers shutdown callbacks, declares fixed-size value types that stand in for native records,
 * defines polyline and point contracts with numeric data keys, and supplies a factory that moves
 * between native object pointers and managed wrappers. A single static lock guards the callback
 * stack both when a handler is pushed and when the stack is walked. The walk runs when the
 * application domain unloads or the process exits. The factory turns an integer type into a
 * wrapped native object, and can hand the native pointer back out of a wrapper.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;
using System.Security.Principal;
using System.Threading;
using Quatania.CADInterfaceMgd;
using Quatania.CDFoundationMix;
using Quatania.CDFoundationMix.Group;
using Quatania.GenericDatoMgd;

namespace CrtImplementationDetails
{
	internal class ModuleUninitializer : Stack
	{
		/// <summary>
		/// Shared by AddHandler and SingletonDomainUnload, so a handler cannot be pushed while the
		/// stack is being enumerated.
		/// </summary>
		private static object @lock;

		/// <summary>
		/// The one instance; its constructor subscribes to the shutdown events, so creating it in
		/// the static constructor arms the callbacks.
		/// </summary>
		internal static ModuleUninitializer _ModuleUninitializer;

		/// <summary>
		/// Prepares the delegate ahead of time so it can run inside a constrained region at
		/// shutdown. Because the container is a Stack, the last handler added is the first one run.
		/// </summary>
		[SecuritySafeCritical]
		internal void AddHandler(EventHandler handler)
		{
			// Records whether Monitor.Enter really acquired the lock, so the finally block only
			// exits a lock that is held.
			bool lockTaken = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				Monitor.Enter(@lock, ref lockTaken);
				RuntimeHelpers.PrepareDelegate(handler);
				this.Push(handler);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(@lock);
				}
			}
		}

		[SecurityCritical]
		static ModuleUninitializer()
		{
			// The lock is assigned before the instance exists, so any AddHandler call made through
			// the instance finds a lock to enter.
			ModuleUninitializer.@lock = new object();
			ModuleUninitializer._ModuleUninitializer = new ModuleUninitializer();
		}

		[SecuritySafeCritical]
		private ModuleUninitializer()
		{
			// One delegate serves both events. Nothing pops the stack, so each event that is
			// raised walks every handler again.
			EventHandler handler = new EventHandler(this.SingletonDomainUnload);
			AppDomain.CurrentDomain.DomainUnload += handler;
			AppDomain.CurrentDomain.ProcessExit += handler;
		}

		/// <summary>
		/// Calls each handler with the event's own source and arguments, newest first, while
		/// holding the lock. If a handler throws, the remaining handlers are skipped, but the
		/// finally blocks still dispose the enumerator and release the lock.
		/// </summary>
		[PrePrepareMethod, SecurityCritical]
		private void SingletonDomainUnload(object source, EventArgs arguments)
		{
			bool lockTaken = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				Monitor.Enter(ModuleUninitializer.@lock, ref lockTaken);
				IEnumerator enumerator = this.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						EventHandler eventHandler = (EventHandler)enumerator.Current;
						eventHandler(source, arguments);
					}
				}
				finally
				{
					// The cast to IDisposable lets the cleanup work whether or not the enumerator
					// supports disposal.
					IDisposable disposable = enumerator as IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(ModuleUninitializer.@lock);
				}
			}
		}
	}
}
/// <summary>
/// Each of these structs reserves the byte size given in StructLayout but declares only one private
/// field, so managed code sees no members to read and can only hold them by value or by pointer.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 36), NativeCppClass, UnsafeValueType]
internal struct OpaqueRecord36
{
	private long ep;
}
[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass]
internal struct OpaqueRecord12
{
	private int er;
}
[StructLayout(LayoutKind.Sequential, Size = 40), NativeCppClass]
internal struct CADDatoArray
{
	private long el;
}
[CLSCompliant(false), StructLayout(LayoutKind.Sequential, Size = 576), NativeCppClass, UnsafeValueType]
public struct CDato
{
	private long et;
}
[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass]
internal struct DiiBlockRefID
{
	private long eg;
}
[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass]
internal struct DiiEntityID
{
	private long ef;
}
[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass]
internal struct DiiPolylineID
{
	private long eh;
}
[StructLayout(LayoutKind.Sequential, Size = 128), NativeCppClass, UnsafeValueType]
internal struct Dii_GeMatrix3d
{
	private double es;
}
[CLSCompliant(false), StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
public struct ICDObject
{
	private long dy;
}
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct ICDObjectConstructor
{
	private long ev;
}
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct ICDObject_Group
{
	private long em;
}
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct ICLRRuntimeHost
{
	private long fc;
}
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct ICPunto
{
	private long ea;
}
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct ICorRuntimeHost
{
	private long fd;
}
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct IUnknown
{
	private long ey;
}
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct _EXCEPTION_POINTERS
{
	private long ew;
}
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass, UnsafeValueType]
internal struct _GUID
{
	private int ee;
}
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass, UnsafeValueType]
internal struct __s_GUID
{
	private int fb;
}
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct __std_exception_data
{
	private long eu;
}
[StructLayout(LayoutKind.Sequential, Size = 36), NativeCppClass, UnsafeValueType]
internal struct _s__RTTIBaseClassDescriptor
{
	private int en;
}
[StructLayout(LayoutKind.Sequential, Size = 20), NativeCppClass]
internal struct _s__RTTIClassHierarchyDescriptor
{
	private int eq;
}
[StructLayout(LayoutKind.Sequential, Size = 36), NativeCppClass]
internal struct _s__RTTICompleteObjectLocator2
{
	private int eo;
}
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct OpaqueRecord8
{
	private long fa;
}
namespace CrtImplementationDetails
{
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
	internal struct LanguageSupport
	{
		private long ez;
	}
}
namespace Quatania.CDGeometryMix
{
	public interface IPolilinea : ICDObjectMgd
	{
		/// <summary>
		/// Numbering runs 22500 to 22503 for POL_LAYER through POL_NUM_VERTEX, then 22505 and
		/// 22506, and 22508 for POL_3DLENGTH. POL_HANDLE fills 22504 even though it is listed last,
		/// and 22507 has no member.
		/// </summary>
		public enum Dato
		{
			POL_LAYER = 22500,
			POL_NAME,
			POL_LENGTH,
			POL_NUM_VERTEX,
			POL_IS_NOT_SIMPLE = 22505,
			POL_IS_CLOSED,
			POL_3DLENGTH = 22508,
			POL_HANDLE = 22504
		}

		IGroup getVertexGroup();

		int updateDrawing();

		int Disegna(out IPolylineIDMgd polyIDMgd, CADDatoArrayMgd datiCadMgd, ITableRecordIDMgd tableRecordMgd);

		IPolilinea invertiCopiaTraslaPolilinea(int inverti, int copia, double offset_X, double offset_Y, double offset_Z);

		void liberaPtr();

		/// <summary>
		/// The angle comes back boxed as ValueType, so callers must unbox it to its concrete
		/// numeric type.
		/// </summary>
		int XYdaProgsuPoli(double progressiva, Point3DMgd p1, out ValueType angle);

		int InterSegPolilinea(CADDatoArrayMgd intersezioniMgd, Point3DMgd p1, Point3DMgd p2);

		/// <summary>
		/// dist and prog_pt_onpoly are also returned boxed as ValueType and need unboxing, while
		/// pt_onpoly is passed in as an object.
		/// </summary>
		int DistPtPoly(Point3DMgd ptin, out ValueType dist, Point3DMgd pt_onpoly, out ValueType prog_pt_onpoly, int is3d);

		int GetEntityId(out IEntityIDMgd id);
	}
	public interface IPunto : ICDObjectMgd
	{
		/// <summary>
		/// Members take the default values 0 to 5 in order, from PUNTO to NDEC_QUOTA.
		/// </summary>
		public enum Dato
		{
			PUNTO,
			SIMBOLO,
			NOME,
			CODICE,
			DESCRIZIONE,
			NDEC_QUOTA
		}

		int Disegna(out IBlockRefIDMgd blockRefID, CADDatoArrayMgd datiCad, ITableRecordIDMgd tableRecord);

		int getPtAdist(double angle, double dist, Point3DMgd nextpt);
	}
}
namespace ICPOLILINEA_NAMESPACE
{
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
	internal struct ICPolilinea
	{
		private long dz;
	}
}
namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
	internal struct exception
	{
		private long ed;
	}
}
namespace Quatania.CDGeometryMix
{
	public class CDGeometryFactory : ICDFactory, IDisposable
	{
		public CDGeometryFactory()
		{
		}

		private void ReleaseManaged()
		{
		}

		/// <summary>
		/// Delegates to the static method, so the instance path and the static path build the same
		/// wrapper.
		/// </summary>
		public override ICDObjectMgd AllocaICDObject(int type)
		{
			return CDGeometryFactory.allocaICDObject(type);
		}

		/// <summary>
		/// Returns null for a null wrapper. Any other object must be a CDObjectMgd, or the cast
		/// throws InvalidCastException; its IntPtr is then turned into a raw ICDObject pointer.
		/// </summary>
		public unsafe static ICDObject* getICDObjectUnwrapped(ICDObjectMgd cdObjMgd)
		{
			if (cdObjMgd == null)
			{
				return null;
			}
			return (ICDObject*)((CDObjectMgd)cdObjMgd).getPtr().ToPointer();
		}

		public unsafe static ICDObjectMgd allocaICDObject(int type)
		{
			// The native object is created from the integer type first and only then wrapped, so
			// the wrapper always refers to a freshly created native instance.
			return CDGeometryFactory.getICDObjectWrapper(Module1.CreateNativeObject(type));
		}

		/// <summary>
		/// Managed cleanup runs only when disposing is true. ReleaseManaged is currently empty, so
		/// no native object is freed here.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.ReleaseManaged();
			}
		}

		/// <summary>
		/// Sealed, so subclasses extend cleanup by overriding Dispose(bool) instead. After that
		/// call, finalization of this object is suppressed.
		/// </summary>
		public sealed override void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
