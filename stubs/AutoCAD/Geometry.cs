// Stand-in for AutoCAD's Autodesk.AutoCAD.Geometry: points, vectors and index lists.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Autodesk.AutoCAD.Geometry
{
	public struct Point3d
	{
		public Point3d(double x, double y, double z)
		{
			X = x;
			Y = y;
			Z = z;
		}

		public double X { get; }

		public double Y { get; }

		public double Z { get; }

		public double DistanceTo(Point3d point)
		{
			return Math.Sqrt((X - point.X) * (X - point.X) + (Y - point.Y) * (Y - point.Y) + (Z - point.Z) * (Z - point.Z));
		}

		//"x,y" or "x,y,z" in a drawing file
		internal static Point3d Parse(string pText)
		{
			double[] tmp_Coords = pText.Split(',').Select(c => double.Parse(c, CultureInfo.InvariantCulture)).ToArray();
			return new Point3d(tmp_Coords[0], tmp_Coords[1], tmp_Coords.Length > 2 ? tmp_Coords[2] : 0);
		}

		internal string Format()
		{
			var tmp_Coords = Z == 0 ? new[] { X, Y } : new[] { X, Y, Z };
			return string.Join(",", tmp_Coords.Select(c => c.ToString("R", CultureInfo.InvariantCulture)));
		}
	}

	//the stand-in's drawing is flat: a normal is taken and not used
	public struct Vector3d
	{
		public Vector3d(double x, double y, double z)
		{
		}
	}

	public class IntegerCollection
	{
		internal readonly List<int> pItems = new List<int>();

		public int Count
		{
			get { return pItems.Count; }
		}
	}
}
