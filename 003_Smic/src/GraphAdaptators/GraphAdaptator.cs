using System;
using System.Windows.Forms;
using System.Drawing;
using WordDocumentEditor;
using Smic.Matrix;
using Smic.Elements;
using Smic.ElementLists;
using Smic.FormGraphs;
using Smic.Global;

namespace Smic.GraphAdaptators 
{
	/// <summary>
	/// GraphAdaptator is an abstract class, it is the base of the hierarchy of graphic objects.
	/// 
	/// Outputs of the graphs are : 
	/// * FormGraph
	/// * Clipboard
	/// * Word
	/// </summary>
	/// 
	public abstract class GraphAdaptator : IObserver 
	{
		// Data : 
		protected Project	_project;
		/// <summary>
		/// Null until FormGraphObject builds one; FormGraphClosed resets it to null, and the SendTo
		/// methods use null to mean no window is open.
		/// </summary>
		protected FormGraph	_formGraph;
		protected bool		_isOpen      = false;
		/// <summary>
		/// When false, ComputeAndDrawGraph builds the form without showing it. The SendTo methods
		/// set it false only for one export and set it back to true afterwards.
		/// </summary>
		protected bool		_showFormGraph	= true;
		protected string	_formTitle;
		protected string	_defaultTitle;
		/// <summary>
		/// Never below 1, because the setter clamps any smaller value to 1.
		/// </summary>
		protected int		_nbClipboardParts = 1;
		protected float		_wordPageWidth;
		protected float		_wordPageHeight;

		private	Font		_font        = new Font("Arial", 8);
				
		/// <summary>
		/// A project is required: a null project throws InvalidOperationException, because every
		/// other member uses it without checking.
		/// </summary>
		public GraphAdaptator(Project project) 
		{
			// Connect to current project
			if (project != null) _project = project;
			else throw (new InvalidOperationException());
		}

		/// <summary>
		/// Compute internal complete data, observer of Project, C1P1. 
		/// </summary>
		public void UpdateData() 
		{
			// ParentForm is used here without a null check, so UpdateData needs a parent form.
			_project.ParentForm.Cursor = Cursors.WaitCursor;
			ComputeAndDrawGraph();
			_project.ParentForm.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Close the FormGraph.
		/// </summary>
		public void FormGraphClosed() 
		{
			// Removes this adaptor's type from the project's observers so it stops getting
			// UpdateData calls for a form that no longer exists.
			_project.ObservedObjectRemove(this.GetType());
			_formGraph = null;
		}

		/// <summary>
		/// Create a FormGraph stored in member variable if not exist, and return it.
		/// </summary>
		/// <returns></returns>
		public abstract FormGraph FormGraphObject();
		
		/// <summary>
		/// Compute needed Drawing Object and Draw it on a Graphics Object.
		/// </summary>
		protected abstract void ComputeAndDrawGraph();

		public bool ShowFormGraph 
		{
			get { return _showFormGraph; }
			set { _showFormGraph = value; }
		}

		public FormGraph FormGraph 
		{
			get { return _formGraph;}
		}
				
		public Font Font 
		{
			get {return _font;}
			set {_font = value;}
		}
		
		public string FormTitle 
		{
			get {return _formTitle;}
			set {_formTitle = value;}
		}

		/// <summary>
		/// The paramater denotes the number of different graphic results sent to clipboard
		/// </summary>
		public virtual int NbClipboardParts 
		{
			get { return _nbClipboardParts;}
			set { if (value<1) _nbClipboardParts = 1; else  _nbClipboardParts = value;}
		}

		public virtual float WordPageWidth 
		{
			get {return _wordPageWidth;}
			set {_wordPageWidth = value;}
		}

		public virtual float WordPageHeight 
		{
			get {return _wordPageHeight;}
			set {_wordPageHeight = value;}
		}
		
		public bool IsOpen 
		{
			get { return _isOpen;}
			set { _isOpen = value;}
		}

		/// <summary>
		/// Dump FormGraph content in Word Document.
		/// </summary>
		public virtual void SendToWord(DocumentEditor wordEditor) 
		{
			//If formGraph does not exist create it. Draw it then close it
			if (_formGraph == null)	
			{
				_showFormGraph = false;
				// ComputeAndDrawGraph is expected to build _formGraph through FormGraphObject.
				// Without that, the next line throws NullReferenceException.
				ComputeAndDrawGraph();
				_formGraph.SendToWord(wordEditor);
				// The form was made only for this export, so it is closed, deregistered and the
				// flag is restored. An open form, in the else branch, is left as it is.
				_formGraph.Close();
				FormGraphClosed();
				_showFormGraph = true;
			}
			else _formGraph.SendToWord(wordEditor);
		}

		public virtual void SendToWord(DocumentEditor wordEditor, string titleStyle) 
		{
			//If formGraph does not exist create it. Draw it then close it
			if (_formGraph == null)	
			{
				_showFormGraph = false;
				ComputeAndDrawGraph();
				// The title is written only when a temporary form is built. An already open form
				// is sent without the title line.
				wordEditor.SetTextStyle(titleStyle);
				wordEditor.WriteLn(this.FormTitle);
				_formGraph.SendToWord(wordEditor);
				_formGraph.Close();
				FormGraphClosed();
				_showFormGraph = true;
			}
			else _formGraph.SendToWord(wordEditor);
		}
		/// <summary>
		/// Dump FormGraph in clipboard
		/// </summary>
		public virtual void SendToClipboard() 
		{
			// If FormGraph does not exist create it, Draw it then close it.
			if (_formGraph == null)	
			{
				_showFormGraph = false;
				ComputeAndDrawGraph();
				_formGraph.SendToClipboard();
				_formGraph.Close();
				FormGraphClosed();
				_showFormGraph = true;
			}
			else _formGraph.SendToClipboard();
		}
	  
		/// <summary>
		/// Cette fonction permet de convertir les statuts borne min # borne max pour les matrices en 
		/// converti les statuts tres tres faible # tres faible...
		/// pour changer le choix des statuts il suffit de changer les choix des statuts en borne min et borne max
		/// la precision des statuts se modifie elle ultra facilement ce qui permet de faire varier la resolution de l'entree des donnees
		/// </summary>
		protected int ConvertProba(float proba) 
		{
			// Stays 0 for NaN, negative values and values above 1.0, since no range below matches
			// them.
			int status = 0;

			// Maps a probability to a status from 1 to 5 in steps of 0.2, upper bound inclusive.
			// For example, 0.2 gives 1, 0.21 gives 2 and 1.0 gives 5.
			if (proba >= 0f && proba <= 0.2f)
				status = 1;
			else if (proba > 0.2f && proba <= 0.4f)
				status = 2;
			else if (proba > 0.4f && proba <= 0.6f)
				status = 3;
			else if (proba > 0.6f && proba <= 0.8f)
				status = 4;
			else if (proba > 0.8f && proba <= 1.0f)
				status = 5;

			return status;
		}

		//Important pour la conversion des doubles entrees neutre.
		protected int ConvertProba(float proba, float probaSimple) 
		{
			int status = 0;
			// Exact float equality of a nonzero value with its simple probability gives status 6.
			// Zero never does, so 0 always falls through to status 1.
			if (proba == probaSimple && proba != 0 && probaSimple != 0) 
			{
				status = 6; //status neutre double entree 
				return status;
			}
			else 
			{
				if (proba >= 0f && proba <= 0.2f)
					status = 1;
				else if (proba > 0.2f && proba <= 0.4f)
					status = 2;
				else if (proba > 0.4f && proba <= 0.6f)
					status = 3;
				else if (proba > 0.6f && proba <= 0.8f)
					status = 4;
				else if (proba > 0.8f && proba <= 1.0f)
					status = 5;
				return status;
			}
		} 

		/// <summary>
		/// Convert a vector
		/// </summary>
		/// <param name="probaVector">containing original data</param>
		/// <returns>converted vector</returns>
		protected VectorProbabilities ConvertVectorProba(VectorProbabilities probaVector) 
		{
			// The result holds the integer statuses, not probabilities.
			VectorProbabilities vector = new VectorProbabilities(_project, probaVector.Height);
			
			for (int i = 0; i<probaVector.Height; i++)
				vector[i] = ConvertProba(probaVector[i]);
			
			return vector;
		}

		/// <summary>
		/// Convert a matrix
		/// </summary>
		/// <param name="matrixCond">Original matrix containing data</param>
		/// <param name="probaVector">a vector used to convert matrix</param>
		/// <returns>A converted matrix</returns>
		protected MatrixProbabilities ConvertMatrixProba(MatrixProbabilities matrixCond, VectorProbabilities probaVector) 
		{
			MatrixProbabilities matrix = new MatrixProbabilities(_project, matrixCond.Height);
	
			if (probaVector != null) 
			{
				// The matrix is assumed square with Height rows and columns, and probaVector must
				// have at least Height entries.
				for (int i=0; i<matrixCond.Height; i++)
					for (int j=0; j<matrixCond.Height; j++)
					{
						// Off-diagonal cells are compared with the row's simple probability so
						// that an unchanged value becomes status 6. The diagonal is converted
						// plainly.
						if (i!=j) matrix[i,j] = ConvertProba(matrixCond[i,j], probaVector[i]);
						else matrix[i,j] = ConvertProba(matrixCond[i,j]);
					}
				}
				else 
				{
					for (int i=0; i<matrixCond.Height; i++)
						for (int j=0; j<matrixCond.Height; j++)
							matrix[i,j] = ConvertProba(matrixCond[i,j]);
				}
			
			return matrix;
		}
	}
}
