// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices: a drawing held in memory, its objects keyed
// by handle, read from and written back to a small text file, one entity a line:
//   TYPE;HANDLE;COLOUR;fields...[;XDATA=APPNAME|value|value]
//   TEXT;h;c;text   MTEXT;h;c;contents   LWPOLYLINE or POLYLINE;h;c;closed|open;x,y;x,y;...
//   INSERT;h;c;position;extents min;extents max;TAG=value;...   LINE;h;c;start;end   CIRCLE;h;c;centre;radius
// Handles are hexadecimal, points x,y or x,y,z; blank lines and lines that start with # are skipped.
// Transactions are plain: what they change stays, there is no undo.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
	public enum OpenMode { ForRead, ForWrite }

	public enum DxfCode { Start = 0, BlockName = 2, ExtendedDataAsciiString = 1000, ExtendedDataRegAppName = 1001 }

	public struct Handle
	{
		internal Handle(long pValue)
		{
			Value = pValue;
		}

		public long Value { get; }
	}

	public struct ObjectId
	{
		internal readonly DBObject pObject;

		internal ObjectId(DBObject pObject)
		{
			this.pObject = pObject;
		}

		public static ObjectId Null
		{
			get { return default(ObjectId); }
		}

		public bool IsValid
		{
			get { return pObject != null; }
		}

		public Database Database
		{
			get { return pObject?.Database; }
		}
	}

	public struct TypedValue
	{
		public TypedValue(int typeCode, object value)
		{
			TypeCode = (short)typeCode;
			Value = value;
		}

		public short TypeCode { get; }

		public object Value { get; }
	}

	public class ResultBuffer
	{
		internal readonly List<TypedValue> pValues;

		public ResultBuffer(params TypedValue[] values)
		{
			pValues = values.ToList();
		}

		public void Add(TypedValue value)
		{
			pValues.Add(value);
		}
	}

	public struct Extents3d
	{
		internal Extents3d(Point3d pMin, Point3d pMax)
		{
			MinPoint = pMin;
			MaxPoint = pMax;
		}

		public Point3d MinPoint { get; }

		public Point3d MaxPoint { get; }
	}

	public class Database
	{
		//the DXF names of the entities that a drawing file holds
		internal static readonly Dictionary<string, Type> pTypes = new Dictionary<string, Type> {
			{ "TEXT", typeof(DBText) }, { "MTEXT", typeof(MText) }, { "LWPOLYLINE", typeof(Polyline) }, { "POLYLINE", typeof(Polyline2d) },
			{ "INSERT", typeof(BlockReference) }, { "LINE", typeof(Line) }, { "CIRCLE", typeof(Circle) } };

		private readonly Dictionary<long, DBObject> pObjects = new Dictionary<long, DBObject>();
		private long pNextHandle = 1;
		internal readonly BlockTableRecord pModelSpace = new BlockTableRecord();
		private readonly RegAppTable pRegApps = new RegAppTable();

		public TransactionManager TransactionManager { get; } = new TransactionManager();

		public ObjectId RegAppTableId
		{
			get { return pRegApps.ObjectId; }
		}

		//an object without a handle gets the next free one
		internal void Add(DBObject pObject)
		{
			if (pObject.Handle.Value == 0)
				pObject.Handle = new Handle(pNextHandle++);
			pObject.Database = this;
			pObjects[pObject.Handle.Value] = pObject;
		}

		internal Entity ModelSpaceEntity(string pHandle)
		{
			long tmp_Value;
			DBObject tmp_Obj;
			if (long.TryParse(pHandle, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out tmp_Value) && pObjects.TryGetValue(tmp_Value, out tmp_Obj))
				return pModelSpace.pEntities.Contains(tmp_Obj) ? (Entity)tmp_Obj : null;
			return null;
		}

		internal static Database Read(string pFileName)
		{
			var tmp_DB = new Database();
			var tmp_Ents = new List<Entity>();
			foreach (string tmp_Line in File.ReadAllLines(pFileName).Where(l => l.Trim().Length > 0 && !l.StartsWith("#")))
			{
				List<string> tmp_Fields = tmp_Line.Split(';').ToList();
				var tmp_Ent = (Entity)Activator.CreateInstance(pTypes[tmp_Fields[0].Trim().ToUpper()], true);
				tmp_Ent.Handle = new Handle(Convert.ToInt64(tmp_Fields[1], 16));
				tmp_Ent.ColorIndex = int.Parse(tmp_Fields[2]);
				if (tmp_Fields.Last().StartsWith("XDATA=")) {
					string[] tmp_XData = tmp_Fields.Last().Substring(6).Split('|');
					tmp_Ent.XData = new ResultBuffer(tmp_XData.Select((v, i) => new TypedValue((int)(i == 0 ? DxfCode.ExtendedDataRegAppName : DxfCode.ExtendedDataAsciiString), v)).ToArray());
					tmp_Fields.RemoveAt(tmp_Fields.Count - 1);
				}
				tmp_Ent.Data = tmp_Fields.Skip(3).ToArray();
				tmp_Ents.Add(tmp_Ent);
			}
			tmp_DB.pNextHandle = tmp_Ents.Select(e => e.Handle.Value).DefaultIfEmpty(0).Max() + 1;
			tmp_DB.Add(tmp_DB.pRegApps);
			tmp_DB.Add(tmp_DB.pModelSpace);
			tmp_Ents.ForEach(e => tmp_DB.pModelSpace.AppendEntity(e));
			return tmp_DB;
		}

		public void SaveAs(string fileName)
		{
			File.WriteAllLines(fileName, pModelSpace.pEntities.Select(e => string.Join(";", new[] { e.DxfName, e.Handle.Value.ToString("X"), e.ColorIndex.ToString() }
				.Concat(e.Data).Concat(e.XData == null ? new string[0] : new[] { "XDATA=" + string.Join("|", e.XData.pValues.Select(v => v.Value)) }))));
		}
	}

	public class TransactionManager
	{
		public Transaction StartTransaction()
		{
			return new Transaction(this);
		}

		public void AddNewlyCreatedDBObject(DBObject obj, bool add)
		{
		}
	}

	public class Transaction : IDisposable
	{
		internal Transaction(TransactionManager pManager)
		{
			TransactionManager = pManager;
		}

		public TransactionManager TransactionManager { get; }

		public DBObject GetObject(ObjectId id, OpenMode mode)
		{
			return GetObject(id, mode, false);
		}

		public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased)
		{
			if (mode == OpenMode.ForWrite)
				id.pObject.UpgradeOpen();
			return id.pObject;
		}

		public void AddNewlyCreatedDBObject(DBObject obj, bool add)
		{
		}

		public void Commit()
		{
		}

		public void Dispose()
		{
		}
	}

	public class DBObject : IDisposable
	{
		public Database Database { get; internal set; }

		public Handle Handle { get; internal set; }

		public ObjectId ObjectId
		{
			get { return Database == null ? ObjectId.Null : new ObjectId(this); }
		}

		public bool IsWriteEnabled { get; private set; }

		public ResultBuffer XData { get; set; }

		public void UpgradeOpen()
		{
			IsWriteEnabled = true;
		}

		public void Dispose()
		{
		}
	}

	public class RegAppTable : DBObject
	{
		private readonly List<string> pNames = new List<string>();

		public bool Has(string key)
		{
			return pNames.Contains(key, StringComparer.OrdinalIgnoreCase);
		}

		public ObjectId Add(RegAppTableRecord value)
		{
			Database.Add(value);
			pNames.Add(value.Name);
			return value.ObjectId;
		}
	}

	public class RegAppTableRecord : DBObject
	{
		public string Name { get; set; }
	}

	public class BlockTableRecord : DBObject
	{
		internal readonly List<Entity> pEntities = new List<Entity>();

		public ObjectId AppendEntity(Entity entity)
		{
			Database.Add(entity);
			pEntities.Add(entity);
			(entity as BlockReference)?.pAttributes.ForEach(Database.Add);
			return entity.ObjectId;
		}
	}

	public abstract class Entity : DBObject
	{
		public int ColorIndex { get; set; } = 256;

		public ObjectId BlockId
		{
			get { return Database.pModelSpace.ObjectId; }
		}

		internal string DxfName
		{
			get { return Database.pTypes.FirstOrDefault(t => t.Value == GetType()).Key; }
		}

		//the fields of its line in a drawing file, between colour and XData
		internal virtual string[] Data
		{
			get { return new string[0]; }
			set { }
		}
	}

	public class DBText : Entity
	{
		public string TextString { get; internal set; }

		internal override string[] Data
		{
			get { return new[] { TextString }; }
			set { TextString = string.Join(";", value); }
		}
	}

	public class AttributeReference : DBText
	{
		public string Tag { get; internal set; }
	}

	public class MText : Entity
	{
		public string Contents { get; internal set; }

		internal override string[] Data
		{
			get { return new[] { Contents }; }
			set { Contents = string.Join(";", value); }
		}
	}

	public class BlockReference : Entity
	{
		internal readonly List<AttributeReference> pAttributes = new List<AttributeReference>();

		public Point3d Position { get; private set; }

		public Extents3d GeometricExtents { get; private set; }

		public AttributeCollection AttributeCollection
		{
			get { return new AttributeCollection(pAttributes.Select(a => a.ObjectId)); }
		}

		internal override string[] Data
		{
			get { return new[] { Position.Format(), GeometricExtents.MinPoint.Format(), GeometricExtents.MaxPoint.Format() }.Concat(pAttributes.Select(a => a.Tag + "=" + a.TextString)).ToArray(); }
			set {
				Position = Point3d.Parse(value[0]);
				GeometricExtents = new Extents3d(Point3d.Parse(value[1]), Point3d.Parse(value[2]));
				foreach (string tmp_Att in value.Skip(3))
					pAttributes.Add(new AttributeReference { Tag = tmp_Att.Split('=')[0], TextString = tmp_Att.Substring(tmp_Att.IndexOf('=') + 1) });
			}
		}
	}

	public class AttributeCollection : IEnumerable
	{
		private readonly List<ObjectId> pIds;

		internal AttributeCollection(IEnumerable<ObjectId> pObjectIds)
		{
			pIds = pObjectIds.ToList();
		}

		public int Count
		{
			get { return pIds.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return pIds.GetEnumerator();
		}
	}

	//a curve of straight segments through its vertices
	public abstract class Curve : Entity
	{
		internal List<Point3d> pVertices = new List<Point3d>();

		public bool Closed { get; private set; }

		public Point3d StartPoint
		{
			get { return pVertices[0]; }
		}

		public Point3d EndPoint
		{
			get { return Closed ? pVertices[0] : pVertices[pVertices.Count - 1]; }
		}

		public double Area
		{
			get { return Math.Abs(Shoelace(pVertices)); }
		}

		internal static double Shoelace(List<Point3d> pPoints)
		{
			double tmp_Sum = 0;
			for (int i = 0; i < pPoints.Count; i++)
			{
				Point3d tmp_Next = pPoints[(i + 1) % pPoints.Count];
				tmp_Sum += pPoints[i].X * tmp_Next.Y - tmp_Next.X * pPoints[i].Y;
			}
			return tmp_Sum / 2;
		}

		internal override string[] Data
		{
			get { return new[] { Closed ? "closed" : "open" }.Concat(pVertices.Select(v => v.Format())).ToArray(); }
			set {
				Closed = value[0] == "closed";
				pVertices = value.Skip(1).Select(Point3d.Parse).ToList();
			}
		}
	}

	public class Polyline : Curve
	{
	}

	public class Polyline2d : Curve
	{
	}

	public class Line : Curve
	{
		internal Line()
		{
		}

		public Line(Point3d pointer1, Point3d pointer2)
		{
			pVertices = new List<Point3d> { pointer1, pointer2 };
		}

		internal override string[] Data
		{
			get { return pVertices.Select(v => v.Format()).ToArray(); }
			set { pVertices = value.Select(Point3d.Parse).ToList(); }
		}
	}

	public class Circle : Entity
	{
		private Point3d pCenter;
		private double pRadius;

		internal Circle()
		{
		}

		public Circle(Point3d center, Vector3d normal, double radius)
		{
			pCenter = center;
			pRadius = radius;
		}

		internal override string[] Data
		{
			get { return new[] { pCenter.Format(), pRadius.ToString("R", CultureInfo.InvariantCulture) }; }
			set {
				pCenter = Point3d.Parse(value[0]);
				pRadius = double.Parse(value[1], CultureInfo.InvariantCulture);
			}
		}
	}

	public class Region : Entity
	{
	}

	//a polygon of loops; the plug-in uses it to find the loops that hold a point
	public class MPolygon : Entity
	{
		private readonly List<List<Point3d>> pLoops = new List<List<Point3d>>();

		public double Area
		{
			get { return pLoops.Sum(l => Math.Abs(Curve.Shoelace(l))); }
		}

		public void AppendLoopFromBoundary(Curve plBoundary, bool excludeCrossing, double tolerance)
		{
			pLoops.Add(plBoundary.pVertices.ToList());
		}

		public IntegerCollection IsPointInsideMPolygon(Point3d worldPoint, double tolerance)
		{
			var tmp_Result = new IntegerCollection();
			for (int i = 0; i < pLoops.Count; i++)
			{
				List<Point3d> tmp_Loop = pLoops[i];
				bool tmp_Inside = false;
				for (int j = 0, k = tmp_Loop.Count - 1; j < tmp_Loop.Count; k = j++)
				{
					if ((tmp_Loop[j].Y > worldPoint.Y) != (tmp_Loop[k].Y > worldPoint.Y)
						&& worldPoint.X < (tmp_Loop[k].X - tmp_Loop[j].X) * (worldPoint.Y - tmp_Loop[j].Y) / (tmp_Loop[k].Y - tmp_Loop[j].Y) + tmp_Loop[j].X)
						tmp_Inside = !tmp_Inside;
				}
				if (tmp_Inside)
					tmp_Result.pItems.Add(i);
			}
			return tmp_Result;
		}
	}
}
