using Smic.FormGraphs;
using Smic.Elements;
using Smic.ElementLists;
using Smic.Matrix;
using System.Windows.Forms;
using System.Drawing;

namespace Smic.GraphAdaptators
{
	/// <summary>
	/// abstract base class to display all histogramme
	/// </summary>

	public abstract class GraphAdaptatorHisto : GraphAdaptator //abstract class 
	{
		// options, shared by every histogram and kept until the user changes them
		protected static bool _showLabels = true;   // draw histogram labels setting
		protected static bool _showShadows = true;  // draw histogram shadows setting
		protected static bool _showGradients = true; // draw histogram gradients setting
		protected static bool _showGrid = true;       // draw histogram grid setting
		protected static bool _highQualityRendering = true;//high quality rendering setting

		// font
		protected static Font _font = new Font("Arial", 8);//font setting

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="project"></param>
		public GraphAdaptatorHisto(Project project) : base(project)
		{
		}

		/// <summary>
		/// takes an eventual callback from the log scale option.
		/// </summary>
		/// <returns></returns>
		public override FormGraph FormGraphObject()
		{
			// While the form is open it is reused; otherwise a new one is built, registered with
			// the project and returned.
			if(_isOpen)
				return _formGraph;
			else
			{					
				FormGraphHisto formGraph = new FormGraphHisto(_project, this, FormTitle);
				formGraph.Copyright = _project.Copyright;
				formGraph.PropertyDelegate = new FormGraphHisto.HistoPropertyDelegate(_project.PropertyConfiguration);
				if((_project.ParentForm != null)&& (_showFormGraph == true))
					formGraph.MdiParent = _project.ParentForm;			
				_formGraph = formGraph;
				_project.ObservedObjectAdd(GetType(), this);
				return _formGraph;
			}
		}
		

		/// <summary>
		/// show labels setting
		/// </summary>

		public static bool ShowLabels
		{
			get
			{
				return _showLabels;
			}
			set
			{
				_showLabels = value;
			}
		}

		/// <summary>
		/// show shadows setting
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

		/// <summary>
		/// show gradients setting
		/// </summary>

		public static bool ShowGradients
		{
			get
			{
				return _showGradients;
			}

			set
			{
				_showGradients = value;
			}
		}

		/// <summary>
		/// show grid setting
		/// </summary>

		public static bool ShowGrid
		{
			get
			{
				return _showGrid;
			}

			set
			{
				_showGrid = value;
			}
		}

		/// <summary>
		/// high quality rendering setting
		/// </summary>

		public static bool HighQualityRendering
		{
			get
			{
				return _highQualityRendering;
			}

			set
			{
				_highQualityRendering = value;
			}
		}
		
		/// <summary>
		/// font attribut : all histo have the same font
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
	}
}
