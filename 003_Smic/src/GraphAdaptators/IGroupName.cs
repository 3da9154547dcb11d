/*
 * Adds a read-write GroupName string to the types implementing it.
 */
namespace Smic.GraphAdaptators
{
	public interface IGroupName
	{
		string GroupName { get; set; }
	}
}
