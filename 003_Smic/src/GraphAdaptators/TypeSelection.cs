/*
 * The three scopes a result can cover: all experts, one expert, one group.
 */
namespace Smic.GraphAdaptators
{
	public enum TypeSelection
	{
		All,
		Expert,
		Group
	}
}
