/*
 * Base class for map views: it creates and caches a FormGraphPlan and holds the display options.
 * Most options are static, so a value set through any subclass applies to every map view. The
 * title, the percent and the new-window choice belong to each instance. With OpenInNewWindow set,
 * every FormGraphObject call builds a new form, and _formGraph then refers to the latest one.
 */
using System;
using System.Drawing;
using Smic.FormGraphs;

namespace Smic.GraphAdaptators
{
	public abstract class GraphAdaptatorPlan : GraphAdaptator
	{
		public GraphAdaptatorPlan(Project project) : base(project)
		{
			// Percent starts at 1.0 for every new view; the font is filled in only while no view
			// has set it yet.
			_percent = 1.0f;
			if (_font == null)
				_font = _project.DefaultFont;
		}

		protected 	String 	_title;
		protected 	float 	_percent;
		/// <summary>
		/// Static: the first map view sets it to the project default, and the user's choice then
		/// holds for every map view.
		/// </summary>
		protected 	static Font  	_font;
		protected bool _openInNewWindow = false;

		/// <summary>
		/// These options are static and shared by all map views; no instance holds its own copy.
		/// </summary>
		protected static bool _useCut = false;
		protected static bool _highQuality = true;
		protected static bool _showPlanBounds = true;
		protected static bool _showGrid = true;
		protected static bool _showLabelBorder = true;
		protected static bool _showLinks = true;
		protected static bool _showShadows = true;
		protected static RepresentationType  _representation = RepresentationType.shortRepresentation;

		#region Properties
		/// <summary>			
		/// Crée une fenêtre graphique en adéquation avec le type d'objet.
		/// </summary>
		/// <returns>Fenêtre graphique</returns>
		public override FormGraph FormGraphObject()
		{
			// The cached form is reused unless a new window is requested.
			if (_formGraph != null&&!_openInNewWindow)
				return _formGraph;
				
			FormGraphPlan fgp = new FormGraphPlan(_project, this, FormTitle, "", "", _project.Copyright);
			
			fgp.PropertyDelegate = new FormGraphPlan.PlanPropertyDelegate(_project.PropertyConfiguration);
			
			// The form becomes an MDI child only when a parent form exists and the form is to be
			// shown.
			if (_project.ParentForm != null&&_showFormGraph)
				fgp.MdiParent = _project.ParentForm;
			_formGraph = fgp;
			
			// The adaptor is registered with the project again each time a new form is built.
			_project.ObservedObjectAdd(GetType(), this);

			return _formGraph;
		}

		public bool OpenInNewWindow
		{
			get
			{
				return _openInNewWindow;
			}
			set
			{
				_openInNewWindow = value;
			}
		}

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

		public static bool ShowPlanBounds
		{
			get
			{
				return _showPlanBounds;
			}
			set
			{
				_showPlanBounds = value;
			}
		}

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

		public static bool ShowLinks
		{
			get
			{
				return _showLinks;
			}
			set
			{
				_showLinks = value;
			}
		}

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

		public static bool UseCut
		{
			get
			{
				return _useCut;
			}
			set
			{
				_useCut = value;
			}
		}

		/// <summary>
		/// Per instance, unlike the static display options around it; it starts at 1.0 in the
		/// constructor.
		/// </summary>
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

		public static RepresentationType NameRepresentationType
		{
			get
			{
				return _representation;
			}
			set
			{
				_representation = value;
			}
		}
		#endregion
	}
}
