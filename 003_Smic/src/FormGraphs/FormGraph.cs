/*
 * Base window for graph views. It holds the project and an optional adaptator, and takes its title
 * either from a given string or from the adaptator's FormTitle. On closing it notifies the
 * adaptator. The parameterless SendToWord builds a Word document from the project and passes it to
 * the overload, while the other hooks do nothing here.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Smic.Elements;
using Smic.GraphAdaptators;

namespace Smic.FormGraphs
{
	/// <summary>
	/// Summary description for FormGraph.
	/// </summary>
	public class FormGraph : CopyrightedForm, IObserver
	{
		protected Project _project;
		protected GraphAdaptator l=null;

		protected FormGraph()
		{
			InitializeComponent();
		}
		public FormGraph(Project project, GraphAdaptator adaptator, string text)
			: this()
		{
			_project=project;
			l=adaptator;
			this.Text=text;
		}
		public FormGraph(Project project, GraphAdaptator adaptator)
			: this()
		{
			_project=project;
			l=adaptator;
			this.Text=adaptator.FormTitle;
		}
		public FormGraph(Project project, string text)
			: this()
		{
			_project=project;
			this.Text=text;
		}

		public FormGraph(GraphAdaptator adaptator)	: this()
		{
			l=adaptator;
		}

		public virtual void SendToWord()
		{
			SendToWord(_project.CreateWordDocument(true));
		}

		public virtual void SendToWord(WordDocumentEditor.DocumentEditor wordEditor)
		{
		}

		public virtual void SendToClipboard()
		{
		}

		public virtual void UpdateData()
		{
		}

		public virtual void SendToPrinter(Graphics g)
		{
		}
		
		
		private void FormGraph_Closing(object sender, CancelEventArgs e)
		{
			// The check is needed because constructors that take no adaptator leave l null.
			if(l!=null)l.FormGraphClosed();
		}
		public GraphAdaptator GraphAdaptator
		{
			get {return l;}
		}

		#region Form Creation
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormGraph));
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(392, 271);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormGraph";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormGraph_Closing);
		}
		#endregion
	}
}
