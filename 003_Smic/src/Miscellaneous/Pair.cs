using System.Drawing;
using HotZones;

namespace Smic.Miscellaneous
{
	/// <summary>
	/// A clickable zone of a drawing: First is its Rectangle, Second the text it stands for.
	/// </summary>
	public class Pair : HotZone
	{
		public Pair(object first, object second) : base((Rectangle)first, second)
		{
		}

		public object First
		{
			get { return Rectangle; }
		}

		public object Second
		{
			get { return Data; }
		}
	}
}
