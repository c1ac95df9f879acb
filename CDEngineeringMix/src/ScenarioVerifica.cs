/*
 * Casts the shared _cdObj pointer to ICScenarioVerifica and names a new CDEngineeringFactory as
 * this wrapper's factory.
 */
using Quatania.CDFoundationMix;
using Quatania.CDEngineeringMix.Visibilita;

namespace Quatania.CDEngineeringMix
{
	partial class ScenarioVerifica:CDObjectMgd,IScenarioVerifica
	{
		public unsafe ICScenarioVerifica * getPtr() {return (ICScenarioVerifica *) _cdObj;}
		public override ICDFactory getCDObjectFactory() {return new CDEngineeringFactory();}
	}
}
