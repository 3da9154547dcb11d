/*
 * Adds a read-write AllExperts flag to the types implementing it.
 */
namespace Smic.GraphAdaptators
{
	public interface IAllExperts
	{
		bool AllExperts { get; set; }
	}
}
