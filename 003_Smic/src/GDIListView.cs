/*
 * Holds one shared set of display settings for list windows, reached through the static Instance;
 * the private constructor stops other code from making a second one, and each property only stores
 * its value.
 */
using System.Drawing;

namespace Smic
{
	/// <summary>
	/// Display settings shared by the list windows.
	/// </summary>
	public class GDIListView
	{
		private static GDIListView _instance = new GDIListView();
		private string _copyright;
		private bool _showFontSelectionDialog;
		private Font _font;
		private int _spacing;

		private GDIListView()
		{
		}

		public static GDIListView Instance
		{
			get { return _instance; }
		}

		public string Copyright
		{
			set { _copyright = value; }
		}

		public bool ShowFontSelectionDialog
		{
			set { _showFontSelectionDialog = value; }
		}

		public Font Font
		{
			set { _font = value; }
		}

		public int Spacing
		{
			set { _spacing = value; }
		}
	}
}
