using System.Windows.Forms;

namespace Smic
{
	/// <summary>
	/// Context help: F1 on a window opens the help file at the window's keyword.
	/// </summary>
	public class InterfaceHelp
	{
		private static HelpProvider _helpP;

		/// <summary>
		/// The main window's provider, whose namespace is the help file.
		/// </summary>
		public static HelpProvider HelpP
		{
			get { return _helpP; }
			set { _helpP = value; }
		}

		public static void DynamicHelp(Control control, string keyword)
		{
			_helpP.SetHelpKeyword(control, keyword);
			_helpP.SetHelpNavigator(control, HelpNavigator.KeywordIndex);
			_helpP.SetShowHelp(control, true);
		}
	}
}
