/*
 * Draws a set of percentage curves, one per matrix row, on a white panel. The chart has captioned
 * columns, a 0–100% dashed grid, a rotated Y label and a colour legend. AddValues turns rows into
 * Curve objects held by the private CurveList. PaintPanel runs on the panel's Paint event and on
 * every export; it sizes the title, legend and plot bands and hands them to CurveList.Paint, which
 * draws grid and axes, then curves, then legend. Options and font come from static
 * GraphAdaptatorCurves settings through SetOptions and GDIFont, and the same painting goes to the
 * clipboard as an enhanced metafile and into Word by paste.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Drawing.Imaging;

using WordDocumentEditor;
using Smic.Matrix;
using Smic.Miscellaneous;
using Smic.GraphAdaptators;
using Smic.Documents;
using Smic.Dialogs;

namespace Smic.FormGraphs
{
	/// <summary>
	/// Derives from FormGraph, which supplies the _project and labelCopyright members used below.
	/// </summary>
	public class FormGraphCurves : FormGraph
	{
		// delegates
		public delegate void CurveClicStringDelegate(string name);
		public delegate void CurvePropertyDelegate(GraphAdaptator adaptator);

		/// <summary>
		/// One plotted series: a vector of percentages read by index, its legend text, and a line
		/// and point colour; DrawCurveSpace overwrites both colours on every paint, so the defaults
		/// here never reach the screen through that path.
		/// </summary>
		private class Curve
		{
			private string _text;
			private VectorDefault _vect;
			private Color _colorLine = Color.Yellow;
			private Color _colorPoint = Color.Red;
			/// <summary>
			/// Backing store for the float indexer; painting reads Vect, not this array.
			/// </summary>
			private float[] _val = new float[2];
			
			public Curve(string text)
			{
				_text = text;
			}

			public Curve(VectorDefault vect)
			{
				_vect = vect;
			}

			public Curve(VectorDefault vect, string text)
			{
				_vect = vect;
				_text = text;
			}
			
			public string Text
			{
				get {
					return _text;
				}
			}
			
			/// <summary>
			/// Indices below 0 or above 5 show a localized error box instead of throwing; the
			/// getter then returns NaN and the setter drops the value.
			/// </summary>
			public float this[int idx]
			{
				get
				{
					if(idx<0 || idx>5)
					{
						MessageBox.Show(XmlLabelHandler.GetMsg("MessageBox.IndexTooHigh"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return float.NaN;
					}
					return _val[idx];
				}
				set 
				{
					if(idx<0 || idx>5)
						MessageBox.Show(XmlLabelHandler.GetMsg("MessageBox.IndexTooHigh"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					else
						_val[idx] = value;
				}
			}
			
			public VectorDefault Vect
			{
				get {
					return _vect;
				}
				set {
					_vect = value;
				}
			}
			
			public Color ColorLine
			{
				get {
					return _colorLine;
				}
				set {
					_colorLine = value;
				}
			}

			public Color ColorPoint
			{
				get {
					return _colorPoint;
				}
				set {
					_colorPoint = value;
				}
			}
		}

		/// <summary>
		/// Holds the curves and does all drawing of the plot area and legend. The owning form sets
		/// NbCoordX before each Paint, and CalcHeight, CalcSpace and Space work out the vertical
		/// gap between legend entries, never below _minSpace.
		/// </summary>
		private class CurveList
		{	
			private const int _minSpace = 10; // Space between each bar
			private int _space;
			private bool _useGradient;
			private bool _showGrid;
			private bool _showLabels;
			private bool _showShadows;
			private string[] _caption;
			private Font _fontLabel;
			private Color[] _firstColor;
			private Color[] _secondColor;
			/// <summary>
			/// Curves in insertion order; the position of a curve decides its colours and its place
			/// in the legend.
			/// </summary>
			private System.Collections.ArrayList _lst;
			/// <summary>
			/// Pairs of a Rectangle and a string, searched in order by GetDataAt to turn a click
			/// position into a name.
			/// </summary>
			private System.Collections.ArrayList _hotZoneList;
			private int _nbCoordX; // number of X values
			
			public CurveList()
			{
				// Starts equal to _minSpace, so IsMinimal is true until CalcSpace or Space changes
				// it.
				_space = 10;
				_useGradient = true;
				_showGrid = true;
				_showLabels = true;
				_showShadows = true;
				_caption = new string[]{"",""};
				_firstColor = new Color[]{Color.Yellow, Color.SkyBlue};
				_secondColor = new Color[]{Color.Goldenrod, Color.Blue};
				 _lst = new System.Collections.ArrayList();
				_hotZoneList = new System.Collections.ArrayList();
			}
			
			/// <param name="curve"></param>
			/// <param name="Xcoords">The X coordenates to draw</param>
			/// <param name="boundGraphic">Area of graphic</param>
			private void PaintCurve(Graphics g, Font font, Curve curve, int[] Xcoords, Rectangle boundGraphic)
			{
				// Measured once per curve and used to lift each value label one text line above
				// its point.
				int heightText = (int)g.MeasureString("test", font).Height;

				// Walks the first _nbCoordX entries of both the vector and Xcoords, so each must
				// hold at least that many; every point except the last is also joined by a line to
				// the next one.
				for(int i=0;i<_nbCoordX;i++)
				{
					// Maps a percentage to a pixel row, 0 on the bottom edge and 100 on the top:
					// with Bottom 300 and Height 200, a value of 25 gives 300 - 25*200/100 = 250.
					float value = boundGraphic.Bottom- curve.Vect[i]*boundGraphic.Height/100;

					// The point: represented to 3*3 rectangle
					g.DrawRectangle(new Pen(curve.ColorPoint, 1), Xcoords[i]-1, value-1, 3, 3);

					// Labels: name show near the point
					string label = curve.Vect[i].ToString();
					// Keeps at most two characters after the last comma, the decimal separator in
					// comma cultures: "12,3456" becomes "12,34" and "12,3" stays as is. Text with
					// no comma is kept whole.
					int idx = label.LastIndexOf(",");
					if(idx>0)
						label = label.Substring(0, Math.Min(idx+3, label.Length));
					// A value whose text is exactly "0" gets no label, so points on the baseline
					// stay unlabelled.
					if(label != "0")
						g.DrawString(label+"%", new Font(font.FontFamily, font.Size-1), Brushes.Black, Xcoords[i], value-heightText);

					// Joint points
					if(i != _nbCoordX-1)
						g.DrawLine(new Pen(curve.ColorLine, 1), new Point(Xcoords[i], System.Convert.ToInt16(boundGraphic.Bottom- curve.Vect[i]*boundGraphic.Height/100)),
							new Point(Xcoords[i +1], System.Convert.ToInt16(boundGraphic.Bottom- curve.Vect[i+1]*boundGraphic.Height/100)));
				}
			}

			public void Add (Curve curve)
			{
				_lst.Add(curve);
			}

			public void Remove (int index)
			{
				_lst.RemoveAt(index);
			}

			/// <summary>
			/// ArrayList.Remove drops the first equal entry and does nothing when the curve is
			/// absent.
			/// </summary>
			public void Remove (Curve curve)
			{
				_lst.Remove(curve);
			}

			/// <summary>
			/// Zeroes the first _nbCoordX values of each curve's vector in place; the curves
			/// themselves stay in the list.
			/// </summary>
			public void ClearValues ()
			{
				foreach(Curve c in _lst)
				{
					for( int i=0; i<_nbCoordX; i++)
						c.Vect[i] = 0;
				}
			}
			public void Clear ()
			{
				_lst.Clear();
			}

			/// <summary>
			/// Draws grid, axes and curves first and the legend afterwards. This colour table
			/// matches the line table in DrawCurveSpace, so the nth legend swatch has the same
			/// colour as the nth curve.
			/// </summary>
			public void Paint(Graphics g, Font font, RectangleF workingSpace, float heightLegend, float heightTitle, 
							 string xLabel, string yLabel, float heightCurveSpace, int spaceWithCurve)
			{
				// Curve colours
				Color[] _colorLinesArray = {Color.Red, Color.Blue, Color.Yellow, Color.Green, Color.Orange, Color.DarkViolet,
											  Color.Black, Color.LimeGreen, Color.Magenta, Color.Maroon, Color.Pink, Color.LightSlateGray};

				// Needs NbCoordX already set, because DrawCurveSpace divides the plot width by it.
				DrawCurveSpace(g, font, workingSpace, xLabel, yLabel, heightCurveSpace, heightTitle, spaceWithCurve);
				
				PaintLegend(g, font, workingSpace, _colorLinesArray, heightLegend);
			}

			private void DrawCurveSpace(Graphics g, Font font, RectangleF workingSpace, string xLabel, string yLabel, 
									   float heightCurveSpace, float heightTitle, int spaceWithCurve)
			{
				// Curve colours
				Color[] _colorLinesArray = {Color.Red, Color.Blue, Color.Yellow, Color.Green, Color.Orange, Color.DarkViolet,
											  Color.Black, Color.LimeGreen, Color.Magenta, Color.Maroon, Color.Pink, Color.LightSlateGray};

				// This table is indexed in parallel with _colorLinesArray, so both need the same
				// length. From the thirteenth curve on, the colours start again.
				Color[] _colorPointsArray = {Color.Pink, Color.LightSkyBlue, Color.LightYellow, Color.LightGreen, Color.LightGoldenrodYellow, Color.Violet,
											   Color.Black, Color.Green, Color.Red, Color.Maroon, Color.Pink, Color.LightSlateGray};

				// Left and right inset of the plot inside workingSpace, leaving room for the
				// percentage labels and the rotated Y label.
				int spaceWidth = 60;
				// Filled with the centre X of each column in the loop below, then read by
				// PaintCurve.
				int[] Xcoords = new int[_nbCoordX];
				const float sizeDash = 2;
				const float spaceDash = 4;
				// Dash of 2 and gap of 4, both in multiples of the pen width.
				float[] dashLine = new float[]{sizeDash , spaceDash};
				StringFormat format = new StringFormat();
				format.Alignment = StringAlignment.Center;
				Pen pen = new Pen(Color.Gray);
				pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
				pen.DashPattern = dashLine;

				// Creation of rotated text for axis
				StringFormat vertical = new StringFormat(StringFormatFlags.DirectionVertical);
				vertical.Alignment = StringAlignment.Center;
				
				// Smaller because to avoid label overlap if necessairy
				try
				{
					// Two points smaller than the given font; when SizeInPoints - 2 is zero or
					// less the Font constructor throws and the catch keeps the given font.
					_fontLabel = new Font(font.FontFamily, font.SizeInPoints - 2);
				}
				catch
				{
					_fontLabel = font;
				}

				// Calculation of space to draw curves
				Rectangle drawingBound = new Rectangle((int)workingSpace.X + spaceWidth, (int)(workingSpace.Y + heightTitle) + spaceWithCurve,
													   (int)(workingSpace.Width) - 2 * spaceWidth, (int)heightCurveSpace);
				
				// Draws the axes
				g.DrawLine(Pens.Gray, drawingBound.Left, drawingBound.Bottom, drawingBound.Right, drawingBound.Bottom);
				g.DrawLine(Pens.Gray, drawingBound.Left, drawingBound.Bottom, drawingBound.Left, drawingBound.Top);

				// Prepares the string
				int j=0;
				// Splits the plot width into _nbCoordX equal integer columns, and a zero count
				// throws DivideByZeroException here. With width 600 and 6 columns each is 100 px,
				// the first separator sits at X+100 and Xcoords[0] at X+50.
				int width = drawingBound.Width /_nbCoordX;
				// Starts at the right edge of the first column; each pass moves one column width
				// to the right.
				int i = drawingBound.X + drawingBound.Width /_nbCoordX;
				
				// A dashed separator is drawn at each column's right edge except the last
				// column's.
				while(j < _nbCoordX)
				{
					// Lines
					if((_nbCoordX -1) != j)
						g.DrawLine (pen, new Point(i, drawingBound.Bottom), new Point(i, drawingBound.Top) );
						
					// Text are aligned on the left of the picture
					string str = "";
					
					// Backtracking on point
					Xcoords[j] = i - (width/2);

					// Only the first six columns get a localized caption; from the seventh on the
					// caption stays empty.
					switch (j)
					{
						case 0:
							str = XmlLabelHandler.GetMsg("FormGraphCurves.XLabel1");
							break;
						case 1:
							str = XmlLabelHandler.GetMsg("FormGraphCurves.XLabel2");
							break;
						case 2:
							str = XmlLabelHandler.GetMsg("FormGraphCurves.XLabel3");
							break;
						case 3:
							str = XmlLabelHandler.GetMsg("FormGraphCurves.XLabel4");
							break;
						case 4:
							str = XmlLabelHandler.GetMsg("FormGraphCurves.XLabel5");
							break;
						case 5:
							str = XmlLabelHandler.GetMsg("FormGraphCurves.XLabel6");
							break;
					}
					// Centres the caption in a box one column wide and 40 px high just under the X
					// axis, running from i - width to i.
					g.DrawString(str, font, Brushes.Black, new RectangleF(i-width, drawingBound.Bottom, width, 40), format);
					i += width;
					j++;
				}

				// Draws the ordinates
				int heightText = (int)g.MeasureString("test", font).Height;
				j = 0;
				// Eleven grid lines from 0% at the bottom to 100% at the top, spaced by integer
				// division: a 205 px plot gives 20 px steps, so the 100% line sits at Bottom -
				// 200, 5 px under Top.
				int heightCoord = drawingBound.Height/10;
				i = drawingBound.Bottom;
				while(j <= 10) // 10 is number between X coordenates div (1.0 / 0.1)
				{
					g.DrawLine(pen, new Point(drawingBound.Left, i), new Point(drawingBound.Right, i));
					// The percentage text is placed at the left edge, lifted one text height above
					// its grid line.
					g.DrawString (j*10 + "%", font, Brushes.Black, drawingBound.Left, i - heightText);
					j++;
					i -= heightCoord;
				}
				
				// Labels of orVect
				SizeF orSize = g.MeasureString(yLabel, font, drawingBound.Width);
				// The rectangle's bottom-left corner, 40 px left of the plot, becomes the origin;
				// rotating by 270 degrees then makes text read from bottom to top.
				RectangleF orBound = new RectangleF(drawingBound.Left - 40, drawingBound.Bottom - heightText, orSize.Width, orSize.Height);
				g.TranslateTransform(orBound.Left, orBound.Bottom);
				g.RotateTransform(270);
				
				Font fontTextOr = new Font (font.FontFamily, font.Size -1);
				float xTextSize = g.MeasureString(yLabel, fontTextOr).Width;
				
				// The Y label is drawn only when its width fits the plot height; a longer label is
				// left out entirely rather than cut.
				if(xTextSize <= heightCurveSpace )
					g.DrawString(yLabel, fontTextOr, Brushes.Black, new Point(0, 0));
				
				// Back to the identity transform so the curves and legend are drawn in unrotated
				// coordinates.
				g.ResetTransform();

				// Curve drawing
				int k=0;
				// k counts curves and indexes both colour tables, so any ColorLine or ColorPoint
				// set on a Curve before painting is replaced here.
				foreach(Curve c in _lst)
				{
					c.ColorLine = _colorLinesArray[k % _colorLinesArray.Length];
					c.ColorPoint = _colorPointsArray[k++ % _colorPointsArray.Length];
					PaintCurve(g, font, c, Xcoords, drawingBound);
				}
			}
			
			/// <summary>
			/// Puts the legend in a band heightLegend high at the bottom of workingSpace, 60 px in
			/// from its left. Each entry is a 30 px line in the curve's colour followed by its
			/// text, and entries stack by each text's measured height within the band width.
			/// </summary>
			private void PaintLegend (Graphics g, Font font, RectangleF workingSpace, Color[] colorLinesArray, float heightLegend)
			{
				int heightCoord = 20; // Height between two coordinates
				int widthCoord = 60;
				int distancePoint = 0; //Distance between point i and i+1
				int j = 0;

				// Uses workingSpace.Height rather than Bottom; PaintPanel passes a bound at origin
				// 0, where the two agree.
				Rectangle legendBound = new Rectangle((int)workingSpace.X + widthCoord, (int)(workingSpace.Height - heightLegend), 
														(int)workingSpace.Width,(int) heightLegend);
				
				int y = legendBound.Y;
				foreach (Curve curve in _lst)
				{
					float legendSize = g.MeasureString(curve.Text, font, legendBound.Width).Height;
					g.DrawLine(new Pen(colorLinesArray[j++ % colorLinesArray.Length]),
						new PointF (legendBound.Left + 10, y + distancePoint + 16),
						new PointF (legendBound.Left + 40, y + distancePoint + 16));

					g.DrawString(curve.Text, font, Brushes.Black, new PointF(legendBound.Left + 50, y + distancePoint +(heightCoord/2)));
					// Convert.ToInt16 rounds the float height to the nearest whole pixel before it
					// is added to the offset.
					distancePoint += Convert.ToInt16(legendSize);
				}
			}
			
			/// <summary>
			/// Legend height needed: one text line per curve plus one more, and _minSpace between
			/// consecutive curves. For 3 curves with 14 px lines: 4*14 + 2*10 = 76. No curves gives
			/// 0.
			/// </summary>
			public int CalcHeight(Graphics g, Font font)
			{
				int countCurve = _lst.Count;
				if(countCurve == 0)
					return 0;
				else
				{
					Size sizeText = g.MeasureString("pl", font).ToSize();
					return (countCurve +1) * sizeText.Height + (countCurve -1) * _minSpace;
				}
			}
			
			/// <summary>
			/// Spreads the height left over after the text lines evenly between curves, with
			/// _minSpace as the floor. For height 100, 3 curves and 14 px lines: (100 - 56) / 2 =
			/// 22. With 0 or 1 curve _space is left unchanged.
			/// </summary>
			public void CalcSpace(Graphics g, Font font, int height)
			{
				int count = _lst.Count;
				if(count <= 1)
					return ;
				Size sizeText = g.MeasureString("pl", font).ToSize();
				int space = height - (count+1) * sizeText.Height;
				_space = space / (count - 1);
				if(_space < _minSpace)
					_space = _minSpace;
			}
			
			/// <summary>
			/// The first zone containing the point wins; null comes back when no zone contains it,
			/// and OnMouseDown hands that null on to its delegate.
			/// </summary>
			public string GetDataAt(int x, int y)
			{
				int count = _hotZoneList.Count;
				for (int i = 0; i < count; i++)
				{
					Pair p = (Pair) _hotZoneList[i];
					Rectangle rec = (Rectangle) p.First;
					if (rec.Contains(x, y))
						return (string) p.Second;
				}
				return null;
			}
			
			public void ResetSpace()
			{
				_space = _minSpace; 
			}
			
			public int Count
			{
				get
				{
					return _lst.Count;
				}
			}
			
			public Curve this[int index]
			{
				get
				{
					try
					{
						return (Curve) _lst[index];
					}
					catch (IndexOutOfRangeException)
					{
						MessageBox.Show(XmlLabelHandler.GetMsg("MessageBox.IndexUnknown"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return null;
					}
				}
				set
				{
					try
					{
						_lst[index] = value;
					}
					catch (IndexOutOfRangeException)
					{
						MessageBox.Show(XmlLabelHandler.GetMsg("MessageBox.IndexUnknown"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
			
			/// <summary>
			/// Written by PaintPanel from the form's own value before each paint.
			/// </summary>
			public int NbCoordX
			{
				get
				{
					return _nbCoordX;
				}
				set
				{
					_nbCoordX = value;
				}
			}
			
			public bool UseGradient
			{
				get
				{
					return _useGradient;
				}
				set
				{
					_useGradient = value;
				}
			}
			
			/// <summary>
			/// This flag and the ShowLabels and ShowShadows flags are copied from
			/// GraphAdaptatorCurves by SetOptions.
			/// </summary>
			public bool ShowGrid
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
			
			public bool ShowLabels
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
			
			public bool ShowShadows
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
			/// Values below _minSpace are refused with a localized error box and leave _space as it
			/// was.
			/// </summary>
			public int Space
			{
				get
				{
					return _space;
				}
				set
				{
					if (value < _minSpace)
						MessageBox.Show(XmlLabelHandler.GetMsg("MessageBox.MinSpace")+" "+_minSpace.ToString() + " !", XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					else
						_space = value;
				}
			}
			
			/// <summary>
			/// True after ResetSpace or after CalcSpace clamps to the minimum.
			/// </summary>
			public bool IsMinimal
			{
				get
				{
					return _space == _minSpace;
				}
			}
		} /* CurveList */
		
		/// <summary>
		/// Inset used by WorkingBound, CaptionBound and the frame drawn in PaintPanel.
		/// </summary>
		const int _margin = 10;

		// Curve class variables
		private ToolBar toolBarCurves;
		private ImageList imageList;
		private Panel panelContainer;
		private Panel graphicsPanel;
		private Button buttonClose;

		private System.ComponentModel.IContainer components;
		private ToolBarButton toolbarButtonView;
		private ToolBarButton toolbarButtonExport;
		private ToolBarButton toolbarButtonExportWord;
		private ToolBarButton toolbarButtonPrint;
		private FontDialog fontDialog;

		private Font _font; 
		private Font _fontTitle;
		private Font _fontCopyright;
		private GraphAdaptatorCurves _curvesAdaptator;
		private CurveClicStringDelegate _clicStringDelegate;
		private CurvePropertyDelegate _propertyDelegate;
		private CurveList _curveList = new CurveList();
		/// <summary>
		/// Its Count sizes the legend band in PaintPanel and UpdateGraphicSize; AddValues takes its
		/// own label list instead.
		/// </summary>
		private System.Collections.ArrayList _stringLabelList = new System.Collections.ArrayList();
        /// <summary>
        /// Set back to 0 by ClearValues; below 2, CaptionBound is empty and WorkingBound keeps no
        /// room for a caption.
        /// </summary>
        private int _nbVal = 0;
        private bool _antiAliasing = true;
		private string _copyright = "";
		private string _xLabel = "";
		private string _yLabel = "";
		/// <summary>
		/// Number of X columns, copied into CurveList before every paint.
		/// </summary>
		private int _nbCoordX;
		
		/// <summary>
		/// Initializes a new instance of FormGraphCurve
		/// </summary>
		public FormGraphCurves()
		{
			InitializeComponent();
		}

		/// <summary>
		/// InitializeComponent must run first because GetLabels writes to the controls it creates.
		/// The cast to GraphAdaptatorCurves throws InvalidCastException for any other adaptator,
		/// and SetOptions runs last because assigning GDIFont there can resize the panel.
		/// </summary>
		public FormGraphCurves(Project project, GraphAdaptator adaptator, string text) : base (project, adaptator, text)
		{
			InitializeComponent();
			GetLabels();
			try
			{
				if (_font == null)
				{
					// Separate fonts are used to have a correct painting
					_font = new Font("Arial", 8);
					// Title font: same family, two points larger, bold.
					_fontTitle = new Font(_font.FontFamily, _font.SizeInPoints + 2, FontStyle.Bold);
					_fontCopyright = new Font("Arial Unicode Ms", 6);
				}
			}
			catch
			{		
				// defaults if the specified fonts don't exist
				_font = this.Font;
				_fontTitle = this.Font;
				_fontCopyright = this.Font;
			}
			
			_curvesAdaptator = (GraphAdaptatorCurves)adaptator;
			
			this.Text = adaptator.FormTitle;
			SetOptions();
		}
		
		private void GetLabels()
		{
			buttonClose.Text = XmlLabelHandler.GetMsg("Close");

			toolbarButtonView.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.Property");
			toolbarButtonExport.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.ToClipboard");
			toolbarButtonExportWord.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.ToWord");
			toolbarButtonPrint.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.Print");
		}
		
		/// <summary>
		/// Clean the resources used
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer components only on an explicit Dispose and only when the
			// container exists.
			if(disposing)if (components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Zeroes each curve's vector before the list drops the curves, then resets the value
		/// count.
		/// </summary>
		public void ClearValues()
		{
			if(_curveList == null)
				return;

			_curveList.ClearValues();
			_curveList.Clear();
			_nbVal=0;
		}
		
		/// <summary>
		/// Each matrix row becomes one curve: its Width cells are copied into a new
		/// VectorProbabilities, labelled by the list entry with the same row index, so
		/// stringLabelList needs at least val.Height entries. New curves are appended after the
		/// current ones, so ClearValues must run first to replace them.
		/// </summary>
		public void AddValues(MatrixDefault val, System.Collections.ArrayList stringLabelList)
		{
			for(int i=0; i<val.Height; i++)
			{
				VectorProbabilities subVect = new VectorProbabilities(_project, val.Width);
				for(int j=0; j<val.Width; j++) 
					subVect[j] = val[i, j];
				subVect.Print();
				
				_curveList.Add(new Curve(subVect, (string)stringLabelList[i]));
				subVect = null;
			}
		}
		
		/// <summary>
		/// Any exception from the export is shown in a message box instead of being thrown.
		/// </summary>
		public override void SendToClipboard()
		{
			try
			{
				ExportToClipBoard();
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		/// <summary>
		/// Sets graphicsPanel to the width of the Word drawing zone so the bitmap fits the page,
		/// then restores it; each width change raises SizeChanged, which repaints the panel.
		/// </summary>
		public override void SendToWord(DocumentEditor wordEditor)
		{		
			int width = graphicsPanel.Width;
			Size s = wordEditor.GetDrawingZoneInPixels(false);
			graphicsPanel.Width = s.Width;
			ExportToWord(wordEditor);
			graphicsPanel.Width = width;

			wordEditor.NewLine();
		}

		/// <summary>
		/// Starts a new Word document from the project template and inserts the chart into it.
		/// </summary>
		public override void SendToWord()
		{
			DocumentEditor wordEditor = new DocumentEditor();
			wordEditor.LoadTemplate(_project.Template, true);
			SendToWord(wordEditor);
		}
		
		/// <summary>
		/// Order matters: SetOptions may change the font, UpdateGraphicSize then resizes for it,
		/// and Refresh repaints with the result.
		/// </summary>
		public override void UpdateData ()
		{
			this.Text = _curvesAdaptator.FormTitle;
			SetOptions();
			UpdateGraphicSize();
			graphicsPanel.Refresh();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormGraphCurves));
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.toolBarCurves = new System.Windows.Forms.ToolBar();
			this.toolbarButtonView = new System.Windows.Forms.ToolBarButton();
			this.toolbarButtonExport = new System.Windows.Forms.ToolBarButton();
			this.toolbarButtonExportWord = new System.Windows.Forms.ToolBarButton();
			this.toolbarButtonPrint = new System.Windows.Forms.ToolBarButton();
			this.panelContainer = new System.Windows.Forms.Panel();
			this.graphicsPanel = new System.Windows.Forms.Panel();
			this.buttonClose = new System.Windows.Forms.Button();
			this.fontDialog = new System.Windows.Forms.FontDialog();
			this.panelContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 350);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(768, 16);
			// 
			// imageList
			// 
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// toolBarCurves
			// 
			this.toolBarCurves.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
                                                                                             this.toolbarButtonView,
                                                                                             this.toolbarButtonExport,
                                                                                             this.toolbarButtonExportWord,
                                                                                             this.toolbarButtonPrint});
			this.toolBarCurves.ButtonSize = new System.Drawing.Size(33, 25);
			this.toolBarCurves.DropDownArrows = true;
			this.toolBarCurves.ImageList = this.imageList;
			this.toolBarCurves.Location = new System.Drawing.Point(0, 0);
			this.toolBarCurves.Name = "toolBarCurves";
			this.toolBarCurves.ShowToolTips = true;
			this.toolBarCurves.Size = new System.Drawing.Size(768, 31);
			this.toolBarCurves.TabIndex = 8;
			this.toolBarCurves.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarCurves_ButtonClick);
			// 
			// toolbarButtonView
			// 
			this.toolbarButtonView.ImageIndex = 0;
			this.toolbarButtonView.Tag = "toolbarButtonView";
			// 
			// toolbarButtonExport
			// 
			this.toolbarButtonExport.ImageIndex = 1;
			this.toolbarButtonExport.Tag = "toolbarButtonExport";
			// 
			// toolbarButtonExportWord
			// 
			this.toolbarButtonExportWord.ImageIndex = 4;
			this.toolbarButtonExportWord.Tag = "toolbarButtonExportWord";
			// 
			// toolbarButtonPrint
			// 
			this.toolbarButtonPrint.ImageIndex = 2;
			this.toolbarButtonPrint.Tag = "toolbarButtonPrint";
			// 
			// panelContainer
			// 
			this.panelContainer.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.panelContainer.AutoScroll = true;
			this.panelContainer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelContainer.Controls.Add(this.graphicsPanel);
			this.panelContainer.Location = new System.Drawing.Point(0, 32);
			this.panelContainer.Name = "panelContainer";
			this.panelContainer.Size = new System.Drawing.Size(768, 301);
			this.panelContainer.TabIndex = 9;
			// 
			// graphicsPanel
			// 
			this.graphicsPanel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.graphicsPanel.BackColor = System.Drawing.Color.White;
			this.graphicsPanel.Location = new System.Drawing.Point(0, 0);
			this.graphicsPanel.Name = "graphicsPanel";
			this.graphicsPanel.Size = new System.Drawing.Size(764, 297);
			this.graphicsPanel.TabIndex = 0;
			this.graphicsPanel.SizeChanged += new System.EventHandler(this.graphicsPanel_SizeChanged);
			this.graphicsPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPanelPaint);
			this.graphicsPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.buttonClose.Location = new System.Drawing.Point(688, 337);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.TabIndex = 11;
			this.buttonClose.Text = "Fermer";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// FormGraphCurves
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(768, 366);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.panelContainer);
			this.Controls.Add(this.toolBarCurves);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(600, 400);
			this.Name = "FormGraphCurves";
			this.Text = "FormGraphCurve";
			this.Controls.SetChildIndex(this.toolBarCurves, 0);
			this.Controls.SetChildIndex(this.panelContainer, 0);
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			this.Controls.SetChildIndex(this.buttonClose, 0);
			this.panelContainer.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region On methods (functions embedded in Windows form handlers)
		/// <summary>
		/// Copies the static options; GDIFont is assigned last because a font change triggers
		/// UpdateGraphicSize.
		/// </summary>
		private void SetOptions()
		{
			_curveList.ShowGrid = GraphAdaptatorCurves.ShowGrid;
			_curveList.ShowLabels = GraphAdaptatorCurves.ShowLabels;
			_antiAliasing = GraphAdaptatorCurves.HighQualityRendering;
			_curveList.ShowShadows= GraphAdaptatorCurves.ShowShadows;
			GDIFont = GraphAdaptatorCurves.Font;
		}
		
		/// <summary>
		/// Insets DrawingBound by _margin at the left and top and by 20 in width. The height loses
		/// 20, loses the caption plus _margin when _nbVal &gt;= 2, and gains heightLegend: drawing
		/// height 300, _nbVal 0 and heightLegend 42 give 322.
		/// </summary>
		private Rectangle WorkingBound (Graphics g, Font font, Font titleFont, float heightLegend)
		{
			Size size = g.MeasureString("pl", font).ToSize();
			Rectangle drawingBound = DrawingBound(g, font, titleFont); 
			Rectangle caption = CaptionBound(g, font, drawingBound);
			Rectangle all = new Rectangle (drawingBound.Left + _margin, drawingBound.Top + _margin, drawingBound.Width - 20,
						drawingBound.Height - 20  - ( _nbVal >= 2 ? caption.Height + _margin : 0) + Convert.ToInt32(heightLegend) );
			return all;
		}
		
		private Rectangle DrawingBound (Graphics g, Font font, Font titleFont)
		{
			Size size = g.MeasureString(_copyright, _fontCopyright).ToSize();
			Size drawingSize = new Size(graphicsPanel.Width - 4 - 2* (size.Height), 0);
			Size titleSize = g.MeasureString(this.Text, titleFont, drawingSize.Width).ToSize();
			// Be carefull that orCaption have not superimposed
			drawingSize.Height = graphicsPanel.Height - 6 - titleSize.Height - size.Height;
			return new Rectangle(new Point(size.Height + 2, titleSize.Height + 4), drawingSize);
		}
		
		/// <summary>
		/// One text line high at the bottom of bound, inset by _margin; an empty rectangle when
		/// _nbVal is below 2.
		/// </summary>
		private Rectangle CaptionBound (Graphics g, Font font, Rectangle bound)
		{
			Size size = g.MeasureString("pl", font).ToSize();
			if( _nbVal < 2)
				return new Rectangle (0, 0, 0, 0);
			else
				return new Rectangle (bound.Left + _margin, bound.Bottom - _margin - 
					size.Height, bound.Width, size.Height);
		}
		
		/// <summary>
		/// Returns silently when the clipboard cannot be opened. EmptyClipboard runs before
		/// SetClipboardData so that panelContainer's window becomes the clipboard owner.
		/// </summary>
		private void SendToClipboard(IntPtr data, int type)
		{
			if(!Win32.OpenClipboard(panelContainer.Handle))
				return ;
			Win32.EmptyClipboard();
			Win32.SetClipboardData(type, data);
			Win32.CloseClipboard();
		}
		
		/// <summary>
		/// A temporary panel's device context only serves as the reference device for the metafile
		/// and is released before drawing. PaintPanel then records the chart into the metafile,
		/// whose handle goes to the clipboard.
		/// </summary>
		private void ExportToClipBoard()
		{
			Panel panel = new Panel();
			Graphics g = Graphics.FromHwnd(panel.Handle);
			IntPtr hdc = g.GetHdc();
			Metafile mf = new Metafile(hdc, EmfType.EmfOnly);
			
			g.ReleaseHdc(hdc);
			g.Dispose();
			
			g = Graphics.FromImage(mf);
			PaintPanel(g, _font, _fontTitle);
			g.Dispose();
			
			SendToClipboard(mf.GetHenhmetafile(), 14); // CF_ENHMETAFILE
			panel.Dispose();
		}

		/// <summary>
		/// Renders the chart into a 24-bit bitmap the size of graphicsPanel, then hands it to
		/// CutGDI, which keeps only the part fitting the Word drawing zone.
		/// </summary>
		private void ExportToWord(DocumentEditor wordEditor)
		{
			Bitmap bmp = new Bitmap(graphicsPanel.Width, graphicsPanel.Height, PixelFormat.Format24bppRgb);
			Graphics g = Graphics.FromImage(bmp);
			PaintPanel(g, _font, _fontTitle);
			CutGDI(wordEditor, bmp, wordEditor.GetDrawingZoneInPixels(false));
			bmp.Dispose();	
			g.Dispose();
		}

		#region CutGDI (Clones)
		/// <summary>
		/// Copies the top-left region of src, as large as size, into an enhanced metafile built on
		/// graphicsPanel's device context. It places that metafile on the clipboard, replacing what
		/// was there, and pastes it into Word followed by a new line.
		/// </summary>
		private void CutGDI(DocumentEditor wordEditor, Bitmap src, Size size)
		{
			Graphics g = Graphics.FromHwnd(graphicsPanel.Handle);
			IntPtr hdc = g.GetHdc();
			Metafile mf = new Metafile(hdc, EmfType.EmfOnly);
			Graphics h = Graphics.FromImage(mf);			
			Rectangle dest = new Rectangle(new Point(0, 0), size);
			h.DrawImage (src, dest, dest, GraphicsUnit.Pixel);
			h.Dispose();
			SendToClipboard(mf.GetHenhmetafile(), 14); // CF_ENHMETAFILE
			mf.Dispose();
			mf = new Metafile(hdc, EmfType.EmfOnly);
			h = Graphics.FromImage(mf);
			wordEditor.Paste();
			wordEditor.NewLine();
			h.Dispose();
			mf.Dispose();
			g.ReleaseHdc(hdc);
			g.Dispose();
		}

	#endregion

		/// <summary>
		/// Caps the panel at the container's visible height, then compares CalcHeight with the
		/// height of WorkingBound. When more is needed the panel grows by the difference, which the
		/// auto-scrolling container can scroll, and the gap returns to minimum: 76 needed against
		/// 60 grows it by 16. When less is needed, CalcSpace spreads the extra room.
		/// </summary>
		private void UpdateGraphicSize()
		{

			if(graphicsPanel.Height > panelContainer.ClientSize.Height)
				graphicsPanel.Height = panelContainer.ClientSize.Height;
				// We recover the size to refresh the other if it has been updated...
			Graphics g = Graphics.FromHwnd(graphicsPanel.Handle);
			float heightSentence = g.MeasureString("Test de Hauteur",_font).Height;
			float heightWriting = _stringLabelList.Count * heightSentence;
			int legendHeight = WorkingBound(g, _font, _fontTitle, heightWriting).Height;
			int differenceHeight = _curveList.CalcHeight(g, _font) - legendHeight;

			// If necessairy the Panel size is modified to leave all the visible space
			if (differenceHeight > 0)
			{
				_curveList.ResetSpace();
				graphicsPanel.Height = graphicsPanel.Height + differenceHeight; 
			}
			else if(differenceHeight < 0)
			{
				_curveList.CalcSpace(g, _font, legendHeight);
				graphicsPanel.Refresh();
				
			}
			g.Dispose();
		}

		/// <summary>
		/// Lays out from the top: the title height is measured with the body font at panel width,
		/// the legend band is one measured line per label plus 20, and the plot gets the rest minus
		/// 40. A 400 px panel with a 14 px title and 3 labels gives a 62 px legend and a 284 px
		/// plot.
		/// </summary>
		private void PaintPanel(Graphics g, Font font, Font titleFont)
		{
			int lateralMargin = _margin;
			float width = graphicsPanel.Width - lateralMargin;
			int heightText = 20;
			
			float heightLegend = _stringLabelList.Count * g.MeasureString("Test de Hauteur", font, Convert.ToInt32(width)).Height + heightText;
			float heightTitle = g.MeasureString(Text,font, Convert.ToInt32(width)).Height;
			float heightCurveSpace = graphicsPanel.Size.Height- heightTitle - heightLegend - heightText *2; 
			float height = graphicsPanel.Size.Height; 
			RectangleF boundBo = new RectangleF(0, 0, width, height);

			// antialiasing quality
			if(_antiAliasing)
			{
				// Only raises quality when enabled; otherwise the Graphics keeps its default
				// modes.
				g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			}
			g.Clear(Color.White);

			// Frame from the left margin just below the title down to near the bottom of the
			// panel.
			g.DrawRectangle(Pens.Black, lateralMargin, heightTitle + lateralMargin/2, width - lateralMargin, height - heightTitle - lateralMargin/2 - 2);
			
			StringFormat vertical = new StringFormat(StringFormatFlags.DirectionVertical);
			vertical.Alignment = StringAlignment.Far;

			// Copyright warning
			g.DrawString(_copyright, _fontCopyright, Brushes.Black, boundBo.Right, boundBo.Bottom, vertical);
			// Subtracting 2 clears StringFormatFlags.DirectionVertical, which is set at this
			// point, so the title is drawn horizontally and centred.
			vertical.FormatFlags -=2;
			vertical.Alignment = StringAlignment.Center;
			g.DrawString(Text, _fontTitle, Brushes.Black, new Rectangle(4, 0, graphicsPanel.Width, Convert.ToInt32(boundBo.Top)), vertical);

			// Has to come before Paint, because CurveList divides by this count.
			_curveList.NbCoordX = _nbCoordX; 

			_curveList.Paint(g, font, boundBo, heightLegend, heightTitle,
				_xLabel, _yLabel, heightCurveSpace, heightText);
		}
		
		/// <summary>
		/// Shows the hypothesis dialog; OK writes the chosen hypothesis, expert scope, group and
		/// optional font into the adaptator registered for GraphAdaptatorRawProbabilitiesCurve. It
		/// then retitles the form from the hypothesis's ShortLabel and asks this form's adaptator
		/// to update. Cancel changes nothing. GroupSelected is read only when not all experts are
		/// chosen.
		/// </summary>
		private void SelectHypoBeforeDialog ()
		{
			IHypData hypDataGraph = (IHypData) _project.GraphAdaptatorGetByType(typeof (GraphAdaptatorRawProbabilitiesCurve));
			DialogSelectHyp dialog = new DialogSelectHyp(_project, false);			
			dialog.ExpertSelection = false;
			dialog.FontSelection = true;
			if (dialog.ShowDialog() == DialogResult.OK)
			{	
				hypDataGraph.HypothesisSelected = dialog.HypothesisSelected;
				_curvesAdaptator.FormTitle = dialog.HypothesisSelected.ShortLabel;
				Text = _curvesAdaptator.FormTitle;
				if (dialog.FontSelected != null)
					GraphAdaptatorCurves.Font = dialog.FontSelected;
				hypDataGraph.AllExperts = dialog.AllExperts;
				if(!dialog.AllExperts)
					hypDataGraph.GroupName = dialog.GroupSelected.GroupName;
				_curvesAdaptator.UpdateData();
			}
		}

		#endregion

		#region Events
		/// <summary>
		/// Dispatches on the Tag strings set in InitializeComponent; any other tag does nothing.
		/// </summary>
		private void toolBarCurves_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			ToolBarButton b = e.Button;
			string tag = b.Tag.ToString();
			switch (tag)
			{
				case "toolbarButtonView":
					// A null result leaves the font and the chart unchanged.
					Font font = _project.FontSelection(WordDocumentEditor.DocumentEditor.Font);
					if(font != null)
					{
						GraphAdaptatorCurves.Font = font;
						this.UpdateData();
					}
					break;

				case "toolbarButtonExport":
					this.SendToClipboard();
					break;

				case "toolbarButtonPrint":
					 // Prints through a Word document built from the template, then closes it
					 // without saving.
					 DocumentEditor wordEditor = new DocumentEditor();
					wordEditor.LoadTemplate(_project.Template, false);
					SendToWord(wordEditor);
					wordEditor.Print();
					wordEditor.CloseWithoutSaving();
					break;

				case "toolbarButtonExportWord":
					this.SendToWord();
					break;
			}
		}
		
		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		
		private void OnPanelPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			PaintPanel(e.Graphics, _font, _fontTitle);
		}
		
		/// <summary>
		/// Click on a bar of curve call this delegate recovering the bar name 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Only a left click with a delegate set calls it, and the delegate may receive null
			// when no zone is hit.
			if (e.Button == MouseButtons.Left)
				if (_clicStringDelegate != null)
					_clicStringDelegate(_curveList.GetDataAt(e.X, e.Y));
		}

		/// <summary>
		/// Builds and prints a Word document the same way as the print button but does not close
		/// it.
		/// </summary>
		private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			DocumentEditor wordEditor = new DocumentEditor();
			wordEditor.LoadTemplate(_project.Template, false);
			SendToWord(wordEditor);
			wordEditor.Print();
		}
		
		/// <summary>
		/// The whole layout depends on the panel size, so any resize repaints.
		/// </summary>
		private void graphicsPanel_SizeChanged(object sender, System.EventArgs e)
		{
			graphicsPanel.Refresh();
		}
		#endregion

		#region Properties

		/// <summary>
		/// Its entry count sets the height of the legend band.
		/// </summary>
		public System.Collections.ArrayList StringLabelList
		{
			set
			{
				_stringLabelList = value;
			}
			
		}
		
		public string Copyright
		{
			set
			{
				_copyright = value;
			}
		}
		
		public CurveClicStringDelegate ClicStringDelegate
		{
			set
			{
				_clicStringDelegate = value;
			}
		}
		
		public CurvePropertyDelegate PropertyDelegate
		{
			set
			{
				_propertyDelegate = value;
			}
		}
		
		/// <summary>
		/// Assigning the same instance returns at once. Otherwise the setter stores the font,
		/// pushes it to the static GraphAdaptatorCurves.Font, derives a bold title two points
		/// larger and resizes the panel. Any exception falls back to the form's font for both body
		/// and title.
		/// </summary>
		public Font GDIFont
		{
			get
			{
				return _font;
			}
			set
			{
				try
				{
                    if (_font == value)
                        return;
                    _font = value;
                    GraphAdaptatorCurves.Font = _font;
					_fontTitle = new Font(_font.FontFamily, _font.SizeInPoints + 2, FontStyle.Bold);
                    UpdateGraphicSize();
				}
				catch
				{		
					// defaults if the specified font doesn't exists.
					_font = this.Font;
					_fontTitle = this.Font;
				}
			}
		}
		

		/// <summary>
		/// Must be at least 1 before the panel paints, since each column width is the plot width
		/// divided by this count.
		/// </summary>
		public int NbCoordX
		{
			get
			{
				return _nbCoordX;
			}
			set
			{
				_nbCoordX = value;
			}
		}

		/// <summary>
		/// Passed through PaintPanel into CurveList.Paint.
		/// </summary>
		public string xLabel
		{
			get
			{
				return _xLabel;
			}
			set
			{
				_xLabel = value;
			}
		}
		
		/// <summary>
		/// Drawn rotated to the left of the plot, and only when its width fits the plot height.
		/// </summary>
		public string yLabel
		{
			get
			{
				return _yLabel;
			}
			set
			{
				_yLabel = value;
			}
		}
		
		#endregion
	} // FormGraphCurves class
} // namespace
