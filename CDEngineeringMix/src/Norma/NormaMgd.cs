using Quatania.CDFoundationMix;



namespace Quatania.CDEngineeringMix.Norma
{
	partial class NormaMgd:CDObjectMgd, INormaMgd
	{
		/// <summary>
		/// Reinterprets the base class's native pointer; valid only while this wrapper holds a
		/// CNorma.
		/// </summary>
		public unsafe NORME_NAMESPACE.CNorma * getPtr()
		{
			return (NORME_NAMESPACE.CNorma *) _cdObj;
		}


		/// <summary>
		/// The copy wraps whatever pointer Module1.copiaNorma returns, not this instance's pointer.
		/// </summary>
		public override unsafe ICDObjectMgd getCopia()
		{
			return new NormaMgd( Module1.copiaNorma( getPtr() ) );
		}

		public override ICDFactory getCDObjectFactory(){return new CDEngineeringFactory();}

	}
}
