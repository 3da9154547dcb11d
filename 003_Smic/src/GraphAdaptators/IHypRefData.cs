namespace Smic.GraphAdaptators
{
	/// <summary>
	/// A conditional result: the hypothesis the condition is on.
	/// </summary>
	public interface IHypRefData : IHypothesisRef
	{
	}
}
