/*
 * Draws a scatter map of text labels on two axes through the origin into a white panel, repainting
 * on every paint and resize. One Draw routine renders to the screen, to a bitmap for the clipboard
 * and to a bitmap pasted into Word. Callers fill the labels with LabelsClear and LabelsAdd, then
 * call UpdateData to repaint. Fonts and display options come from the plan adaptator.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Smic.Elements;
using Smic.ElementLists;
using Smic.GraphAdaptators;

namespace Smic.FormGraphs
{
	/// <summary>
	/// A factor map: each label of LabelsAdd drawn at its coordinates on the two axes, with the
	/// settings and eigenvalue buttons.
	/// </summary>
	public class FormGraphPlan : FormGraph
	{
		public delegate void PlanPropertyDelegate(GraphAdaptator adaptator);
		public delegate void PlanVPDelegate();

		private Panel panelPlan;
		private FlowLayoutPanel panelButtons;
		private Graphic2DTextList _labels = new Graphic2DTextList();
		private string _xLabel, _yLabel, _copyright;
		private PlanPropertyDelegate _propertyDelegate;
		private PlanVPDelegate _vpDelegate;

		public FormGraphPlan(Project project, GraphAdaptator adaptator, string title, string xLabel, string yLabel, string copyright)
			: base(project, adaptator, title)
		{
			_xLabel = xLabel;
			_yLabel = yLabel;
			_copyright = copyright;
			this.panelPlan = new Panel();
			this.panelPlan.Dock = DockStyle.Fill;
			this.panelPlan.BackColor = Color.White;
			this.panelPlan.Paint += new PaintEventHandler(this.panelPlan_Paint);
			this.panelPlan.Resize += new EventHandler(this.panelPlan_Resize);
			this.panelButtons = new FlowLayoutPanel();
			this.panelButtons.Dock = DockStyle.Top;
			this.panelButtons.AutoSize = true;
			FormGraphList.AddButton(panelButtons, XmlLabelHandler.GetMsg("ToolTip.Property"), new EventHandler(this.buttonProperty_Click));
			FormGraphList.AddButton(panelButtons, XmlLabelHandler.GetMsg("GraphAdaptatorDataGridAFCInertie.VP"), new EventHandler(this.buttonVP_Click));
			FormGraphList.AddButton(panelButtons, XmlLabelHandler.GetMsg("ToolTip.ToClipboard"), new EventHandler(this.buttonClipboard_Click));
			FormGraphList.AddButton(panelButtons, XmlLabelHandler.GetMsg("ToolTip.ToWord"), new EventHandler(this.buttonWord_Click));
			this.ClientSize = new Size(600, 480);
			this.Controls.Add(this.panelPlan);
			this.Controls.Add(this.panelButtons);
			// Bringing the plan panel to the front makes it dock last, so it fills the space under
			// the auto-sized button bar.
			this.panelPlan.BringToFront();
		}

		public PlanPropertyDelegate PropertyDelegate
		{
			set { _propertyDelegate = value; }
		}

		public PlanVPDelegate VPDelegate
		{
			set { _vpDelegate = value; }
		}

		public void LabelsClear()
		{
			_labels.Clear();
		}

		public void LabelsAdd(Graphic2DTextList labels)
		{
			_labels.Add(labels);
		}

		public override void UpdateData()
		{
			panelPlan.Invalidate();
		}

		/// <summary>
		/// Screen position of a point of the map inside bound, the map's extent kept in view.
		/// </summary>
		private PointF ToScreen(PointF point, RectangleF bound)
		{
			// The extent is widened to include 0, which keeps the origin, and so both axes, inside
			// the plot area. For example, labels with X from 2 to 6 map over 0..6, so X = 3 lands
			// at half the width.
			float minX = Math.Min(_labels.MinX, 0), maxX = Math.Max(_labels.MaxX, 0);
			float minY = Math.Min(_labels.MinY, 0), maxY = Math.Max(_labels.MaxY, 0);
			// A zero extent becomes 1 to avoid dividing by zero. Because 0 is always included,
			// this happens only when the minimum on that axis is at least 0 and the maximum at
			// most 0.
			float width = maxX - minX == 0 ? 1 : maxX - minX, height = maxY - minY == 0 ? 1 : maxY - minY;
			return new PointF(bound.Left + (point.X - minX) / width * bound.Width,
				bound.Bottom - (point.Y - minY) / height * bound.Height);
		}

		private void Draw(Graphics g, Size size)
		{
			Font font = GraphAdaptatorPlan.Font;
			g.Clear(Color.White);
			if (GraphAdaptatorPlan.HighQuality)
				g.SmoothingMode = SmoothingMode.AntiAlias;
			g.DrawString(this.Text, font, Brushes.Black, 8, 4);
			g.DrawString(_copyright, font, Brushes.Gray, 8, size.Height - font.Height - 4);
			// Margins are 60 pixels on the left, 40 on top, 100 on the right and 60 below. For a
			// 600 by 480 drawing, the plot area is 440 by 380 at (60, 40).
			RectangleF bound = new RectangleF(60, 40, size.Width - 160, size.Height - 100);
			if (_labels.Count == 0 || bound.Width <= 0 || bound.Height <= 0)
				return;
			if (GraphAdaptatorPlan.ShowPlanBounds)
				g.DrawRectangle(Pens.Gray, bound.X, bound.Y, bound.Width, bound.Height);
			PointF origin = ToScreen(new PointF(0, 0), bound);
			Pen axisPen = new Pen(Color.DarkGray);
			// The grid option only makes the axes dashed instead of solid; no separate grid lines
			// are drawn.
			axisPen.DashStyle = GraphAdaptatorPlan.ShowGrid ? DashStyle.Dash : DashStyle.Solid;
			g.DrawLine(axisPen, bound.Left, origin.Y, bound.Right, origin.Y);
			g.DrawLine(axisPen, origin.X, bound.Top, origin.X, bound.Bottom);
			g.DrawString(_xLabel, font, Brushes.Black, bound.Right - g.MeasureString(_xLabel, font).Width, origin.Y + 2);
			g.DrawString(_yLabel, font, Brushes.Black, origin.X + 2, bound.Top);
			foreach (Graphic2DText label in _labels)
			{
				PointF point = ToScreen(label.PointPosition, bound);
				SizeF textSize = g.MeasureString(label.Text, font);
				// Each label box sits up and to the right of its point, offset by 4 pixels. The
				// optional shadow is drawn first, shifted 2 pixels down and right.
				RectangleF box = new RectangleF(point.X + 4, point.Y - textSize.Height - 4, textSize.Width, textSize.Height);
				g.FillEllipse(Brushes.Black, point.X - 2, point.Y - 2, 4, 4);
				if (GraphAdaptatorPlan.ShowShadows)
					g.FillRectangle(Brushes.LightGray, box.X + 2, box.Y + 2, box.Width, box.Height);
				// The per-label brush and pen are built from the label's colours and disposed
				// right after use.
				using (Brush back = new SolidBrush(label.BackColor))
					g.FillRectangle(back, box);
				if (GraphAdaptatorPlan.ShowLabelBorder)
					using (Pen border = new Pen(label.SelectColor))
						g.DrawRectangle(border, box.X, box.Y, box.Width, box.Height);
				g.DrawString(label.Text, font, Brushes.Black, box.Location);
			}
		}

		private Bitmap DrawToBitmap(Size size)
		{
			Bitmap bitmap = new Bitmap(size.Width, size.Height);
			using (Graphics g = Graphics.FromImage(bitmap))
				Draw(g, size);
			return bitmap;
		}

		public override void SendToClipboard()
		{
			Clipboard.SetDataObject(DrawToBitmap(panelPlan.ClientSize), true);
		}

		public override void SendToWord(WordDocumentEditor.DocumentEditor wordEditor)
		{
			Size size = wordEditor.GetDrawingZoneInPixels(false);
			// The Word picture spans the drawing zone's width at a 4:3 ratio; a 640-pixel zone
			// gives a 640 by 480 bitmap. It travels through the clipboard, replacing whatever the
			// clipboard held.
			Clipboard.SetDataObject(DrawToBitmap(new Size(size.Width, size.Width * 3 / 4)), true);
			wordEditor.Paste();
			wordEditor.NewLine();
		}

		#region Events
		private void panelPlan_Paint(object sender, PaintEventArgs e)
		{
			Draw(e.Graphics, panelPlan.ClientSize);
		}

		private void panelPlan_Resize(object sender, EventArgs e)
		{
			// A resize rescales the whole map, so the entire panel is repainted, not only the
			// newly exposed part.
			panelPlan.Invalidate();
		}

		private void buttonProperty_Click(object sender, EventArgs e)
		{
			_propertyDelegate(this.GraphAdaptator);
		}

		private void buttonVP_Click(object sender, EventArgs e)
		{
			_vpDelegate();
		}

		private void buttonClipboard_Click(object sender, EventArgs e)
		{
			SendToClipboard();
		}

		private void buttonWord_Click(object sender, EventArgs e)
		{
			SendToWord(_project.CreateWordDocument(true));
		}
		#endregion
	}
}
