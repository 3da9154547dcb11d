namespace Smic.GraphAdaptators
{
	/// <summary>
	/// A result shown for one hypothesis, over one group or all experts.
	/// </summary>
	public interface IHypData : IAllExperts, IGroupName, IHypothesisSelected
	{
	}
}
