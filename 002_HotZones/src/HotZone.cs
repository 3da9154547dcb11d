/*
 * Defines rectangular regions that each carry an arbitrary data object, and a list that finds
 * which region covers a point. HotZone wraps a Rectangle and passes geometry, hit tests, offsets
 * and inflation straight through to it. HotZoneList keeps zones in insertion order and scans them
 * linearly for the first one containing a point.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Collections;

namespace HotZones
{
	public class HotZone 
	{
		// FIELDS
		protected Rectangle _rectangle;		// rectangle object for the bounds			
		/// <summary>
		/// Stays null when a protected constructor is used, since only the public ones take data.
		/// </summary>
		protected Object _data = null;		// data of the zone
		
		// CONSTRUCTOR'S
		protected HotZone(Rectangle Zone) { _rectangle = new Rectangle(Zone.Location, Zone.Size); } 
		protected HotZone(Point Location, Size Size) { _rectangle = new Rectangle(Location, Size); }
		protected HotZone(int x, int y, int width, int height) { _rectangle = new Rectangle(x, y, width, height); }

		public HotZone(Rectangle Zone, Object Data) { _rectangle = new Rectangle(Zone.Location, Zone.Size); _data = Data; }
		public HotZone(Point Location, Size Size, Object Data) { _rectangle = new Rectangle(Location, Size); _data = Data; }
		public HotZone(int x, int y, int width, int height, Object Data) { _rectangle = new Rectangle(x, y, width, height); _data = Data;}
		
		// PROPERTIES
		public Object Data { get { return _data; } set { _data = value; } }
		public Rectangle Rectangle { get { return _rectangle; } set { _rectangle = value; } }
		/// <summary>
		/// These setters change the stored struct field in place. Setting Size keeps Location, so a
		/// zone at (2,3) given Size (10,5) ends with Right 12.
		/// </summary>
		public Size	Size { get { return _rectangle.Size; } set { _rectangle.Size = value; } }
		public Point Location { get { return _rectangle.Location; } set { _rectangle.Location = value; } }
		/// <summary>
		/// Top, Bottom, Left and Right are read-only; Bottom is Y plus Height.
		/// </summary>
		public int Top { get { return _rectangle.Top; } }
		public int Bottom { get { return _rectangle.Bottom; } }
		public int X	{ get { return _rectangle.X;} set { _rectangle.X = value;} }
		public int Y { get { return _rectangle.Y; } set { _rectangle.Y = value;} }
		public int Width { get { return _rectangle.Width; } set { _rectangle.Width= value;} }
		public int Height { get { return _rectangle.Height; } set { _rectangle.Height= value;} }
		public int Left { get { return _rectangle.Left; } }
		public int Right { get { return _rectangle.Right; } }
		/// <summary>
		/// True only when the rectangle is all zero and there is no data.
		/// </summary>
		public bool IsEmpty { get { return _rectangle.IsEmpty && _data == null; } }
		
		// METHODS
		public bool Contains(Rectangle rect) { return _rectangle.Contains(rect); }
		/// <summary>
		/// The left and top edges count as inside, the right and bottom do not: zone (0,0,10,10)
		/// contains (0,0) but not (10,10).
		/// </summary>
		public bool Contains(Point pt) { return _rectangle.Contains(pt); }
		public bool Contains(int x, int y) { return _rectangle.Contains(x, y); }
		public void Offset(int x, int y) { _rectangle.Offset(x, y); }
		public void Offset(Point pos) { _rectangle.Offset(pos); }
		public override String ToString() { return _rectangle.ToString() + " " + Convert.ToString(_data); }
		public void Inflate(Size size) { _rectangle.Inflate(size); }
		/// <summary>
		/// Grows every side, so (0,0,10,10) inflated by (2,3) becomes (-2,-3,14,16).
		/// </summary>
		public void Inflate(int width, int height) { _rectangle.Inflate(width, height); }
	}

	public class HotZoneList : CollectionBase
	{
		public HotZoneList() : base() {}
		public void Add(HotZone hotZone) { base.List.Add(hotZone); }
		public HotZone this[int index] { get { return (HotZone) base.List[index]; } }
		public bool Contains(Point pt) { for (int i = 0; i < this.Count; i++) { if (this[i].Contains(pt)) { return true; } } return false; }
		/// <summary>
		/// Where zones overlap, the earliest added wins. A null result can mean either no zone was
		/// hit or the hit zone holds null data.
		/// </summary>
		public Object GetDataAt(Point pt) { for (int i = 0; i < this.Count; i++) { if (this[i].Contains(pt)) { return this[i].Data; } } return null; }
		public Object GetDataAt(int x, int y) { for (int i = 0; i < this.Count; i++) { if (this[i].Contains(x, y)) { return this[i].Data; } } return null; }
	}
}
