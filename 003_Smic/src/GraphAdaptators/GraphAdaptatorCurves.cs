using System.Drawing;
using Smic.FormGraphs;

namespace Smic.GraphAdaptators 
{
	/// <summary>
	/// Generic class which represents all FormGraph complying with mathematics class.
	/// </summary>
	public abstract class GraphAdaptatorCurves : GraphAdaptator 
	{
		// All kind of graphs want the same parameters (display gradient, ...), with these defaults
		// until the user changes them.
		protected static bool _showLabels           = true;
		protected static bool _showShadows          = true;
		protected static bool _showGradients        = true;
		protected static bool _showGrid             = true;
		protected static bool _highQualityRendering = true;
		/// <summary>
		/// This static field hides the base instance Font, so code that reaches the object through
		/// GraphAdaptator reads the other font.
		/// </summary>
		protected static Font _font                 = new Font("Arial", 8);

		public GraphAdaptatorCurves(Project project) : base(project) 
		{
		}

		public override FormGraph FormGraphObject() 
		{
			// A new form is made on every call. Unlike the data grid version, an existing
			// _formGraph is not reused.
			FormGraphCurves formGraphLocal = new FormGraphCurves(_project, this, FormTitle);

			// If ParentForm = null, this is the Batch generation and we don't display the
			// results but send them directly to Word. The boolean _shuwFormGraph is set to false
			//by the Batch function of the FileAdaptator
			if (_project.ParentForm != null && _showFormGraph)
				formGraphLocal.MdiParent = _project.ParentForm;

			_formGraph = formGraphLocal;
			
			// Registering makes the project call UpdateData on changes; FormGraphClosed removes
			// the registration.
			_project.ObservedObjectAdd(this.GetType(), this);

			return _formGraph;
		}
		
		public static bool ShowLabels	 
		{
			get { return _showLabels;}
			set { _showLabels = value;}
		}
		
		public static bool ShowShadows	 
		{
			get { return _showShadows;}
			set { _showShadows = value;}
		}
		
		public static bool ShowGradients 
		{
			get {return _showGradients;}
			set {_showGradients = value;}
		}

		public static bool ShowGrid	 
		{
			get {return _showGrid;}
			set {_showGrid = value;}
		}
		
		public static bool HighQualityRendering 
		{
			get {return _highQualityRendering;}
			set {_highQualityRendering = value;}
		}
		
		public static Font Font 
		{
			get {return _font;}
			set {_font = value;}
		}
	}
}
