/*
 * Places a text label beside an anchor point. A direction angle and a distance give a link point,
 * and the label's box is set against that point on the side the angle faces. CalcGoodAngles
 * collects the whole-degree angles whose box fits in a bound, and Random picks one of them.
 * Setters raise _needUpdate so that LabelPosition recomputes the position.
 */
using System;
using System.Drawing;
using System.Collections;

namespace Smic.Elements
{
	/// <summary>
	/// Summary description for Graphic2DText.
	/// </summary>
	public class Graphic2DText
	{
		/// <summary>
		/// Factor from degrees to radians; whole degrees are multiplied by it before Math.Cos and
		/// Math.Sin use them.
		/// </summary>
		private const float _DTOR = 0.017453292f;

		private	Color _backColor = Color.LightYellow;
		private	Color _selectColor = Color.Yellow;
		private	SizeF _size;
		private Point _linkPt;
		private PointF _pos;
		private PointF _labelPos;
        private	int _space = 0;
        /// <summary>
        /// Quadrant mask set by Random(int): 8 upper right, 4 upper left, 2 bottom left, 1 bottom
        /// right. Axis angles set two bits: 0 gives 9, 90 gives 12, 180 gives 6 and 270 gives 3,
        /// while angles outside 0 to 359 give 0.
        /// </summary>
        private int _n;
		private int _angleDegree;
		private	bool _upperLeft;
		private	bool _upperRight;
		private	bool _bottomRight;
		private	bool _bottomLeft;
        private	bool _needUpdate = true;
		private	bool _visible = true;
		/// <summary>
		/// Fraction in [0, 1) of the label size by which LabelPos slides the box when the angle
		/// lies on an axis.
		/// </summary>
		private float _slide;
		private double _angle;
		private string _text; 
		private	ArrayList _angles = new ArrayList();

		public Graphic2DText(Graphic2DText elt)
		{
			this.Copy(elt);
		}

		public Graphic2DText(string text)
		{
			_text=text;
			_pos.X = 0;
			_pos.Y = 0;
		}

		public Graphic2DText(string text, float x, float y)
		{
			_text=text;
			_pos.X = x;
			_pos.Y = y;
		}

		public Graphic2DText(string text, float x, float y, Color backColor, Color selectColor)
		{
			_text=text;
			_pos.X = x;
			_pos.Y = y;
			_backColor = backColor;
			_selectColor = selectColor;
		}

		/// <summary>
		/// Puts the link point _space pixels along _angle, negating Y because screen Y grows
		/// downward, then anchors the box at the corner that faces the point. Example: angle 90,
		/// space 20 and slide 0.5 give link (0, -20), so the box rises by its height and moves left
		/// by half its width.
		/// </summary>
		private PointF LabelPos()
		{
			PointF start = new PointF(0f, 0f);

			_labelPos=new PointF(_pos.X, _pos.Y);
            _linkPt = new Point((int)(Convert.ToSingle(Math.Cos(_angle)) * _space),
                (int)(-(Convert.ToSingle(Math.Sin(_angle))) * _space));
			if(_linkPt.Y<0)
				start.Y-=_size.Height;
			if(_linkPt.X<0)
				start.X-=_size.Width;
			if(_n==3||_n==12)
				start.X-=_size.Width*_slide;
			else if(_n==6||_n==9)
				start.Y-=_size.Height*_slide;
			
			_labelPos.X+=_linkPt.X+start.X;
			_labelPos.Y+=_linkPt.Y+start.Y;
			// The link point becomes absolute only after its relative value has set the label
			// offset.
			_linkPt.X+=(int)_pos.X;
			_linkPt.Y+=(int)_pos.Y;
			_needUpdate=false;

			return _labelPos;
		}

		public Graphic2DText Clone()
		{
			return new Graphic2DText(this);
		}

		public void Copy(Graphic2DText elt)
		{
			_labelPos = elt._labelPos;
			_text = elt.Text;
			_pos = elt.PointPosition;
			_size = elt.Size;
			_bottomLeft = elt._bottomLeft;
			_bottomRight = elt._bottomRight;
			_upperLeft = elt._upperLeft;
			_upperRight = elt._upperRight;
			_n = elt._n;
			_angle=elt._angle;
			_angleDegree = elt._angleDegree;
			_linkPt = elt._linkPt;
			_space = elt._space;
			_slide = elt._slide;
			_backColor = elt._backColor;
			_selectColor = elt._selectColor;
			// A separate list, so that later additions through either object leave the other
			// unchanged.
			_angles = (ArrayList)elt._angles.Clone();
			_visible = elt._visible;
		}

		public void Random(int n)
		{
			_angleDegree = n;
			_upperRight = _angleDegree >= 0 && _angleDegree <= 90;
			_upperLeft = _angleDegree >= 90 && _angleDegree <= 180;
			_bottomLeft = _angleDegree >= 180 && _angleDegree <= 270;
			_bottomRight = (_angleDegree >= 270 && _angleDegree < 360) || _angleDegree == 0;

			_n = (_upperRight ? 8 : 0) +
				(_upperLeft ? 4 : 0) +
				(_bottomLeft ? 2 : 0) +
				(_bottomRight ? 1 : 0);

			if(_n == 15) throw new InvalidOperationException("Le positionnement aléatoire deslabels a généré une erreur critique inatendue.");

			_angle=_angleDegree * _DTOR; 
			
			_needUpdate = true;
		}

		public void Random(Random rnd)
		{
			if(_angles.Count==0)
				Random(45);
			else
				Random((int)_angles[rnd.Next(_angles.Count)]);

			// Masks divisible by 3 include the axis cases 3, 6, 9 and 12, which LabelPos slides;
			// for other masks _slide keeps its earlier value, and LabelPos ignores it.
			if(_n%3==0)
				_slide=rnd.Next(10000)/10000f;
			_needUpdate = true;
		}

		/// <summary>
		/// Size and Space must be set first, since both move the box. The scan runs from the
		/// current _angleDegree up to 359, leaves it at 360, and appends to _angles without
		/// clearing it.
		/// </summary>
		public void CalcGoodAngles(RectangleF bound)
		{
			_angle=0;
			for(;_angleDegree<360;_angleDegree++)
			{
				_needUpdate = true;
				_angle=_angleDegree * _DTOR; 

				PointF start = LabelPosition;
				PointF end = new PointF(start.X+_size.Width, start.Y+_size.Height);

				// Because the box is axis-aligned, two opposite corners inside the bound put the
				// whole box inside it.
				if(bound.Contains(start)&&bound.Contains(end))
					_angles.Add(_angleDegree);
			}
			_angle=0;
		}

		public void MoveAway(int n)
		{
			_space = n;
			_needUpdate = true;
		}

		public void MoveAway(Random rnd)
		{
			// Gives a distance from 10 to 29, since Next(20) returns 0 to 19.
			_space = rnd.Next(20)+10;
			_needUpdate = true;
		}

		public void Translate(float x, float y)
		{
			_pos.X += x;
			_pos.Y += y;
			_needUpdate = true;
		}

		public void Transform(float muX, float muY)
		{
			_pos.X *= muX;
			_pos.Y *= muY;
			_needUpdate = true;
		}

		/// <summary>
		/// Holds its value only once LabelPosition or LabelPositionInt has run LabelPos after the
		/// last change.
		/// </summary>
		public Point LinkPoint
		{
			get { return _linkPt; }
		}

		public Point PointPositionInt
		{
			get
			{
				return new Point((int)_pos.X, (int)_pos.Y);
			}
		}

		public PointF PointPosition
		{
			set
			{
				_pos = value;
				_needUpdate = true;
			}
			get
			{
				return _pos;
			}
		}

        public Point LabelPositionInt
        {
            get
            {
                // Always recomputes, whereas LabelPosition reuses the cached value while
                // _needUpdate is false.
                PointF PT = LabelPos();
                return new Point((int)PT.X, (int)PT.Y);
            }
        }

		public PointF LabelPosition
		{
			get
			{ 
				if(_needUpdate) 
					return LabelPos();
				else 
					return _labelPos;
			}
		}

		public string Text
		{
			set{ _text = value;}
			get { return _text; }
		}

		public SizeF Size
		{
			set
			{
				_size = value;
				_needUpdate = true;
			}
			get
			{
				return _size;
			}
		}

		public float Width
		{
			set
			{
				_size.Width = value;
				_needUpdate = true;
			}
			get
			{
				return _size.Width;
			}
		}

        public float Height
		{
			set
			{
				_size.Height = value;
				_needUpdate = true;
			}
			get
			{
				return _size.Height;
			}
		}

		public int Space
		{
			set
			{
				_space = value;
				_needUpdate = true;
			}
			get
			{
				return _space;
			}
		}

		public Color BackColor
		{
			get { return _backColor; }
			set { _backColor = value; }
		}

		public Color SelectColor
		{
			get { return _selectColor; }
			set { _selectColor = value; }
		}

		public bool Visible
		{
			get { return _visible; }
			set { _visible = value; }
		}
	}
}
