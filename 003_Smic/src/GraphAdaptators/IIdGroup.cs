namespace Smic.GraphAdaptators
{
	/// <summary>
	/// Marks the input grids, which show one expert of a group.
	/// </summary>
	public interface IIdGroup
	{
	}
}
