/*
 * Adds a read-write HypothesisSelected, one Hypothesis, to implementing types.
 */
namespace Smic.GraphAdaptators
{
	public interface IHypothesisSelected
	{
		global::Smic.Elements.Hypothesis HypothesisSelected { get; set; }
	}
}
