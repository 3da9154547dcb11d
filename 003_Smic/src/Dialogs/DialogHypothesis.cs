using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Smic.Dialogs
{
	/// <summary>
	/// Dialog for the hypothesis settings
	/// </summary>
	public class DialogHypothesis : global::Smic.Dialogs.DialogElement
	{	
		/// <summary>
		/// Private constructor, never used
		/// </summary>
		private DialogHypothesis() : base()
		{
			InitializeComponent();
			this.buttonCancel.Text = XmlLabelHandler.GetMsg("Cancel");
		}
		/// <summary>
		/// Public constructor used to create a new hypothesis
		/// </summary>
		/// <param name="project">Project owner</param>
		public DialogHypothesis (Project project) : base(project,XmlLabelHandler.GetMsg("Hypothesis"))
		{
			InterfaceHelp.DynamicHelp(this,XmlLabelHandler.GetMsg("HypothesesData"));
		}
		/// <summary>
		/// Public constructor for modifying an existing hypothesis
		/// </summary>
		/// <param name="project">Project owner</param>
		/// <param name="hypothesis">Hypothesis to modify</param>
		public DialogHypothesis (Project project,global::Smic.Elements.Hypothesis hypothesis) : base(project,XmlLabelHandler.GetMsg("Hypothesis"),hypothesis)
		{
			InterfaceHelp.DynamicHelp(this,XmlLabelHandler.GetMsg("HypothesesData"));
		}
		/// <summary>
		/// Method executed always when the dialog is shown, no matter what the constructor used
		/// </summary>
		protected override void CommonTasks() 
		{
			//dialog Components Initialisation
			InitializeComponent();
			this._dependance.Add(typeof(global::Smic.GraphAdaptators.GraphAdaptatorHypothesisList));
			InterfaceHelp.DynamicHelp(this,XmlLabelHandler.GetMsg("HypothesesData"));		
		}
		
		/// <summary>
		/// With an existing element the hypothesis is edited in place, and scenarios and results
		/// are not rebuilt. Otherwise a new hypothesis is added, and everything derived from the
		/// list is recomputed.
		/// </summary>
		protected override bool ApplyChanges() 
		{
			if (_element != null)
			{
				// The cast assumes the element given to the editing constructor was a Hypothesis.
				global::Smic.Elements.Hypothesis h = (global::Smic.Elements.Hypothesis)_element;
				h.ShortLabel = this.textBoxShortLabel.Text;
				h.LongLabel = this.textBoxLongLabel.Text;
				h.Description = this.textBoxDescription.Text;
			}
			else
			{ 
				// A null return from Add means nothing was added, so none of the rebuilding below
				// runs.
				if (_project.HypothesisList.Add (new global::Smic.Elements.Hypothesis(this.textBoxShortLabel.Text, this.textBoxLongLabel.Text,this.textBoxDescription.Text))!=null) //on ajoute un element hypothesis a la collection
				{
					//la liste est modifiée, on met a jour les interfaces graphiques
					_project.UpdateBrutData();
					// Old scenarios are cleared before building so none from the previous
					// hypothesis set survive. Results are computed only after the new scenarios
					// exist.
					_project.ScenarioList.Clear();
					_project.BuildScenarios();
					_project.ComputeResults();
	
					((Smic)_project.ParentForm).CloseAllWindows(); //fermeture de toutes les fenetres pour la mise a jour des graphe hiérarchiques
				}
			}
			// Every path returns true; no label is checked here.
			return true;
		}
		
		private void buttonProbability_Click(object sender, EventArgs e)
		{
			
		}


		#region "Intialise Visual Studio .NET Controls"
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonExportWord.Name = "buttonExportWord";
			this.buttonCancel.Name = "buttonCancel";
			this.buttonOK.Name = "buttonOK";
			this.buttonPrint.Name = "buttonPrint";
			this.groupBoxDescription.Location = new System.Drawing.Point(8, 120);
			this.groupBoxDescription.Name = "groupBoxDescription";
			this.groupBoxDescription.Size = new System.Drawing.Size(296, 88);
			this.textBoxDescription.Name = "textBoxDescription";
			this.textBoxDescription.Size = new System.Drawing.Size(280, 64);
			this.groupBoxName.Name = "groupBoxName";
			this.groupBoxName.Size = new System.Drawing.Size(296, 104);
			this.textBoxLongLabel.Multiline = true;
			this.textBoxLongLabel.Name = "textBoxLongLabel";
			this.textBoxLongLabel.Size = new System.Drawing.Size(200, 40);
			this.textBoxShortLabel.Location = new System.Drawing.Point(80, 72);
			this.textBoxShortLabel.Name = "textBoxShortLabel";
			this.labelLongLabel.Name = "labelLongLabel";
			this.labelShortLabel.Location = new System.Drawing.Point(8, 72);
			this.labelShortLabel.Name = "labelShortLabel";
			this.labelCopyright.Name = "labelCopyright";
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(312, 261);
			this.Name = "DialogHypothesis";

		}
		#endregion
	}
}
