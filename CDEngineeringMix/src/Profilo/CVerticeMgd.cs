/*
 * Keeps the vertex pointer as given; getCopia makes a second wrapper over that same pointer.
 */
namespace Quatania.CDEngineeringMix.Profilo
{
	partial class CVerticeMgd:IVerticeMgd
	{
		unsafe ICVertice * vert;
		
		public unsafe CVerticeMgd(ICVertice * v){vert = v;}
		
		public virtual unsafe IVerticeMgd getCopia(){return new CVerticeMgd(vert);}
		
		public unsafe ICVertice * getPtr() {return vert;}
	}
}
