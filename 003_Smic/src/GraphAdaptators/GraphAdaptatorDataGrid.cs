using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using WordDocumentEditor;
using Smic.FormGraphs;
using Smic.Matrix;
using Smic.Elements;
using Smic.ElementLists;
using Smic.Global;
using System;

namespace Smic.GraphAdaptators 
{
	/// <summary>
	/// Generic class which represents all FormGraph complying with data grid class.
	/// </summary>
	public class GraphAdaptatorDataGrid : GraphAdaptator 
	{
		protected	static Font		_font            = new Font("Arial", 8);			
		protected	static bool		_alternating     = true;
		protected	static bool		_legendVisible   = true;
		protected	static bool		_modeProba       = true;
		/// <summary>
		/// The per-part sizes and part counts are filled by AutoNbClipBoardParts. AutoSettings
		/// reads them, so that method must run first.
		/// </summary>
		protected	int				_nbColsPerPart;
		protected	int				_nbRowsPerPart;
		protected	int				_nbColClipboardPart;
		protected	int				_nbRowClipboardPart;
		protected	int				_maxCol = 0;
		protected	int				_maxRow = 0;
		protected	ArrayList		_rowsNameList;
		protected	ArrayList		_colsNameList;
		protected	bool			_readOnly  = true;
		protected	bool			_floatDisplay = true;
		/// <summary>
		/// This is static, so modal display applies to every data grid adaptor at once.
		/// </summary>
		protected	static bool		_isModal = false;
		protected	string			_legend = "";
		protected	static RepresentationType _nameRepresentationType = RepresentationType.shortRepresentation;

		public GraphAdaptatorDataGrid(Project project) : base(project) 	{}

		/// <summary>
		/// Create the graph with its legend.
		/// </summary>
		public GraphAdaptatorDataGrid(string name, string description, Project project, string legend) : base(project)
		{
			_legend = legend;
		}

		/// <summary>
		/// Computes the part count twice, landscape first and then portrait, so the portrait page
		/// size is what remains in WordPageWidth and WordPageHeight. Returns true only if portrait
		/// needs strictly more parts.
		/// </summary>
		public bool BetterInLandscape(DocumentEditor wordEditor) 
		{
			Size wordPageSizeLandscape = wordEditor.GetDrawingZoneInPixels(true); 
			WordPageWidth = wordPageSizeLandscape.Width;
			WordPageHeight = wordPageSizeLandscape.Height;
			AutoNbClipBoardParts();
			int nbPartsInLandscape = NbClipboardParts;

			Size wordPageSize = wordEditor.GetDrawingZoneInPixels(false); 
			WordPageWidth = wordPageSize.Width;
			WordPageHeight = wordPageSize.Height;
			AutoNbClipBoardParts();
			int nbParts = NbClipboardParts;
			
			return (nbParts > nbPartsInLandscape);       
		}

		/// <summary>
		/// Create a FormGraph stored in member variable if not exist, and
		/// add the owner to the project observing list.
		/// </summary>
		public override FormGraph FormGraphObject() 
		{
			// Returns the existing form while _isOpen is set. Note that nothing in this class sets
			// _isOpen.
			if (_isOpen)
				return _formGraph;
			else 
			{
				_formGraph = new FormGraphDataGrid(_project, this);
				if (!_isModal) 
				{
					if (_project.ParentForm != null && _showFormGraph) 
					{
						_formGraph.MdiParent = _project.ParentForm;   
						_formGraph.Show();
					}  
				}
						
				_project.ObservedObjectAdd(this.GetType(), this);
		   
				return _formGraph;
			}
		}

		/// <summary>
		/// Called from ComputeAndDrawGraph.
		/// </summary>
		/// <param name="formGraphDataGrid"></param>
		protected virtual void ComputeAndDrawGraph(FormGraph formGraphDataGrid) 
		{
		}

		/// <summary>
		/// This function in called when creating a GraphAdaptator that need its own FormGraph
		/// which in only visible when in stand alone mode or when the Element is an expert
		/// because in Group and AllExpert Results the FormGraph belongs to the Form Results class.
		/// FormGraph object creation is done by the function FormGraphObject()
		/// you have to redefine FormGraphObject() function if needed.
		/// </summary>
		protected override void ComputeAndDrawGraph() 
		{
			ComputeAndDrawGraph(FormGraphObject()); 
			
			// Modal forms are shown here, after drawing, and only if they are not already visible.
			if (_isModal && _showFormGraph && !_formGraph.Visible)
				_formGraph.ShowDialog();
		}

		/// <summary>
		/// Inject GDI Objects in FormGraph and put it in clipboard.
		/// </summary>
		public void ConstructFormAndPasteEmfToClipBoard() 
		{
			if (_formGraph == null)	
			{
				_formGraph = new FormGraphDataGrid(_project, this);
			}
			ComputeAndDrawGraph(_formGraph);
			
			_formGraph.SendToClipboard();
			_formGraph.Close();
			_formGraph = null;
		}

		//***** Dumping in Word from new easy DataMethod *****//
		public override void SendToWord(DocumentEditor wordEditor) 
		{
			FormGraph formGraph = _formGraph;
			if (_formGraph == null)	
			{
				_formGraph = new FormGraphDataGrid(_project,this);
				((FormGraphDataGrid)_formGraph).WindowState = FormWindowState.Maximized;
				ComputeAndDrawGraph(_formGraph);
			}
			_formGraph.SendToWord(wordEditor);   

			// Only a form made for this export is closed; the user's open window stays, as in
			// the clipboard variant.
			if (formGraph == null)
			{
				_formGraph.Close();
				_formGraph = null;
			}
		}
	
		//this method is called for sending BILAN matrice on clipboard or more generaly
		// in order to paste to word afterwards.
		public void ConstructFormAndPasteEmfToClipBoard(int part) 
		{
			// Remembers whether a form existed before, so that only a temporary form is closed at
			// the end.
			FormGraph formGraph = _formGraph;
			if (_formGraph == null)	
			{
				_formGraph = new FormGraphDataGrid(_project, this);
				((FormGraphDataGrid)_formGraph).WindowState = FormWindowState.Maximized;
				ComputeAndDrawGraph(_formGraph);
			}
			// AutoSettings depends on the part sizes from a previous AutoNbClipBoardParts call.
			AutoSettings(part);					  
			_formGraph.SendToClipboard();

			// In batch mode, close the form and free the memory.
			// If it was a real FormGraph do not close it to keep the system stable
			if (formGraph == null)
			{
				_formGraph.Close();
				_formGraph = null;
			}

	}

		/// <summary>
		/// Parts are numbered from 1 and run row by row. The column block is (part-1) % nbCols and
		/// the row block is (part-1) / nbCols. For example, with 3 column parts, part 5 is column
		/// block 1 and row block 1.
		/// </summary>
		public void AutoSettings(int part) 
		{
			if (_formGraph != null) 
			{
				//calculer le premier et dernier indice de la boucle a partir de _NbClipBoardParts	
				
				if (_nbColClipboardPart == 1) 
				{
					((FormGraphDataGrid)_formGraph).FirstCol = 0;
					((FormGraphDataGrid)_formGraph).LastCol = _nbColsPerPart;
				}	
				else
				{
					((FormGraphDataGrid)_formGraph).FirstCol = _nbColsPerPart * ((part - 1) % _nbColClipboardPart);
					((FormGraphDataGrid)_formGraph).LastCol = _nbColsPerPart * ((part - 1) % _nbColClipboardPart + 1);
				}
				// Clamped so the last part stops at the real column count.
				if (((FormGraphDataGrid)_formGraph).LastCol > _maxCol) ((FormGraphDataGrid)_formGraph).LastCol = _maxCol;
			
				((FormGraphDataGrid)_formGraph).FirstRow = _nbRowsPerPart * ((part-1) / _nbColClipboardPart);
				((FormGraphDataGrid)_formGraph).LastRow = _nbRowsPerPart * ((part-1) / _nbColClipboardPart + 1);
				
				if (((FormGraphDataGrid)_formGraph).LastRow > _maxRow) ((FormGraphDataGrid)_formGraph).LastRow =_maxRow;	
			}				
		}		
		
		public void AutoNbClipBoardParts() 
		{
			// This reads the old form before any creation, so a null value means a temporary form
			// that must be closed at the end.
			FormGraphDataGrid tempForm = (FormGraphDataGrid)_formGraph;
			if (_formGraph == null)	
			{
				_formGraph = new FormGraphDataGrid(_project, this);
				((FormGraphDataGrid)_formGraph).WindowState = FormWindowState.Maximized;
				ComputeAndDrawGraph(_formGraph);
			}
			SizeF rowHeaderSize = ((FormGraphDataGrid)_formGraph).RowHeaderGDISize;
			SizeF colHeaderSize = ((FormGraphDataGrid)_formGraph).ColHeaderGDISize;
			SizeF cellSize = ((FormGraphDataGrid)_formGraph).CellGDISize;
			
			// The space left after the row header. If the header is as wide as or wider than the
			// page, this is zero or negative, and the division below gives infinity or a negative
			// number.
			float surplusWidth = WordPageWidth - rowHeaderSize.Width;
			float surplusHeight = WordPageHeight - colHeaderSize.Height;
			
			_maxRow = ((FormGraphDataGrid)_formGraph).LastRow;
			_maxCol = ((FormGraphDataGrid)_formGraph).LastCol;
			
			// Parts are floor(total cell width / available width) + 1. For example, 20 cells of 50
			// on 600 give floor(1000/600)+1 = 2.
			_nbColClipboardPart = Convert.ToInt32(Math.Floor(cellSize.Width * _maxCol / surplusWidth) + 1);
			_nbRowClipboardPart = Convert.ToInt32(Math.Floor(cellSize.Height*_maxRow / surplusHeight)+1);
							
			if (_nbColClipboardPart == 0) _nbColClipboardPart++;
			if (_nbRowClipboardPart == 0) _nbRowClipboardPart++;
			
			// Ceiling division: 20 columns in 2 parts gives 19/2+1 = 10 per part.
			_nbColsPerPart = (_maxCol - 1) / _nbColClipboardPart + 1;
			_nbRowsPerPart = (_maxRow - 1) / _nbRowClipboardPart + 1;
			
			// The total is every column part combined with every row part. For example, 2 column
			// parts by 3 row parts gives 6 clipboard parts.
			_nbClipboardParts = _nbColClipboardPart * _nbRowClipboardPart;
   
			// In batch mode, close the form and free the memory.
			// If it was a real FormGraph do not close it to keep the system stable
			if (tempForm == null)
			{
				_formGraph.Close();
				_formGraph = null;
			}
		}

		public string Legend 
		{
			get {return _legend;}
			set {_legend = value;}
		}
		
		public static bool ModeProba 
		{
			get {return _modeProba;}
			set {_modeProba = value;}
		}
		
		public static bool LegendVisible 
		{
			get {return _legendVisible;}
			set {_legendVisible = value;}
		}
		
		public static bool Alternating 
		{
			set {_alternating = value;}
			get {return _alternating;}
		}

		public bool ReadOnly 
		{
			get {return _readOnly;}
			set {_readOnly = value;}
		}
		
		public bool FloatDisplay 
		{
			set {_floatDisplay = value;}
			get {return _floatDisplay;}
		}

		public static Font Font 
		{
			get {return _font;}
			set {_font = value;}
		}

		public ArrayList RowsNameList 
		{
			get {return _rowsNameList;}
			set {_rowsNameList = value;}
		}
		
		public ArrayList ColsNameList 
		{
			get {return _colsNameList;}
			set {_colsNameList = value;}
		}
		
		public static bool IsModal 
		{
			get {return _isModal;}
			set {_isModal = value;}
		}
		
		public static RepresentationType NameRepresentationType 
		{
			get {return _nameRepresentationType;}
			set {_nameRepresentationType = value;}
		}
	}
}
