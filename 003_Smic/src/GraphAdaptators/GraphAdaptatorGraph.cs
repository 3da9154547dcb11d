using System.Drawing;
using Smic.FormGraphs;
using Smic.Elements;
using Smic.ElementLists;
using Smic.ElementLists.OtherElements;
using System.Windows.Forms;

namespace Smic.GraphAdaptators
{
	/// <summary>
	/// class GraphAdaptatorGraph abstract
	/// </summary>
	public abstract class GraphAdaptatorGraph : GraphAdaptator
	{			
		// options
		protected static bool _highQuality = true;
		protected static bool _showLabelBorder = true;
		protected static bool _showShadows = true;
		protected static bool _showArcValue = true;
		// font
		protected static Font _font;

		// network title notes
		protected string _title;
		protected float _percent;
		protected string[]	_caption;

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="project"></param>

		public GraphAdaptatorGraph(Project project) : base(project)
		{
			// Starts with no caption lines and a percent value of 0.1.
			_caption = new string[0];
			_percent = 0.1f;
			// The font is static, so building any graph adaptator resets the shared font to the
			// project default.
			_font = _project.DefaultFont;
		}

		/// <summary>
		/// high quality rendering setting
		/// </summary>
		public static bool HighQuality
		{
			get
			{
				return _highQuality;
			}
			set
			{
				_highQuality = value;
			}
		}

		/// <summary>
		/// show labels borders inside graph setting
		/// </summary>
		public static bool ShowLabelBorder
		{
			get
			{
				return _showLabelBorder;
			}
			set
			{
				_showLabelBorder = value;
			}
		}

		/// <summary>
		/// show ares shadows inside graph setting
		/// </summary>
		public static bool ShowShadows
		{
			get
			{
				return _showShadows;
			}
			set
			{
				_showShadows = value;
			}
		}

		public float Percent
		{
			get
			{
				return _percent;
			}
			set
			{
				_percent = value;
			}
		}

		/// <summary>
		/// show arcs values inside graph setting
		/// </summary>
		public static bool ShowArcValue
		{
			get
			{
				return _showArcValue;
			}
			set
			{
				_showArcValue = value;
			}
		}

		/// <summary>
		/// font property for graph setting : graph have always the same font
		/// </summary>
		public static Font Font
		{
			get
			{
				return _font;
			}
			set
			{
				_font = value;
			}
		}

		/// <summary>
		/// network title notes 
		/// </summary>
		public string[] Caption
		{
			get
			{
				return _caption;
			}  
			set
			{
				_caption = value;
			}
		} 
	}
}
