using System.Collections;
using System.Windows.Forms;

namespace Smic
{
	/// <summary>
	/// Bubble sort of a list with an ascending comparison, in the direction of Order.
	/// </summary>
	public class Sort
	{
		public delegate int ComparisonDelegate(object first, object second);

		private static SortOrder _order = SortOrder.Ascending;

		/// <summary>
		/// None sorts as Ascending.
		/// </summary>
		public static SortOrder Order
		{
			get { return _order; }
			set { _order = value; }
		}

		public static void BubbleSort(IList list, ComparisonDelegate comparison)
		{
			int direction = _order == SortOrder.Descending ? -1 : 1;
			for (int last = list.Count - 1; last > 0; last--)
			{
				for (int i = 0; i < last; i++)
				{
					if (direction * comparison(list[i], list[i + 1]) > 0)
					{
						object tmp = list[i];
						list[i] = list[i + 1];
						list[i + 1] = tmp;
					}
				}
			}
		}
	}
}
