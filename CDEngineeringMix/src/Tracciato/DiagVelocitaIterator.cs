/*
 * Stores a native IterVel pointer exactly as passed, with no null check.
 */
namespace Quatania.CDEngineeringMix.Tracciato
{
	class DiagVelocitaIterator:IDiagVelocitaIterator
	{
		unsafe ICCalcoloVelocita.IterVel* _iterVel;
		public unsafe DiagVelocitaIterator(ICCalcoloVelocita.IterVel * iterVel) 
		{ _iterVel=iterVel;}
	}
}
