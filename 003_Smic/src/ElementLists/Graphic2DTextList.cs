/*
 * Stores 2D text items, each with a point and a label box, in an ArrayList and applies geometry
 * operations to all of them. Callers look items up by index, by text or by a pixel hit test, and
 * read the bounding extents of the points and of the label rectangles. The extent properties throw
 * on an empty list.
 */
using System;
using System.Collections;
using System.Drawing;
using Smic.Elements;

namespace Smic.ElementLists
{
	/// <summary>
	/// Liste à une dimension d'éléments graphiques
	/// en 2 dimensions.
	/// </summary>
	public class Graphic2DTextList : ArrayList
	{
		/// <summary>
		/// Constructeur vide d'une liste
		/// d'éléments graphiques en 2D.
		/// </summary>
		public Graphic2DTextList()
		{}

		/// <summary>
		/// Constructeur par copie d'une liste
		/// d'éléments graphiques en 2D.
		/// </summary>
		/// <param name="lst">
		/// La liste d'éléments
		/// à partir de laquelle construire 
		/// une autre.
		/// </param>
		public Graphic2DTextList( Graphic2DTextList lst )
		{
			// Each item is rebuilt with Graphic2DText's copy constructor, so the new list does not
			// hold this list's item objects.
			for( int i = 0; i < lst.Count; i++ )
				this.Add ( new Graphic2DText( lst.Get(i) ) );
		}
        public Graphic2DText Get(int index)
		{
			return (Graphic2DText) this[index];
		}
		/// <summary>
		/// Returns the first item whose Text matches, or null. The string indexer further down does
		/// the same.
		/// </summary>
		public Graphic2DText Get(string text)
		{
			foreach( Graphic2DText elt in this )
				if( elt.Text == text ) return elt;
			return null;
		}
		public void Add(string text, float x, float y)
		{
			Add(new Graphic2DText( text, x, y ));
		}
		public void Add(string text, float x, float y, Color backColor, Color selectColor)
		{
			Add(new Graphic2DText( text, x, y, backColor, selectColor ));
		}
		/// <summary>
		/// Appends copies of the other list's items rather than the items themselves.
		/// </summary>
		public void Add(Graphic2DTextList lst)
		{
			for (int i = 0; i < lst.Count; i++)
				Add(new Graphic2DText(lst.Get(i)));
		}
		public void Translate( float x, float y )
		{
			for(int i=0;i<Count;i++)
				Get(i).Translate(x,y);
		}
		public void Transform(float muX, float muY)
		{
			for(int i=0;i<Count;i++)
				Get(i).Transform( muX, muY );
		}
		public void Random(System.Random rnd)
		{
			for(int i=0;i<Count;i++)
				Get(i).Random(360);
		}
		public override Object Clone()
		{
			return ( new Graphic2DTextList( this ) );
		}
		/// <summary>
		/// Point extents are read from PointPosition. With no items there is no bound, so
		/// InvalidOperationException is thrown.
		/// </summary>
		public float MinX
		{
			get
			{
				float min;
				if( Count > 0 )
					min = Get(0).PointPosition.X;
				else throw new InvalidOperationException("La liste doit contenir au moins un GraphicVariable");
				// Starts from item 0 and scans the rest, so a single item is its own minimum.
				for( int i=1; i<Count;i++ )
					if( Get(i).PointPosition.X < min )
						min = Get(i).PointPosition.X;
				return min;
			}
		}
		public float MinY
		{
			get
			{
				float min;
				if( Count > 0 )
					min = Get(0).PointPosition.Y;
				else throw new InvalidOperationException("La liste doit contenir au moins un GraphicVariable");
				for( int i=1; i<Count;i++ )
					if( Get(i).PointPosition.Y < min )
						min = Get(i).PointPosition.Y;
				return min;
			}
		}
		public float MaxX
		{
			get
			{
				float max;
				if( Count > 0 )
					max = Get(0).PointPosition.X;
				else throw new InvalidOperationException("La liste doit contenir au moins un GraphicVariable");
				for( int i=1; i<Count;i++ )
					if( Get(i).PointPosition.X > max )
						max = Get(i).PointPosition.X;
				return max;
			}
		}
		public float MaxY
		{
			get
			{
				float max;
				if( Count > 0 )
					max = Get(0).PointPosition.Y;
				else throw new InvalidOperationException("La liste doit contenir au moins un GraphicVariable");
				for( int i=1; i<Count;i++ )
					if( Get(i).PointPosition.Y > max )
						max = Get(i).PointPosition.Y;
				return max;
			}
		}
		/// <summary>
		/// Label extents treat LabelPosition as the box's top-left corner, so the minima read it
		/// directly.
		/// </summary>
		public float MinXLabel
		{
			get
			{
				float min;
				if( Count > 0 )
					min = Get(0).LabelPosition.X;
				else throw new InvalidOperationException("La liste doit contenir au moins un GraphicVariable");
				Graphic2DText gv;
				for( int i = 1; i < Count; i++ )
				{
					gv = Get(i);
					min = Math.Min(gv.LabelPosition.X,min);
				}
				return min;
			}
		}
		public float MinYLabel
		{
			get
			{
				float min;
				if( Count > 0 )
					min = Get(0).LabelPosition.Y;
				else throw new InvalidOperationException("La liste doit contenir au moins un GraphicVariable");
				Graphic2DText gv;
				for( int i = 1; i < Count; i++ )
				{
					gv = Get(i);
					min = Math.Min(gv.LabelPosition.Y,min);
				}
				return min;
			}
		}
		/// <summary>
		/// Adds each label's Width. Labels at X=10 with width 30 and at X=50 with width 5 give
		/// max(40, 55) = 55.
		/// </summary>
		public float MaxXLabel
		{
			get
			{
				float max;
				if( Count > 0 )
					max = Get(0).LabelPosition.X + Get(0).Width;
				else throw new InvalidOperationException("La liste doit contenir au moins un GraphicVariable");
				Graphic2DText gv;
				for( int i = 1; i < Count; i++ )
				{
					gv = Get(i);
					max = Math.Max(gv.LabelPosition.X + gv.Width, max);
				}
				return max;
			}
		}
		/// <summary>
		/// Same as MaxXLabel on the vertical axis, using Height.
		/// </summary>
		public float MaxYLabel
		{
			get
			{
				float max;
				if( Count > 0 )
					max = Get(0).LabelPosition.Y + Get(0).Height;
				else throw new InvalidOperationException("La liste doit contenir au moins un GraphicVariable");
				Graphic2DText gv;
				for( int i = 1; i < Count; i++ )
				{
					gv = Get(i);
					max = Math.Max(gv.LabelPosition.Y + gv.Height, max);
				}
				return max;
			}
		}
        /// <summary>
        /// Hit test against the label boxes with inclusive edges. When boxes overlap, the first
        /// item in list order wins; null means no label contains the point.
        /// </summary>
        public Graphic2DText GetDataAt(int x, int y)
        {
            foreach (Graphic2DText data in this)
            {
                if (x >= data.LabelPosition.X && x <= data.LabelPosition.X + data.Width && y >= data.LabelPosition.Y && y <= data.LabelPosition.Y + data.Height) return data;
            }
            return null;
        }
		/// <summary>
		/// Parcourt de la liste à partir d'une chaîne donnée
		/// </summary>
		/// <param name="text"></param>
		/// <returns></returns>
		public Graphic2DText this[string text]
		{
			get
			{
				for (int i=0; i<Count; i++)
				{
					if (Get(i).Text == text) return (Get(i));
				}
				return null;
			}
		}
		/// <summary>
		/// The integer bounds are converted to RectangleF and passed to every item.
		/// </summary>
		public void CalcGoodAngles(Rectangle bound)
		{
			foreach(Graphic2DText elt in this)
				elt.CalcGoodAngles((RectangleF)bound);
		}

	}
}
