/*
 * Adds a read-write HypothesisRef, one Hypothesis, to the types implementing it.
 */
namespace Smic.GraphAdaptators
{
	public interface IHypothesisRef
	{
		global::Smic.Elements.Hypothesis HypothesisRef { get; set; }
	}
}
