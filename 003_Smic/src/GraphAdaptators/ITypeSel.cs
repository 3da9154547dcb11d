/*
 * Adds a read-write TypeSelection, TypeSel, to the types implementing it.
 */
namespace Smic.GraphAdaptators
{
	public interface ITypeSel
	{
		TypeSelection TypeSel { get; set; }
	}
}
