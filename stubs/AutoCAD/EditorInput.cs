// Stand-in for AutoCAD's Autodesk.AutoCAD.EditorInput: the command line is the console, and an
// object is picked by typing its handle, as the drawing file shows it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.EditorInput
{
	public enum PromptStatus { OK, Cancel, Error }

	public class Editor
	{
		private readonly Document pDocument;

		internal Editor(Document pDocument)
		{
			this.pDocument = pDocument;
		}

		public void WriteMessage(string message)
		{
			Console.Write(message);
		}

		//a handle picks an object; an empty line or the end of input cancels
		public PromptEntityResult GetEntity(PromptEntityOptions options)
		{
			while (true)
			{
				Console.Write(options.pMessage);
				string tmp_Line = Console.ReadLine();
				if (tmp_Line == null || tmp_Line.Trim().Length == 0)
					return new PromptEntityResult(PromptStatus.Cancel, ObjectId.Null);
				Entity tmp_Ent = pDocument.Database.ModelSpaceEntity(tmp_Line.Trim());
				if (tmp_Ent == null) {
					Console.Write("\r\n*Invalid selection*");
				} else if (options.pAllowed.Count > 0 && !options.pAllowed.Any(a => a.Value ? a.Key == tmp_Ent.GetType() : a.Key.IsInstanceOfType(tmp_Ent))) {
					Console.Write("\r\n" + options.pRejectMessage);
				} else {
					return new PromptEntityResult(PromptStatus.OK, tmp_Ent.ObjectId);
				}
			}
		}

		//one line of handles, or ALL; the filter's DxfCode.Start pattern keeps the objects of its kind
		public PromptSelectionResult GetSelection(PromptSelectionOptions options, SelectionFilter filter)
		{
			Console.Write("\r\n" + options.MessageForAdding);
			string tmp_Line = Console.ReadLine() ?? "";
			IEnumerable<Entity> tmp_Ents;
			if (tmp_Line.Trim().ToUpper() == "ALL")
				tmp_Ents = pDocument.Database.pModelSpace.pEntities;
			else
				tmp_Ents = tmp_Line.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(h => pDocument.Database.ModelSpaceEntity(h)).Where(e => e != null);
			foreach (TypedValue tmp_Value in filter.pValues.Where(v => v.TypeCode == (int)DxfCode.Start))
			{
				var tmp_Pattern = new Regex("^" + Regex.Escape((string)tmp_Value.Value).Replace("\\*", ".*").Replace("\\?", ".") + "$", RegexOptions.IgnoreCase);
				tmp_Ents = tmp_Ents.Where(e => tmp_Pattern.IsMatch(e.DxfName ?? ""));
			}
			ObjectId[] tmp_Ids = tmp_Ents.Distinct().Select(e => e.ObjectId).ToArray();
			if (tmp_Ids.Length == 0)
				return new PromptSelectionResult(PromptStatus.Error, null);
			return new PromptSelectionResult(PromptStatus.OK, new SelectionSet(tmp_Ids));
		}
	}

	public class PromptEntityOptions
	{
		internal readonly Dictionary<Type, bool> pAllowed = new Dictionary<Type, bool>();
		internal string pRejectMessage = "";

		internal readonly string pMessage;

		public PromptEntityOptions(string message)
		{
			pMessage = message;
		}

		public bool AllowNone { get; set; }

		public void SetRejectMessage(string message)
		{
			pRejectMessage = message;
		}

		public void AddAllowedClass(Type type, bool exactMatch)
		{
			pAllowed[type] = exactMatch;
		}
	}

	public class PromptEntityResult
	{
		internal PromptEntityResult(PromptStatus pStatus, ObjectId pObjectId)
		{
			Status = pStatus;
			ObjectId = pObjectId;
		}

		public PromptStatus Status { get; }

		public ObjectId ObjectId { get; }
	}

	public class PromptSelectionOptions
	{
		public bool AllowDuplicates { get; set; }

		public bool RejectObjectsFromNonCurrentSpace { get; set; }

		public bool RejectObjectsOnLockedLayers { get; set; }

		public string MessageForAdding { get; set; }

		public string MessageForRemoval { get; set; }
	}

	public class PromptSelectionResult
	{
		internal PromptSelectionResult(PromptStatus pStatus, SelectionSet pValue)
		{
			Status = pStatus;
			Value = pValue;
		}

		public PromptStatus Status { get; }

		public SelectionSet Value { get; }
	}

	public class SelectionSet
	{
		private readonly ObjectId[] pIds;

		internal SelectionSet(ObjectId[] pObjectIds)
		{
			pIds = pObjectIds;
		}

		public int Count
		{
			get { return pIds.Length; }
		}

		public ObjectId[] GetObjectIds()
		{
			return pIds;
		}
	}

	public class SelectionFilter
	{
		internal readonly TypedValue[] pValues;

		public SelectionFilter(TypedValue[] value)
		{
			pValues = value;
		}
	}
}
