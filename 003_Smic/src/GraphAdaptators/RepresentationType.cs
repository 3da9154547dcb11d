namespace Smic.GraphAdaptators
{
	/// <summary>
	/// Labels shown by their short or their long text.
	/// </summary>
	public enum RepresentationType
	{
		shortRepresentation,
		longRepresentation
	}
}
