namespace Smic
{
	/// <summary>
	/// An object the project refreshes when the data it shows has changed.
	/// </summary>
	public interface IObserver
	{
		void UpdateData();
	}
}
