namespace Quatania.CDFoundationMix.Group
{
	/// <summary>
	/// A group of native objects (vertices of a polyline, platforms of a scenario, polylines of a
	/// frame).
	/// </summary>
	public interface IGroup : ICDObjectMgd
	{
	}
}
