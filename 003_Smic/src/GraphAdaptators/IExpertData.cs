namespace Smic.GraphAdaptators
{
	/// <summary>
	/// A result computed for one expert, one group or all experts.
	/// </summary>
	public interface IExpertData : IIdExpert, IGroupName, ITypeSel
	{
	}
}
