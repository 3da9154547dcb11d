/*
 * Draws a horizontal bar chart in a window, where each named bar shows up to two values as
 * adjoining segments scaled against the bar with the largest sum of absolute values. Callers set
 * StringList to create the named bars, then call AddValues once per series with one vector entry
 * per bar. HistoBarList keeps the bars, their gaps and the clickable name zones, and paints into
 * the rectangles the form computes. SetOptions reads display options from static
 * GraphAdaptatorHisto settings. The same PaintPanel drawing serves the screen, the clipboard
 * metafile and the Word export, which pastes page-high slices cut between bars.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Smic.Matrix;
using Smic.Miscellaneous;
using WordDocumentEditor;

namespace Smic.FormGraphs
{
	/// <summary>
	/// Description résumée de HistoForm.
	/// </summary>
	public class FormGraphHisto : FormGraph
	{
		#region Classe interne HistoBar

		/// <summary>
		/// Holds one bar: its name and at most two values in a fixed two-slot array. NbVal says how
		/// many slots are in use, so values past it stay in the array but are hidden from the
		/// indexer and from SumVal.
		/// </summary>
		private class HistoBar
		{
			/// <summary>
			/// Texte associé à la région
			/// </summary>
			private string _text;

			/// <summary>
			/// Nombre de valeurs gérées
			/// </summary>
			private int _nbVal = 0;

			private float[]	_val = new float[2];

			/// <summary>
			/// Constructeur n'acceptant qu'un texte
			/// </summary>
			public HistoBar(string text)
			{
				_text	= text;
			}

			/// <summary>
			/// Constructeur n'acceptant qu'un texte et une valeur
			/// </summary>
			public HistoBar(string text, float val) : this(text)
			{
				AddValue(val);
			}

			/// <summary>
			/// Constructeur n'acceptant qu'un texte et deux valeurs
			/// </summary>
			public HistoBar(string text, float val1, float val2) : this(text, val1)
			{
				AddValue(val2);
			}
			
			/// <summary>
			/// Ajouter une valeur au tableau uniquement
			/// </summary>
			public void AddValue(float val)
			{
				// A third value is dropped with only a debug trace, so a bar never holds more than
				// two values and the caller gets no error.
				if(_nbVal >= 2)
				{
					System.Diagnostics.Debug.WriteLine("L'histogramme ne peut pas gérer plus de deux valeurs");
					return;
				}
				// Post-increment stores into the next free slot and then counts it: the first call
				// fills slot 0 and sets the count to 1.
				_val[_nbVal++] = val;
			}

			/// <summary>
			/// Get the text
			/// </summary>
			public string Text
			{
				get { return _text; }
			}

			/// <summary>
			/// Get/Set the number of values
			/// </summary>
			public int NbVal
			{
				get { return _nbVal; }
				set
				{
					// Only 0, 1 or 2 are accepted; setting 0, as ClearValues does, hides the
					// stored values without erasing them. Any other value leaves the count
					// unchanged and shows an error box.
					if(value < 3 && value >= 0) _nbVal = value;
					else MessageBox.Show(XmlLabelHandler.GetMsg("MessageBox.Histogram02"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
			}

			/// <summary>
			/// Get/Set a value for the index specified
			/// </summary>
			public float this[int idx]
			{
				get
				{
					// Only indexes below the current count are readable; outside that range the
					// user sees an error box and NaN comes back, which makes any comparison
					// against it false.
					if(idx >= 0 && idx < _nbVal)
						return _val[idx];
					else
					{
						MessageBox.Show(XmlLabelHandler.GetMsg("MessageBox.IndexTooHigh"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
						return float.NaN;
					}
				}
				set
				{
					// Writes follow the same range as reads, so a value must first be added with
					// AddValue before it can be overwritten here.
					if(idx >= 0 && idx < _nbVal)
						_val[idx] = value;
					else
						MessageBox.Show(XmlLabelHandler.GetMsg("MessageBox.IndexTooHigh"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
			}

			/// <summary>
			/// Get the sum of values
			/// </summary>
			public float SumVal
			{
				get 
				{
					float	sum = 0;

					// Absolute values are summed so that a negative value still gives its segment
					// a positive length: values -2 and 3 give 5.
					for(int i=_nbVal-1; i >= 0; i--) sum += Math.Abs(_val[i]);
					return sum;
				}
			}
		
		}

		#endregion

		#region Classe interne HistoBarList

		/// <summary>
		/// Keeps the ordered bars and the display settings, lays the bars out from top to bottom
		/// inside a rectangle, and paints them with their labels and legend. It also remembers each
		/// painted name rectangle so that a click position can be mapped back to a bar name.
		/// </summary>
		private class HistoBarList
		{
			/// <summary>
			/// Selects the comparison used by SortByVal: the sum of the values, the smaller share
			/// of the two values in that sum, or one value chosen by index.
			/// </summary>
			public enum SortType { Global=0, Conflict=1, ByIndex=2 };
			/// <summary>
			/// Lower bound, in pixels, for the vertical gap between bars; the Space setter and
			/// CalcSpace both keep _space at or above it, and PaintCaption reuses it as the gap
			/// after each swatch.
			/// </summary>
			private const int _minSpace = 10;
			private ArrayList _lst;
			/// <summary>
			/// Current gap between bars; CalcSpace widens it when the panel has spare height and
			/// ResetSpace returns it to the minimum.
			/// </summary>
			private int _space;
			/// <summary>
			/// Counts the series added through AddValues; it also bounds the index SortByVal
			/// accepts and the number of swatches PaintCaption draws.
			/// </summary>
			private int _nbVal;				// the number of value to display at once
			private int _sortIndex;			// the index used to sort the bar
			private bool _useGradient;		// if must display gradients
			private bool _showGrid;			// if must display values
			private bool _showLabels;
			private bool _showShadows;
			private float _leftPercent;		// the percent of the left part to reserve to display the bar's name
			private string[] _caption;		// the caption of each value's series
			private Font _fontLabel;		// the font to use for the values' label
			/// <summary>
			/// Both color arrays are indexed by series, so series 0 uses element 0 and series 1
			/// uses element 1; each array needs at least as many colors as there are series.
			/// </summary>
			private Color[] _firstColor;	// first color for a bar
			private Color[] _secondColor;	// second color
			/// <summary>
			/// Holds Pair entries of a name rectangle and its bar text, rebuilt on every Paint
			/// call, so GetDataAt answers for the last painted layout only.
			/// </summary>
			private ArrayList _hotZoneList;		// on associe une valeur à une hotzone

			public HistoBarList()
			{
				_space = _minSpace;
				_nbVal = 0;

				_useGradient = true;
				_showGrid = true;
				_showLabels = true;
				_showShadows = true;
				_leftPercent = 0.28f;
				// Both caption slots start empty, so PaintCaption draws blank text for a series
				// added without a caption.
				_caption = new string[]{"", ""};
				(_firstColor = new Color[]  { Color.Yellow, Color.SkyBlue }) [0] = Color.Yellow;
				(_secondColor = new Color[] { Color.Goldenrod, Color.Blue }) [1] = Color.Blue;
				_lst = new ArrayList();
				_hotZoneList = new ArrayList();
			}

			/// <summary>
			/// Returns the largest bar sum, which serves as the full-length reference for every
			/// bar. With no bars it stays negative infinity, a case Paint never reaches because it
			/// returns early on an empty list.
			/// </summary>
			private float GetMaxVal()
			{
				float	maxVal = float.NegativeInfinity, tmpVal;

				foreach(HistoBar bar in _lst)
				{
					tmpVal = bar.SumVal;
					if(tmpVal > maxVal) maxVal = tmpVal;
				}	
				return maxVal;
			}

			/// <summary>
			/// Draws the bar's name into the left column and registers that name rectangle as a
			/// click zone. It then draws the values left to right as adjoining segments whose
			/// widths split barRect.Width in proportion to each absolute value.
			/// </summary>
			private void PaintBar(Graphics g, Font font, HistoBar bar, 
				int xTxt, int widthTxt, Rectangle barRect, GraphAdaptators.GraphAdaptator adaptator)
			{
				int		i, nbVal = bar.NbVal;
				int		threshold = 0;
				float	maxVal = bar.SumVal;
				string	str;
				Rectangle rect = new Rectangle(barRect.Left, barRect.Top+threshold,
					barRect.Width, barRect.Height-2*threshold);
				Rectangle txtRect = new Rectangle(xTxt, barRect.Top, widthTxt, barRect.Height);
				_hotZoneList.Add(new Pair(txtRect, bar.Text));
				g.DrawString(bar.Text, font, Brushes.Black, txtRect);
				for(i=0; i < nbVal; i++)
				{
					// Each segment gets its share of this bar's own width: with a 200 pixel bar
					// and values 3 and 1, the sum is 4, so the segments are 150 and 50 pixels.
					// When the sum is zero and labels are shown, only the first value's label is
					// drawn at the bar's start and the method returns; when labels are hidden, the
					// width stays that of barRect.
					if(maxVal != 0) rect.Width = (int)(barRect.Width*Math.Abs(bar[i])/maxVal);
					else if(_showLabels)
					{
						str = Math.Round(bar[i], 3).ToString();
						PaintLabel(g, _fontLabel, 
							CalcLabelPos(g, _fontLabel, str, 
							new Rectangle(rect.Location, new Size(0, rect.Height)),
							true, adaptator),
							CalcLabelColor(_firstColor[i]), str);
						return;
					}
					// Zero-width segments are skipped entirely, with no shadow, fill, border or
					// label, and the next segment starts at the same X.
					if(rect.Width == 0)continue;
					// The shadow is two gray strips 3 pixels thick and offset by 3 pixels, one
					// under the segment and one along its right edge.
					if(_showShadows)
					{
						g.FillRectangle(Brushes.Gray, rect.X+3, rect.Y+rect.Height, rect.Width, 3);
						g.FillRectangle(Brushes.Gray, rect.X+rect.Width, rect.Y+3, 3, rect.Height);
					}
					// The gradient runs at 90 degrees, top to bottom, from the series' first color
					// to its second.
					if(_useGradient)
						g.FillRectangle(new System.Drawing.Drawing2D.LinearGradientBrush(rect,
							_firstColor[i], _secondColor[i], 90, false), rect);
					else
						g.FillRectangle(new SolidBrush(_firstColor[i]), rect);
					g.DrawRectangle(Pens.Black, rect);
					if(_showLabels)
					{
						// For the second segment of a two-value bar, the label box is sized and
						// placed from the second value's text, but the text drawn in it is the
						// rounded sum of both signed values: values 2 and 3 give a box measured
						// for 3 that shows 5.
						if(i == 1 && nbVal == 2)
						{
							str = Math.Round(bar[i], 3).ToString();
							string	val1Str = Math.Round(bar[0]+bar[1], 3).ToString();
							PaintLabel(g, _fontLabel, 
								CalcLabelPos(g, _fontLabel, str.ToString(), 
								rect, i==nbVal-1, adaptator),
								CalcLabelColor(_firstColor[i]), val1Str.ToString());
						}
						else
						{
							str = Math.Round(bar[i], 3).ToString();
							PaintLabel(g, _fontLabel, 
								CalcLabelPos(g, _fontLabel, str.ToString(), 
								rect, i==nbVal-1, adaptator),
								CalcLabelColor(_firstColor[i]), str.ToString());
						}
					}
					// The next segment starts where this one ends, so the segments stack
					// horizontally.
					rect.X += rect.Width;
				}
			}

			/// <summary>
			/// Builds the label rectangle from the measured text and caps its height at the segment
			/// height minus 2. It is right-aligned in the segment for the
			/// GraphAdaptatorHistoExtremum adaptator, matched by its full type name, and centered
			/// otherwise, then centered vertically.
			/// </summary>
			private Rectangle CalcLabelPos(Graphics g, Font font, string str, Rectangle rect, bool last, GraphAdaptators.GraphAdaptator adaptator)
			{
				Rectangle	lblRect;

				lblRect = new Rectangle();
				lblRect = new Rectangle(new Point(0, rect.Y + 1), g.MeasureString(str, font).ToSize());
				lblRect.Height = Math.Min(rect.Height - 2, lblRect.Height);
				if(adaptator.GetType().ToString() == "Smic.GraphAdaptators.GraphAdaptatorHistoExtremum")
					lblRect.X = rect.X + rect.Width - lblRect.Width;
				else
					lblRect.X = rect.X + rect.Width/2 - lblRect.Width/2;
				lblRect.Y = rect.Top + rect.Height/2 - lblRect.Height/2;
				// Only the last segment of a bar may move its label outside. If the text is wider
				// than the segment minus 4 pixels, the label goes 2 pixels past the right end: a
				// segment at X 100 and width 20 with a 30 pixel label puts it at X 122. Inner
				// segments keep a centered label even when it is wider than they are.
				if(lblRect.Width > rect.Width-4 && last)
				{
					lblRect.X = rect.X + rect.Width + 2;
				}
				return lblRect;
			}

			private Color CalcLabelColor(Color col)
			{
				Color	lblCol = col;	// light color

				// Moves each channel three quarters of the way to white, truncating the step: blue
				// (0, 0, 255) becomes (191, 191, 255). The result never exceeds 255, so FromArgb
				// accepts it.
				lblCol = Color.FromArgb(lblCol.R + (byte)((255-lblCol.R)*0.75),
					lblCol.G + (byte)((255-lblCol.G)*0.75),
					lblCol.B + (byte)((255-lblCol.B)*0.75));
				return lblCol;
			}

			private void PaintLabel(Graphics g, Font font,
				Rectangle label, Color color, string str)
			{
				// The box is filled first and framed in gray, so the black text stays readable
				// over the segment colors.
				g.FillRectangle(new SolidBrush(color), label);
				g.DrawRectangle(Pens.Gray, label);
				g.DrawString(str, font, Brushes.Black, label.X, label.Y);
			}

			private void PaintCaption(Graphics g, Font font, Rectangle bound)
			{
				int		i;
				Rectangle rect;

				// Nothing is drawn for an empty bound, which is what CaptionBound returns when
				// fewer than two series are loaded.
				if(bound.Width == 0 || bound.Height == 0) return;
				// Each series gets a 30 pixel swatch painted like its bars, then its caption after
				// a _minSpace gap; the next swatch starts 20 pixels after the caption text.
				rect = new Rectangle(bound.Left, bound.Top, 30, bound.Height);
				for(i=0; i < _nbVal; i++)
				{
					if(_useGradient)
						g.FillRectangle(new System.Drawing.Drawing2D.LinearGradientBrush(rect,
							_firstColor[i], _secondColor[i], 90, false), rect);
					else
						g.FillRectangle(new SolidBrush(_firstColor[i]), rect);
					g.DrawRectangle(Pens.Black, rect);
					rect.X += rect.Width + _minSpace;
					g.DrawString(_caption[i], font, Brushes.Black, rect.X, rect.Y);
					rect.X += g.MeasureString(_caption[i], font).ToSize().Width + 20;
				}
			}

			private int CompBarsGlobally(object first, object second)
			{
				// Orders bars by their sum of absolute values, for the Global sort.
				float	val1 = ((HistoBar)first).SumVal, val2 = ((HistoBar)second).SumVal;

				if(val1 < val2) return -1;
				if(val1 > val2) return 1;
				return 0;
			}

			/// <summary>
			/// Compares the less important value of bar1 and bar2
			/// </summary>
			private int CompBarsConflict(object first, object second)
			{
				// Each bar is reduced to the smaller of its two values divided by its sum, or to 0
				// when either value is zero: values 3 and 1 give min(0.75, 0.25) = 0.25. Both bars
				// need two values, otherwise the indexer shows an error and yields NaN.
				HistoBar	bar1 = (HistoBar)first, bar2 = (HistoBar)second;
				float		minVal1, minVal2;				// the less important value for the char

				if(bar1[0] == 0 || bar1[1] == 0) minVal1 = 0;
				else minVal1 = Math.Min(bar1[0]/bar1.SumVal, bar1[1]/bar1.SumVal);
				if(bar2[0] == 0 || bar2[1] == 0) minVal2 = 0;
				else minVal2 = Math.Min(bar2[0]/bar2.SumVal, bar2[1]/bar2.SumVal);

				if(minVal1 > minVal2) return 1;
				if(minVal1 < minVal2) return -1;
				// Bars with equal smaller shares are ordered by their sum of absolute values.
				if(bar1.SumVal > bar2.SumVal) return 1;
				if(bar1.SumVal < bar2.SumVal) return -1;
				return 0;
			}

			private int CompBars(object first, object second)
			{
				// _sortIndex must already hold a valid series index; SortByVal sets it just before
				// sorting.
				float	val1 = ((HistoBar)first)[_sortIndex];
				float	val2 = ((HistoBar)second)[_sortIndex];

				if(val1 < val2) return -1;
				if(val1 > val2) return 1;
				return 0;
			}

			/// <summary>
			/// Add a HistoBar to the list
			/// </summary>
			public void Add(HistoBar bar)
			{
				_lst.Add(bar);
			}
					
			/// <summary>
			/// Appends one series: entry i of the vector goes to bar i in the current list order,
			/// and the caption is stored for the legend. A null vector, or one whose height differs
			/// from the bar count, is ignored with a debug trace. _caption has two slots, matching
			/// the two values a bar can hold.
			/// </summary>
			public void AddValues(VectorDefault vec, string caption)
			{
				int		i = 0;

				if(vec == null || _lst.Count != vec.Height)
				{
					System.Diagnostics.Debug.WriteLine("Il faut un vecteur de valeurs correct pour l'initialisation des");
					return;
				}
				foreach(HistoBar bar in _lst)
					bar.AddValue(vec[i++]);
				_caption[_nbVal++] = caption;
			}

			/// <summary>
			/// Remove the specified bar from the list
			/// </summary>
			public void Remove(int index)
			{
				_lst.RemoveAt(index);
			}

			/// <summary>
			/// Remove the specified bar from the list
			/// </summary>
			public void Remove(HistoBar bar)
			{
				_lst.Remove(bar);
			}

			/// <summary>
			/// Reset the bar values and the number of values
			/// </summary>
			public void ClearValues()
			{
				// Keeps the bars and their names but hides their values by setting each count to
				// 0, so new series can be added with AddValues.
				foreach(HistoBar bar in _lst)
					bar.NbVal = 0;
				_nbVal = 0;
			}

			/// <summary>
			/// Clear the content of the bar and the count of bar
			/// </summary>
			public void Clear()
			{
				// Removes the bars themselves and resets the series count, so bars added next
				// start without values.
				_lst.Clear();
				_nbVal = 0;
			}

			/// <summary>
			/// Paint all the bars and give an area where must be paint a caption
			/// </summary>
			public void Paint(Graphics g, Font font, Rectangle bound, Rectangle captionBound, GraphAdaptators.GraphAdaptator adaptator)
			{
				// Each bar's height comes from dividing the bound, less the gaps, into one more
				// slot than there are bars: a 300 pixel bound with 4 bars and 10 pixel gaps gives
				// (300 - 30) / 5 = 54. If that comes to 0, nothing is painted.
				int			height, nbBars = _lst.Count;

				if(nbBars == 0) return;
				height = (bound.Height - (nbBars-1)*_space) / (nbBars+1);
				if(height == 0) return;
				// The name column runs from bound.Left to 28 percent of the bound width; bars
				// start at that line and may use the remaining width.
				int		marginX = (int)(bound.Width * _leftPercent);
				int		barNameWidth = marginX - bound.Left;
				Rectangle rect = new Rectangle(marginX, bound.Top, 0, height);
				int		maxWidth = bound.Width - marginX, maxHeight = height+ _space;
				// The largest sum sets the full bar length, so each bar is maxWidth times its sum
				// over that maximum; a maximum of zero makes every bar full width.
				float	maxVal = GetMaxVal();
				StringFormat format = new StringFormat();
			
				// Click zones are rebuilt during this paint, so they must be cleared first;
				// otherwise rectangles from the previous layout would still match.
				_hotZoneList.Clear();
				format.Alignment = StringAlignment.Center;
				g.DrawLine(Pens.Black, marginX, bound.Top, marginX, bound.Bottom);
				try
				{
					// Value labels use a font 2 points smaller than the bar names; if creating it
					// throws, the names' font is used instead.
					_fontLabel = new Font(font.FontFamily, font.SizeInPoints-2f);
				}
				catch { _fontLabel = font; }
				foreach(HistoBar bar in _lst)
				{
					if(maxVal != 0) rect.Width = (int)(maxWidth*bar.SumVal/maxVal);
					else rect.Width = maxWidth;
					PaintBar(g, font, bar, bound.Left, barNameWidth, rect, adaptator);
					// Consecutive bars are one bar height plus the current gap apart.
					rect.Y += maxHeight;
				}
				PaintCaption(g, font, captionBound);
			}

			/// <summary>
			/// Calc the height needed by the histogram
			/// </summary>
			public int CalcHeight(Graphics g, Font font)
			{
				int		height, nbBars = _lst.Count;
				
				if(nbBars == 0) return 0;
				// Takes one text line as the minimum bar height: with a 14 pixel line and 4 bars
				// this asks for 14 * 5 + 10 * 3 = 100 pixels, using the same n + 1 slots Paint
				// divides by.
				height = g.MeasureString("pl", font).ToSize().Height;
				return height*(nbBars+1) + _minSpace*(nbBars-1); 
			}

			/// <summary>
			/// Calc the space according to the height supplied
			/// </summary>
			public void CalcSpace(Graphics g, Font font, int height)
			{
				int		h, nbBars = _lst.Count;
			
				// With one bar or none there is no gap to size, so _space is left as it is.
				if(nbBars <= 1) return;
				h = g.MeasureString("pl", font).ToSize().Height;
				// The height left after n + 1 line-high slots is shared among the n - 1 gaps, but
				// never below _minSpace: 200 pixels, a 14 pixel line and 4 bars give (200 - 70) /
				// 3 = 43.
				height -= (nbBars+1)*h;
				_space = height/(nbBars-1);
				if(_space < _minSpace) _space = _minSpace;
			}

			/// <summary>
			/// Returns the name of the first bar whose name rectangle from the last Paint contains
			/// the point, or null when the point is over no name; bar segments are not click zones.
			/// </summary>
			public string GetDataAt(int x, int y)
			{
				int		i, length = _hotZoneList.Count;
				Pair	pair;
				Rectangle rect;

				for(i=0; i < length; i++)
				{
					pair = (Pair)_hotZoneList[i];
					rect = (Rectangle)pair.First;
					if(rect.Contains(x, y)) return (string)pair.Second;
				}
				return null;
			}

			public void SortByVal(SortType sortType, bool decrease, int index)
			{
				// Sort.Order is set for this sort only and restored afterwards, including on the
				// early return, so the order in place before the call remains after it. decrease
				// selects Descending.
				SortOrder	tmp = Sort.Order;	// set the order and sort the list

				Sort.Order = decrease ? SortOrder.Descending : SortOrder.Ascending;
				if(sortType == SortType.Conflict)
					Sort.BubbleSort(_lst, new Sort.ComparisonDelegate(CompBarsConflict));
				else if(sortType == SortType.Global)
					Sort.BubbleSort(_lst, new Sort.ComparisonDelegate(CompBarsGlobally));
				else
				{
					// A ByIndex sort with an index outside the loaded series leaves the list
					// unsorted and only writes a debug trace.
					if(index >= _nbVal || index < 0)
					{
						System.Diagnostics.Debug.WriteLine("L'index de la donnée à traiter doit être valide !");
						Sort.Order = tmp;
						return;
					}
					_sortIndex = index;
					Sort.BubbleSort(_lst, new Sort.ComparisonDelegate(this.CompBars));
				}
				Sort.Order = tmp;
			}

			/// <summary>
			/// Reset the space between bars to minimal state
			/// </summary>
			public void ResetSpace()
			{
				_space = _minSpace;
			}
		
			/// <summary>
			/// Get the nb of bars
			/// </summary>
			public int Count
			{
				get { return _lst.Count; }
			}

			/// <summary>
			/// Get/Set the HistoBar at the index specified
			/// </summary>
			public HistoBar this[int index]
			{
				get
				{ 
					try
					{
						return (HistoBar)_lst[index];
					}
					catch(IndexOutOfRangeException)
					{
						System.Diagnostics.Debug.WriteLine("L'index est hors de la liste !");
						return null;
					}
				}
				set
				{
					try
					{
						_lst[index] = value;
					}
					catch(IndexOutOfRangeException)
					{
						System.Diagnostics.Debug.WriteLine("L'index est hors de la liste !");
					}
				}
			}

			/// <summary>
			/// Set the first color array for the gradient
			/// </summary>
			public Color[] FirstColor { set { _firstColor = value; }}

			/// <summary>
			/// Set the second color array for the gradient
			/// </summary>
			public Color[] SecondColor { set { _secondColor = value; }}

			/// <summary>
			/// Get/Set if we use a gradient to paint each bar
			/// </summary>
			public bool UseGradient
			{
				get { return _useGradient; }
				set { _useGradient = value; }
			}

			/// <summary>
			/// Get/Set if we show the grid
			/// </summary>
			public bool ShowGrid
			{
				get { return _showGrid; }
				set { _showGrid = value; }
			}

			/// <summary>
			/// Get/Set if we show the labels
			/// </summary>
			public bool ShowLabels
			{
				get { return _showLabels; }
				set { _showLabels = value; }
			}

			/// <summary>
			/// Get/Set if we show the shadows
			/// </summary>
			public bool ShowShadows
			{
				get { return _showShadows; }
				set { _showShadows = value; }
			}

			/// <summary>
			/// Get/Set the space between each bar
			/// </summary>
			public int Space
			{
				get { return _space; }
				set
				{ 
					// Values under _minSpace are refused with a debug trace, and the current gap
					// is kept.
					if(value < _minSpace) System.Diagnostics.Debug.WriteLine("L'espacement minimum doit être de " + _minSpace);
					else _space = value;
				}
			}

			/// <summary>
			/// Get if we use minimal space between each bar
			/// </summary>
			public bool IsMinimal { get { return _space == _minSpace; } }

		}
		
		#endregion

		// a delegate method to invoke when the user clicks on a specific item
		public delegate void HistoClicStringDelegate(string name);
		public delegate void HistoPropertyDelegate(GraphAdaptators.GraphAdaptator adaptator);

		private System.Windows.Forms.Panel panelContainer;
		private Panel graphicsPanel;
		private ColorDialog colorDialog;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBarButton toolBarButtonView;
		private System.Windows.Forms.ToolBarButton toolBarButtonExport;
		private System.Windows.Forms.ToolBar toolBarHisto;
		private System.Windows.Forms.ToolBarButton toolBarButtonSort;
		private System.Windows.Forms.ToolBarButton toolBarButtonPrint;
		private System.Drawing.Printing.PrintDocument printDocument;
		private System.Windows.Forms.PrintDialog printDialog;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolBarButton toolBarButtonExportWord;
		private System.Windows.Forms.Button buttonClose;
		private Font _font = null;
		private Font _fontTitle;
		private Font _fontCopyright;
		/// <summary>
		/// Copied from GraphAdaptatorHisto.HighQualityRendering by SetOptions; when it is set,
		/// PaintPanel switches to high quality smoothing and interpolation.
		/// </summary>
		private bool _antiAliasing = true;
		/// <summary>
		/// The one bar list shared by painting, clicks, sorting and every export.
		/// </summary>
		private FormGraphHisto.HistoBarList _histogram = new HistoBarList();
		private FormGraphHisto.HistoClicStringDelegate _clicStringDelegate;
		private FormGraphHisto.HistoPropertyDelegate _propertyDelegate;
		private System.Windows.Forms.ToolBarButton toolBarButtonSortBlue;
		private System.Windows.Forms.ToolBarButton toolBarButtonSortGlobal;
		private System.Windows.Forms.ToolBarButton toolBarButtonSortConflict;

		//on donne un marge de 10 pixels lors de la création graphique de l'histogramme
		private const int _margin = 10;

		// the adaptator of the window
		private global::Smic.GraphAdaptators.GraphAdaptatorHisto _histoAdaptator;

		/// <summary>
		/// Number of series added through AddValues; with two or more, the layout reserves a
		/// caption strip at the bottom of the drawing area.
		/// </summary>
		private int _nbVal = 0;
		/// <summary>
		/// Drawn vertically at the lower right of the chart frame; the height of its font also sets
		/// the side and bottom margins in DrawingBound.
		/// </summary>
		private string _copyright = "";

		/// <summary>
		/// Constructeur
		/// </summary>
		public FormGraphHisto(Project project, GraphAdaptators.GraphAdaptator adaptator, string text) : base(project, adaptator, text)
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
			// Fonts are created only when none exists yet; if creation throws, all three fall back
			// to the form's own font.
			try
			{
				if(_font == null)
				{
					_font			= new Font("Arial", 8);
					_fontTitle		= new Font(_font.FontFamily, _font.SizeInPoints+2.0f, FontStyle.Bold);
					_fontCopyright	= new Font("Arial Unicode Ms", 6);
				}
			}
			catch
			{
				_font			= Font;
				_fontTitle		= Font;
				_fontCopyright	= Font;
			}
			// The adaptator must be a GraphAdaptatorHisto, otherwise this cast throws; the
			// instance is later passed to HistoBarList.Paint, where its type chooses the label
			// placement.
			_histoAdaptator	= (global::Smic.GraphAdaptators.GraphAdaptatorHisto)adaptator;
			Text			= adaptator.FormTitle;
			// SetOptions ends by assigning GDIFont, which can call UpdateGraphicSize, so it has to
			// run after InitializeComponent has created the panels.
			SetOptions();
		}

		private void GetLabels()
		{
			// Replaces the designer's literal texts with entries from the localized message table.
			buttonClose.Text						= XmlLabelHandler.GetMsg("Close");
			toolBarButtonView.ToolTipText			= XmlLabelHandler.GetMsg("ToolTip.Property");
			toolBarButtonExport.ToolTipText			= XmlLabelHandler.GetMsg("ToolTip.ToClipboard");
			toolBarButtonExportWord.ToolTipText		= XmlLabelHandler.GetMsg("ToolTip.ToWord");
			toolBarButtonPrint.ToolTipText			= XmlLabelHandler.GetMsg("ToolTip.Print");
			toolBarButtonSort.ToolTipText			= XmlLabelHandler.GetMsg("FormGraphListAdvanced.ToolTip.Sort");
			toolBarButtonSortGlobal.ToolTipText		= XmlLabelHandler.GetMsg("FormGraphListAdvanced.ToolTip.Sort");
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Reset the array of values
		/// </summary>
		public void ClearValues()
		{
			// Resets both the bars' value counts and this form's series count, which drives the
			// caption layout, so the two stay in step.
			if(_histogram == null) return;
			_histogram.ClearValues();
			_nbVal = 0;
		}

		/// <summary>
		/// Add a vector of values to each bar
		/// </summary>
		public void AddValues(VectorDefault val)
		{
			AddValues(val, "");
		}

		public void AddValues(VectorDefault val, string caption)
		{
			if(_histogram == null) return;
			_histogram.AddValues(val, caption);
			_nbVal++;
		}

		/// <summary>
		/// Set the string list
		/// </summary>
		public string[] StringList
		{ 
			set
			{ 
				// Replaces all bars with new ones named from the array, in array order and without
				// values; values then come from AddValues, one vector per series.
				_histogram.Clear();
				for(int i=0; i < value.Length; i++)
					_histogram.Add(new HistoBar(value[i]));
			}
		}
		
		/// <summary>
		/// Set the copyright
		/// </summary>
		public string Copyright
		{ set { _copyright = value; }}

		/// <summary>
		/// Set the ClicStringDelegate
		/// </summary>
		public HistoClicStringDelegate ClicStringDelegate
		{ set { _clicStringDelegate = value; }}
		
		/// <summary>
		/// Set the PropertyDelegate
		/// </summary>
		public HistoPropertyDelegate PropertyDelegate
		{ set { _propertyDelegate = value; }}
		
		/// <summary>
		/// Get/Set the font used by both components
		/// </summary>
		public System.Drawing.Font GDIFont
		{
			set 
			{ 
				try
				{
					// Assigning the font already in use does nothing, which also keeps SetOptions
					// from recomputing the layout when the shared font has not changed.
					if(_font == value) return;
					_font			= value;
					// The new font is written back to the static GraphAdaptatorHisto.Font, which
					// SetOptions reads on later updates.
					global::Smic.GraphAdaptators.GraphAdaptatorHisto.Font	= _font;
					_fontTitle		= new Font(_font.FontFamily, _font.SizeInPoints+2.0f, FontStyle.Bold);
					// Text height drives the bar layout, so the panel size and gaps are recomputed
					// for the new font.
					UpdateGraphicSize();
				}
				catch
				{
					// On any failure the form's own font is used for both the names and the title.
					_font			= Font;
					_fontTitle		= Font;
				}
			}
			get { return _font; }
		}

		/// <summary>
		/// Copy to clipboard
		/// </summary>
		public override void SendToClipboard()
		{
			try
			{
				ExportToClipBoard();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}
		
		/// <summary>
		/// Envoyer l'élément graphique à la fin de Word
		/// </summary>
		public override void SendToWord(DocumentEditor wordEditor)
		{
			int		width = graphicsPanel.Width;
			Size	size = wordEditor.GetDrawingZoneInPixels(false);

			// The panel is widened to the Word drawing zone so the chart is laid out for the page
			// width, exported, then given back its screen width; each width change raises
			// SizeChanged, which repaints the panel.
			graphicsPanel.Width = size.Width;
			ExportToWord(wordEditor);
			graphicsPanel.Width = width;
			wordEditor.NewLine();
		}
		
		/// <summary>
		/// Envoyer l'élément graphique à la fin de Word
		/// </summary>
		public override void SendToWord()
		{
			DocumentEditor	word;

			// Opens a new document from the project template and appends the chart to it.
			word = new DocumentEditor();
			word.LoadTemplate(_project.Template, true);
			SendToWord(word);
		}
		
		public override void UpdateData()
		{
			// Reapplies the shared display options, refits the panel to the text height, then
			// repaints.
			SetOptions();
			UpdateGraphicSize();
			graphicsPanel.Refresh();
		}

		/// <summary>
		/// Set visible the buttons global sort and conflicts sort
		/// </summary>
		public void SetSortVisible()
		{
			toolBarButtonSortGlobal.Visible = true;
			toolBarButtonSort.ToolTipText = XmlLabelHandler.GetMsg("FormGraphHisto.ToolTip.SortMin");
			toolBarButtonSortGlobal.ToolTipText = XmlLabelHandler.GetMsg("FormGraphListAdvanced.ToolTip.Sort");
		}
		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne pas modifier
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormGraphHisto));
			this.graphicsPanel = new System.Windows.Forms.Panel();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.toolBarHisto = new System.Windows.Forms.ToolBar();
			this.toolBarButtonView = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonExport = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonExportWord = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonPrint = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSort = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSortBlue = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSortGlobal = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSortConflict = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.panelContainer = new System.Windows.Forms.Panel();
			this.buttonClose = new System.Windows.Forms.Button();
			this.panelContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 333);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(544, 16);
			// 
			// graphicsPanel
			// 
			this.graphicsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.graphicsPanel.BackColor = System.Drawing.Color.White;
			this.graphicsPanel.Location = new System.Drawing.Point(0, 0);
			this.graphicsPanel.Name = "graphicsPanel";
			this.graphicsPanel.Size = new System.Drawing.Size(540, 280);
			this.graphicsPanel.TabIndex = 0;
			this.graphicsPanel.SizeChanged += new System.EventHandler(this.graphicsPanel_SizeChanged);
			this.graphicsPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPanelPaint);
			this.graphicsPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
			// 
			// colorDialog
			// 
			this.colorDialog.Color = System.Drawing.Color.Transparent;
			this.colorDialog.SolidColorOnly = true;
			// 
			// toolBarHisto
			// 
			this.toolBarHisto.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButtonView,
            this.toolBarButtonExport,
            this.toolBarButtonExportWord,
            this.toolBarButtonPrint,
            this.toolBarButtonSort,
            this.toolBarButtonSortBlue,
            this.toolBarButtonSortGlobal,
            this.toolBarButtonSortConflict});
			this.toolBarHisto.ButtonSize = new System.Drawing.Size(33, 25);
			this.toolBarHisto.DropDownArrows = true;
			this.toolBarHisto.ImageList = this.imageList1;
			this.toolBarHisto.Location = new System.Drawing.Point(0, 0);
			this.toolBarHisto.Name = "toolBarHisto";
			this.toolBarHisto.ShowToolTips = true;
			this.toolBarHisto.Size = new System.Drawing.Size(544, 31);
			this.toolBarHisto.TabIndex = 4;
			this.toolBarHisto.Wrappable = false;
			this.toolBarHisto.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarHisto_ButtonClick);
			// 
			// toolBarButtonView
			// 
			this.toolBarButtonView.ImageIndex = 0;
			this.toolBarButtonView.Tag = "toolBarButtonView";
			this.toolBarButtonView.ToolTipText = "Paramètres d\'affichage ...";
			// 
			// toolBarButtonExport
			// 
			this.toolBarButtonExport.ImageIndex = 1;
			this.toolBarButtonExport.Tag = "toolBarButtonExport";
			this.toolBarButtonExport.ToolTipText = "Exporter vers le presse-papiers";
			// 
			// toolBarButtonExportWord
			// 
			this.toolBarButtonExportWord.ImageIndex = 12;
			this.toolBarButtonExportWord.Tag = "toolBarButtonExportWord";
			this.toolBarButtonExportWord.ToolTipText = "Exporter vers Word";
			// 
			// toolBarButtonPrint
			// 
			this.toolBarButtonPrint.ImageIndex = 4;
			this.toolBarButtonPrint.Tag = "toolBarButtonPrint";
			this.toolBarButtonPrint.ToolTipText = "Imprimer";
			// 
			// toolBarButtonSort
			// 
			this.toolBarButtonSort.ImageIndex = 2;
			this.toolBarButtonSort.Tag = "toolBarButtonSortD";
			this.toolBarButtonSort.ToolTipText = "Trier";
			// 
			// toolBarButtonSortBlue
			// 
			this.toolBarButtonSortBlue.ImageIndex = 6;
			this.toolBarButtonSortBlue.Tag = "toolBarButtonSortDBlue";
			this.toolBarButtonSortBlue.ToolTipText = "Trier les maximums";
			this.toolBarButtonSortBlue.Visible = false;
			// 
			// toolBarButtonSortGlobal
			// 
			this.toolBarButtonSortGlobal.ImageIndex = 8;
			this.toolBarButtonSortGlobal.Tag = "toolBarButtonSortDGlobal";
			this.toolBarButtonSortGlobal.ToolTipText = "Trier globalement";
			this.toolBarButtonSortGlobal.Visible = false;
			// 
			// toolBarButtonSortConflict
			// 
			this.toolBarButtonSortConflict.ImageIndex = 10;
			this.toolBarButtonSortConflict.Tag = "toolBarButtonSortDConflict";
			this.toolBarButtonSortConflict.ToolTipText = "Trier par conflits";
			this.toolBarButtonSortConflict.Visible = false;
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// printDocument
			// 
			this.printDocument.OriginAtMargins = true;
			this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
			// 
			// printDialog
			// 
			this.printDialog.Document = this.printDocument;
			// 
			// panelContainer
			// 
			this.panelContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelContainer.AutoScroll = true;
			this.panelContainer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelContainer.Controls.Add(this.graphicsPanel);
			this.panelContainer.Location = new System.Drawing.Point(0, 32);
			this.panelContainer.Name = "panelContainer";
			this.panelContainer.Size = new System.Drawing.Size(544, 284);
			this.panelContainer.TabIndex = 5;
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClose.Location = new System.Drawing.Point(464, 320);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.TabIndex = 6;
			this.buttonClose.Text = "Fermer";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// FormGraphHisto
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(544, 349);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.panelContainer);
			this.Controls.Add(this.toolBarHisto);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(552, 220);
			this.Name = "FormGraphHisto";
			this.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Text = "HistoForm";
			this.SizeChanged += new System.EventHandler(this.FormGraphHisto_SizeChanged);
			this.Controls.SetChildIndex(this.toolBarHisto, 0);
			this.Controls.SetChildIndex(this.panelContainer, 0);
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			this.Controls.SetChildIndex(this.buttonClose, 0);
			this.panelContainer.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
		
		/// <summary>
		/// Set the options of the graph
		/// </summary>
		private void SetOptions()
		{
			// Copies the static GraphAdaptatorHisto settings into this window; the font comes
			// last, through GDIFont, so a changed font also refits the layout.
			_histogram.ShowGrid		= global::Smic.GraphAdaptators.GraphAdaptatorHisto.ShowGrid;
			_histogram.ShowLabels	= global::Smic.GraphAdaptators.GraphAdaptatorHisto.ShowLabels;
			_antiAliasing			= global::Smic.GraphAdaptators.GraphAdaptatorHisto.HighQualityRendering;
			_histogram.UseGradient	= global::Smic.GraphAdaptators.GraphAdaptatorHisto.ShowGradients;
			_histogram.ShowShadows	= global::Smic.GraphAdaptators.GraphAdaptatorHisto.ShowShadows;
			GDIFont					= global::Smic.GraphAdaptators.GraphAdaptatorHisto.Font;
		}
	
		/// <summary>
		/// The area for the bars is DrawingBound inset by _margin on the left and top and reduced
		/// by 20 pixels in width and height; with two or more series it also loses the caption
		/// strip plus one margin.
		/// </summary>
		private Rectangle WorkingBound(Graphics g, Font font, Font titleFont)
		{
			Size		fontSize = g.MeasureString("pl", font).ToSize();
			Rectangle	bound = DrawingBound(g, font, titleFont);
			Rectangle	captionBound = CaptionBound(g, font, bound);
			return new Rectangle(bound.Left + _margin, bound.Top + _margin,
				bound.Width - 20,
				bound.Height - 20 - (_nbVal >= 2 ? captionBound.Height + _margin : 0));
		}

		private Rectangle DrawingBound(Graphics g, Font font, Font titleFont)
		{
			Size		fontSize = g.MeasureString(_copyright, _fontCopyright).ToSize();
			Size		size = new Size(graphicsPanel.Width - 4 - 2*fontSize.Height, 0);
			Size		titleSize = g.MeasureString(Text, titleFont, size.Width).ToSize();
			
			size.Height = graphicsPanel.Height - 6 - titleSize.Height - fontSize.Height;

			return new Rectangle(new Point(fontSize.Height + 2, titleSize.Height + 4), size);
		}

		private Rectangle CaptionBound(Graphics g, Font font, Rectangle bound)
		{
			Size		fontSize = g.MeasureString("pl", font).ToSize();
			
			// With fewer than two series no legend is drawn, and this empty rectangle makes
			// PaintCaption return at once.
			if(_nbVal < 2) return new Rectangle(0, 0, 0, 0);
			// One text line high and set just above the bottom margin of the frame, where
			// WorkingBound leaves room for it.
			return new Rectangle(bound.Left + _margin, bound.Bottom - _margin - fontSize.Height, 
				bound.Width, fontSize.Height);
		}
		
		private void SendToClipboard(IntPtr data, int type)
		{
			// Puts the handle on the clipboard under the given format, replacing all its content;
			// if the clipboard cannot be opened, nothing happens and no error is raised.
			if(!Win32.OpenClipboard(panelContainer.Handle)) return;
			Win32.EmptyClipboard();
			Win32.SetClipboardData(type, data);
			Win32.CloseClipboard();
		}

		private void ExportToClipBoard()
		{
			// Records the chart into an enhanced metafile and places it on the clipboard. The
			// temporary panel only supplies a reference device context for the metafile; the
			// drawing's layout uses the graphics panel's current size.
			Panel		panel = new Panel();
			Graphics	g = Graphics.FromHwnd(panel.Handle);

			IntPtr hdcImage = g.GetHdc();
			Metafile	data = new Metafile(hdcImage, EmfType.EmfOnly);
			g.ReleaseHdc(hdcImage);
			g.Dispose();
			g = Graphics.FromImage(data);
			PaintPanel(g, _font, _fontTitle);
			g.Dispose();
			SendToClipboard(data.GetHenhmetafile(), 14);
			panel.Dispose();
		}

		/// <summary>
		/// Pastes the rendered chart into Word in slices no taller than the drawing zone, each cut
		/// half a gap below the last whole bar it holds. Each slice passes through a new metafile
		/// and the clipboard before it is pasted.
		/// </summary>
		private void CutGDI(DocumentEditor wordEditor, Bitmap src, int height)
		{
			Graphics	dstGraphics = Graphics.FromHwnd(graphicsPanel.Handle);
			Rectangle	bound = WorkingBound(dstGraphics, _font, _fontTitle);
			Rectangle	cut = new Rectangle(0, 0, src.Width, 0);
			int			nbBars = _histogram.Count;
			int			nbCopied, newSrcHeight = src.Height;
			int			barHeight, space = bound.Height - (nbBars-1)*_histogram.Space;

			// Bar height is derived as in HistoBarList.Paint, from the on-screen working bound, so
			// the cut positions line up with the drawn bars.
			barHeight = space / (nbBars+1);
			IntPtr hdcImage = dstGraphics.GetHdc();
			Metafile dstMetaFile = new Metafile(hdcImage, EmfType.EmfOnly);
			Graphics dst = Graphics.FromImage(dstMetaFile);

			cut.Height = bound.Top;
			// The first slice holds the header above the bars plus as many whole bars as fit: with
			// a 900 pixel zone, a top of 30, 40 pixel bars and 10 pixel gaps, (900 - 30 + 10) / 50
			// = 17 bars, so the cut is 30 + 680 + 160 + 5 = 875 pixels.
			nbCopied = (height - cut.Height + _histogram.Space) / (barHeight + _histogram.Space);
			nbBars -= nbCopied;
			cut.Height += nbCopied*barHeight + (nbCopied-1)*_histogram.Space + _histogram.Space/2;
			// Each pass draws the current cut into the metafile and closes its Graphics so the
			// recording is complete. It then hands the metafile to the clipboard, pastes it into
			// Word with the given paragraph style, and starts a fresh metafile for the next slice.
			while(newSrcHeight > 0)
			{
				dst.DrawImage(src, new Rectangle(new Point(0, 0), cut.Size),
					cut, GraphicsUnit.Pixel);
				dst.Dispose();
				SendToClipboard(dstMetaFile.GetHenhmetafile(), 14);
				dstMetaFile.Dispose();
				dstMetaFile = new Metafile(hdcImage, EmfType.EmfOnly);
				dst = Graphics.FromImage(dstMetaFile);
				wordEditor.SetTextStyle("Lips Table Block Text");
				wordEditor.Paste();
				newSrcHeight -= cut.Height;
				cut.Y += cut.Height;
				// Later slices have no header and use the full zone: (900 + 10) / 50 = 18 bars,
				// giving 18 * 40 + 17 * 10 + 5 + 1 = 896 pixels. Once that count exceeds the
				// remaining bars, the rest of the image is taken.
				nbCopied = (height + _histogram.Space) / (barHeight + _histogram.Space);
				cut.Height = (nbCopied > nbBars ? newSrcHeight : nbCopied*barHeight + (nbCopied-1)*_histogram.Space) + _histogram.Space/2 + 1;
			}
			dst.Dispose();
			dstMetaFile.Dispose();
			dstGraphics.ReleaseHdc(hdcImage);
			dstGraphics.Dispose();
		}

		private void ExportToWord(DocumentEditor wordEditor)
		{
			// Renders the full panel into a bitmap of the panel's size, then hands it to CutGDI
			// with the page drawing height in pixels.
			Bitmap		bmp = new Bitmap(graphicsPanel.Width, graphicsPanel.Height, PixelFormat.Format24bppRgb);
			Graphics	g = Graphics.FromImage(bmp);

			PaintPanel(g, _font, _fontTitle);
			CutGDI(wordEditor, bmp, wordEditor.GetDrawingZoneInPixels(false).Height);
			bmp.Dispose();
			g.Dispose();
		}

		private void ExportToPrinter()
		{
			// Printing starts only after the dialog is confirmed, and errors raised while printing
			// are shown in a message box.
			if(printDialog.ShowDialog(this) == DialogResult.OK)
			{
				try
				{
					// printDocument raises PrintPage, whose handler prints through a Word document
					// built from the project template.
					printDocument.Print();
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message, XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
			}
		}
		
		void PaintPanel(Graphics g, Font font, Font titleFont)
		{
			Rectangle	bound = DrawingBound(g, font, titleFont);
			Rectangle	workingBound = WorkingBound(g, font, titleFont);
			Rectangle	captionBound = CaptionBound(g, font, bound);
			StringFormat format = new StringFormat(StringFormatFlags.DirectionVertical);

			if(_antiAliasing)
			{
				g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			}
			
			g.Clear(Color.White);
			g.DrawRectangle(Pens.Black, bound);
			format.Alignment = StringAlignment.Far;
			g.DrawString(_copyright, _fontCopyright, Brushes.Black, 
				bound.Right, bound.Bottom, format);
			// The vertical flag is cleared so the same format can center the title horizontally in
			// the band above the frame.
			format.FormatFlags &= ~StringFormatFlags.DirectionVertical;
			format.Alignment = StringAlignment.Center;
			g.DrawString(Text, _fontTitle, Brushes.Black, new Rectangle(4, 0, graphicsPanel.Width, bound.Top), format);
			_histogram.Paint(g, font, workingBound, captionBound, _histoAdaptator);
		}

		private void UpdateGraphicSize()
		{
			// First shrinks the panel to the visible container height, then compares the working
			// height with what the bars need. A shortfall grows the panel by that amount and
			// resets the gaps to the minimum, so the container scrolls; spare height is spread
			// over the gaps instead. For example, 200 pixels available and 260 needed add 60
			// pixels.
			Graphics	g = Graphics.FromHwnd(graphicsPanel.Handle);
			int			height, minHeight;

			if(graphicsPanel.Height > panelContainer.ClientSize.Height)
				graphicsPanel.Height = panelContainer.ClientSize.Height;
			height		= WorkingBound(g, _font, _fontTitle).Height;
			minHeight	= _histogram.CalcHeight(g, _font);
			minHeight -= height;
			if(minHeight > 0)
			{
				_histogram.ResetSpace();
				graphicsPanel.Height += minHeight;
			}
			else if(minHeight < 0)
			{
				_histogram.CalcSpace(g, _font, height);
				graphicsPanel.Refresh();
			}
			g.Dispose();
			return;
		}

		private void graphicsPanel_SizeChanged(object sender, System.EventArgs e)
		{
			graphicsPanel.Refresh();
		}

		private void FormGraphHisto_SizeChanged(object sender, System.EventArgs e)
		{
			// The panel is refit when the container now has more room than the panel, or when the
			// gaps were widened for an earlier size and may have to shrink.
			if(panelContainer.Height > graphicsPanel.Height ||
				!_histogram.IsMinimal)
			{
				graphicsPanel.Height = panelContainer.ClientSize.Height;
				UpdateGraphicSize();
			}
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void OnPanelPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			PaintPanel(e.Graphics, _font, _fontTitle);
		}

		private void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A left click passes the name of the bar under the cursor to the delegate, or null
			// when the click is not on a name.
			if(e.Button == MouseButtons.Left && _clicStringDelegate != null)
				_clicStringDelegate(_histogram.GetDataAt(e.X, e.Y));
		}

		private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// Each PrintPage event prints through a Word document built from the template instead
			// of drawing on the page graphics the event supplies.
			DocumentEditor	word;

			word = new DocumentEditor();
			word.LoadTemplate(_project.Template, false);
			SendToWord(word);
			word.Print();
		}

		private void toolBarHisto_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			string	tag = (string)e.Button.Tag;
			// Every button tag starts with the 13 characters of "toolBarButton", which are cut
			// off: "toolBarButtonExportWord" leaves "ExportWord".
			tag = tag.Substring(13, tag.Length-13);
			if(tag.StartsWith("Export") || tag == "Print")
			{
				// Exports and printing first sort the bars by their first value, descending, so
				// the output order does not depend on the last sort chosen on screen.
				_histogram.SortByVal(HistoBarList.SortType.ByIndex, true, 0);
				if(tag[0] == 'E')
				{
					// "ExportWord" ends in 'd' and goes to Word, while "Export" goes to the
					// clipboard.
					if(tag[tag.Length-1] == 'd') SendToWord();
					else SendToClipboard();
				}
				else
				{
					DocumentEditor	word;

					// Printing from the toolbar goes straight through Word, without the print
					// dialog, and closes the document without saving.
					word = new DocumentEditor();
					word.LoadTemplate(_project.Template, false);
					SendToWord(word);
					word.Print();
					word.CloseWithoutSaving();
				}
				graphicsPanel.Refresh();
			}
			else if(tag == "View" && _propertyDelegate != null)
			{
				if(_propertyDelegate != null) _propertyDelegate(_histoAdaptator);
			}
			else if(tag.StartsWith("Sort"))
			{
				tag = tag.Substring(4, tag.Length-4);
				// The letter after "Sort" gives the direction for this click, with 'D' meaning
				// descending. The tag is then rewritten with the opposite letter, so the next
				// click reverses the order: "toolBarButtonSortD" sorts descending and becomes
				// "toolBarButtonSortI".
				bool	decrease = tag[0] == 'D';
				string	str = "toolBarButtonSort" + (decrease ? "I" : "D");

				tag = tag.Substring(1, tag.Length-1);
				if(tag == "")
				{
					// The image follows the direction of the next click: the even index while it
					// will sort descending, the odd one while it will sort ascending.
					toolBarButtonSort.ImageIndex = decrease ? 3 : 2;
					toolBarButtonSort.Tag = str + tag;
					_histogram.SortByVal(HistoBarList.SortType.ByIndex, decrease, 0);
				}
				else if(tag == "Blue")
				{
					toolBarButtonSortBlue.ImageIndex = decrease ? 7 : 6;
					toolBarButtonSortBlue.Tag = str + tag;
					// The Blue button sorts on the second series, index 1, which SortByVal refuses
					// when only one series is loaded.
					_histogram.SortByVal(HistoBarList.SortType.ByIndex, decrease, 1);
				}
				else if(tag == "Global")
				{
					toolBarButtonSortGlobal.ImageIndex = decrease ? 9 : 8;
					toolBarButtonSortGlobal.Tag = str + tag;
					_histogram.SortByVal(HistoBarList.SortType.Global, decrease, 0);
				}
				graphicsPanel.Refresh();
			}
			return;
		}

		private void menuItemCopy_Click(object sender, System.EventArgs e)
		{
			SendToClipboard();
		}

		private void menuItemShowLabels_Click(object sender, System.EventArgs e)
		{
			_histogram.ShowLabels	= !_histogram.ShowLabels;
			// Each toggle is also written to the static GraphAdaptatorHisto setting, so the next
			// SetOptions call keeps the user's choice instead of restoring the old one.
			global::Smic.GraphAdaptators.GraphAdaptatorHisto.ShowLabels = _histogram.ShowLabels;
			graphicsPanel.Refresh();
		}

		private void menuItemShowShadows_Click(object sender, System.EventArgs e)
		{
			_histogram.ShowShadows	= !_histogram.ShowShadows;
			global::Smic.GraphAdaptators.GraphAdaptatorHisto.ShowShadows = _histogram.ShowShadows;
			graphicsPanel.Refresh();
		}

		private void menuItemShowGradients_Click(object sender, System.EventArgs e)
		{
			_histogram.UseGradient	= !_histogram.UseGradient;
			global::Smic.GraphAdaptators.GraphAdaptatorHisto.ShowGradients = _histogram.UseGradient;
			graphicsPanel.Refresh();
		}

		private void menuItemShowGrid_Click(object sender, System.EventArgs e)
		{
			_histogram.ShowGrid	= !_histogram.ShowGrid;
			global::Smic.GraphAdaptators.GraphAdaptatorHisto.ShowGrid = _histogram.ShowGrid;
			graphicsPanel.Refresh();
		}

		private void menuItemAntialiasing_Click(object sender, System.EventArgs e)
		{
			_antiAliasing = !_antiAliasing;
			global::Smic.GraphAdaptators.GraphAdaptatorHisto.HighQualityRendering = _antiAliasing;
			graphicsPanel.Refresh();
		}

		private void menuItemChooseFont_Click(object sender, System.EventArgs e)
		{
			FontDialog	dlg = new FontDialog();

			dlg.Font = _font;
			// A confirmed font goes through GDIFont, which stores it in the shared setting and
			// refits the panel.
			if(dlg.ShowDialog(this) == DialogResult.OK)
				GDIFont	= dlg.Font;
		}

	}
}
