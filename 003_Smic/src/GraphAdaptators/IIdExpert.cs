/*
 * Adds a read-write integer IdExpert to the types implementing it.
 */
namespace Smic.GraphAdaptators
{
	public interface IIdExpert
	{
		int IdExpert { get; set; }
	}
}
