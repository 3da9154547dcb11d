namespace Smic
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using global::Smic;
	
	/// <summary>
	/// Base form whose only addition is a small label docked along the bottom edge, so derived
	/// forms lay out their own controls above it.
	/// </summary>
	public class CopyrightedForm : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.Label labelCopyright;
		private System.ComponentModel.Container components = null;

		public CopyrightedForm()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.labelCopyright = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.labelCopyright.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
			this.labelCopyright.Location = new System.Drawing.Point(0, 141);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(186, 16);
			this.labelCopyright.TabIndex = 7;
			this.labelCopyright.Text = " © WELVETEC-QUANENIX-PROB-EXPERT";
			// 
			// CopyrightedForm
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(186, 157);
			this.Controls.Add(this.labelCopyright);
			this.Name = "CopyrightedForm";
			this.Text = "CopyrightedForm";
			this.ResumeLayout(false);

		}
	}
}
