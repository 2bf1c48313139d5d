using System;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using System.Linq;

namespace ElviNor.XDataToOutline
{
	public partial class F_Main
	{
		//===========================================================
		// globale variablen, konstanten
		//===========================================================

		//EED has to be registrated in AutoCAD
		private const string pEEDAppName = "OWNER";

		private const string pAttTag1 = "CONTRACT_OWNER";

		private const string pAttTag2 = "TRACT_NUMBER";

		private const double pTolerance = 0.0001d;

		private const short pColorIndexBad = 1;

		private const short pColorIndexGood = 3;

		private string pErrMsgStr;

		//===========================================================
		// eigene sub/function-Befehle (diese sollten auch von anderen Programmmodulen aufrufbar sein
		//===========================================================

		//===========================================================
		private void CMD_TextToXDATA_Click(System.Object sender, EventArgs e)
		{
			Hide();
			this.clearErrMsg();
			Document AcadDoc = null;
			DocumentLock ActDocLock = null;
			bool is_tool_activ;
			Transaction TrAct = null;
			is_tool_activ = true;
			try
			{
				AcadDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
				ActDocLock = AcadDoc.LockDocument();
				while (is_tool_activ)
				{
					TrAct = AcadDoc.TransactionManager.StartTransaction();
					string tmp_Str1 = "";
					string tmp_Str2 = "";
					var tmp_Obj1Id = ObjectId.Null;
					Editor tmp_Ed;
					if (is_tool_activ) {
						tmp_Ed = AcadDoc.Editor;
						var tmp_TextObjId = this.getTextObj(ref tmp_Ed, "Select 1st TextObject: ");
						if (tmp_TextObjId.IsValid) {
							tmp_Str1 = this.getTextValue(ref TrAct, tmp_TextObjId);
						} else {
							is_tool_activ = false;
						}
					}
					if (is_tool_activ)	{
						tmp_Ed = AcadDoc.Editor;
						var tmp_TextObjId = this.getTextObj(ref tmp_Ed, "Select 2nd TextObject: ");
						if (tmp_TextObjId.IsValid) {
							tmp_Str2 = this.getTextValue(ref TrAct, tmp_TextObjId);
						} else {
							is_tool_activ = false;
						}
					}
					if (is_tool_activ) {
						tmp_Ed = AcadDoc.Editor;
						tmp_Obj1Id = this.getPLineObj(ref tmp_Ed, "Select Polyline: ");
						is_tool_activ = tmp_Obj1Id.IsValid;
					}
					if (is_tool_activ) {
						if (this.assignXData(ref TrAct, tmp_Obj1Id, pEEDAppName, tmp_Str1, tmp_Str2)) {
							TrAct.Commit();
						} else {
							this.addErrMsg("EED not assigned");
							is_tool_activ = false;
						}
					}
					TrAct.Dispose();
					TrAct = null;
				}
			}
			catch (System.Exception ex)
			{
				this.addErrMsg("Unknown error occured" + "\r\n" + ex.StackTrace + "\r\n" + ex.Message);
			}
			finally
			{
				if (TrAct != null)
				{
					TrAct.Dispose();
					TrAct = null;
				}
				if (ActDocLock != null)
				{
					ActDocLock.Dispose();
					ActDocLock = null;
				}
			}
			//===========================================================
			if (pErrMsgStr.Trim().Length > 0)
				Interaction.MsgBox("Errors occured: \r\n" + pErrMsgStr, MsgBoxStyle.OkOnly);
			Show();
		}

		//===========================================================
		private void CMD_BlRefToXDATA_Click(System.Object sender, EventArgs e)
		{
			Hide();
			this.clearErrMsg();
			Document AcadDoc = null;
			DocumentLock ActDocLock = null;
			//=== list necessary variables here
			bool is_tool_activ;
			Transaction TrAct = null;
			is_tool_activ = true;
			try
			{
				AcadDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
				ActDocLock = AcadDoc.LockDocument();
				while (is_tool_activ)
				{
					//=== start transaction
					TrAct = AcadDoc.TransactionManager.StartTransaction();
					//=== start tool
					string tmp_Str1 = "";
					string tmp_Str2 = "";
					var tmp_Obj2Id = ObjectId.Null;
					Editor tmp_Ed;
					if (is_tool_activ) {
						tmp_Ed = AcadDoc.Editor;
						var tmp_BlRefObjId = this.getBlRefObj(ref tmp_Ed, "Select BlockObject: ");
						if (tmp_BlRefObjId.IsValid) {
							is_tool_activ = this.getAttValues(ref TrAct, tmp_BlRefObjId, ref tmp_Str1, ref tmp_Str2);
						} else {
							is_tool_activ = false;
						}
					}
					if (is_tool_activ)	{
						tmp_Ed = AcadDoc.Editor;
						tmp_Obj2Id = this.getPLineObj(ref tmp_Ed, "Select Polyline: ");
						is_tool_activ = tmp_Obj2Id.IsValid;
					}
					if (is_tool_activ)	{
						if (this.assignXData(ref TrAct, tmp_Obj2Id, pEEDAppName, tmp_Str1, tmp_Str2)) {
							TrAct.Commit();
						} else	{
							this.addErrMsg("EED not assigned");
							is_tool_activ = false;
						}
					}
					TrAct.Dispose();
					TrAct = null;
				}
			}
			catch (System.Exception ex)
			{
				this.addErrMsg("Unknown error occured" + "\r\n" + ex.StackTrace + "\r\n" + ex.Message);
			}
			finally
			{
				if (TrAct != null)
				{
					TrAct.Dispose();
					TrAct = null;
				}
				if (ActDocLock != null)
				{
					ActDocLock.Dispose();
					ActDocLock = null;
				}
			}
			//===========================================================
			if (pErrMsgStr.Trim().Length > 0)
				Interaction.MsgBox("Errors occured: \r\n" + pErrMsgStr, MsgBoxStyle.OkOnly);
			Show();
		}

		private void CMD_BlRefToXDATA_AUTO_Click(object sender, EventArgs e)
		{
			Hide();
			this.clearErrMsg();
			Document AcadDoc = null;
			DocumentLock ActDocLock = null;
			bool is_tool_activ;
			Transaction TrAct = null;
			is_tool_activ = true;
			try
			{
				AcadDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
				ActDocLock = AcadDoc.LockDocument();
				ObjectId[] tmp_objs2fix;
				ObjectId[] tmp_PLObjs;
				tmp_PLObjs = new ObjectId[] {};
				tmp_objs2fix = new ObjectId[] {};
				Editor tmp_Ed;
				if (is_tool_activ) {
					tmp_Ed = AcadDoc.Editor;
					tmp_objs2fix = this.getSelection(ref tmp_Ed, "Select BlockObjects: ", "Remove BlockObjects: ", "INSERT", "");
					if (tmp_objs2fix == null || tmp_objs2fix.Count() <= 0) {
						this.addErrMsg("No BlockObjects selected");
						is_tool_activ = false;
					}
				}
				if (is_tool_activ) {
					tmp_Ed = AcadDoc.Editor;
					tmp_PLObjs = this.getSelection(ref tmp_Ed, "Select Polylines: ", "Remove Polylines: ", "*POLYL*", "");
					if (tmp_PLObjs == null || tmp_PLObjs.Count() <= 0) {
						this.addErrMsg("No Polylines selected");
						is_tool_activ = false;
					}
				}
				if (is_tool_activ) {
					TrAct = AcadDoc.TransactionManager.StartTransaction();
					SortedList<double, Curve> lstOutlines = new SortedList<double, Curve>();
					foreach (var tmp_PLObj in tmp_PLObjs)
					{
						var tmp_PLine = (Curve)(TrAct.GetObject(tmp_PLObj, OpenMode.ForRead));
						if (tmp_PLine.Closed || tmp_PLine.StartPoint.DistanceTo(tmp_PLine.EndPoint) < pTolerance) {
							var val = tmp_PLine.Area;
							while (lstOutlines.ContainsKey(val))
								val += pTolerance;
							lstOutlines.Add(val, tmp_PLine);
						} else {
							this.addErrMsg("Curve is not closed (Handle: &h" + Conversion.Hex(tmp_PLine.Handle.Value) + ")");
						}
					}
					List<BlockReference> lstBlRefs = new List<BlockReference>();
					foreach (var tmp_objs2fix_Obj in tmp_objs2fix)
					{
						var tmp_BlRef = (BlockReference)(TrAct.GetObject(tmp_objs2fix_Obj, OpenMode.ForRead));
						lstBlRefs.Add(tmp_BlRef);
					}
					BlockTableRecord blkTblRec;
					blkTblRec = (BlockTableRecord)(TrAct.GetObject(lstBlRefs.ElementAt(0).BlockId, OpenMode.ForWrite));
					foreach (var tmp_PLine in lstOutlines.Values)
					{
						Region tmp_Region;
						tmp_Region = new Region();
						MPolygon tmp_MPolyg;
						tmp_MPolyg = new MPolygon();
						string tmp_PLType;
						tmp_PLType = tmp_PLine.GetType().Name;
						if (tmp_PLType == typeof(Polyline).Name)
							tmp_MPolyg.AppendLoopFromBoundary((Polyline)tmp_PLine, true, pTolerance);
						else if (tmp_PLType == typeof(Polyline2d).Name)
							tmp_MPolyg.AppendLoopFromBoundary((Polyline2d)tmp_PLine, true, pTolerance);
						bool PLSet = false;
						if (Math.Abs(Math.Abs(tmp_MPolyg.Area) - Math.Abs(tmp_PLine.Area)) < pTolerance) {
							foreach (var tmp_BlRef in lstBlRefs) {
								IntegerCollection hatchIds = tmp_MPolyg.IsPointInsideMPolygon(tmp_BlRef.Position, pTolerance);
								if (hatchIds != null && hatchIds.Count > 0) {
									string strAtt1;
									string strAtt2;
									strAtt1 = "";
									strAtt2 = "";
									if (this.getAttValues(ref TrAct, tmp_BlRef.ObjectId, ref strAtt1, ref strAtt2)) {
										this.assignXData(ref TrAct, tmp_PLine.ObjectId, pEEDAppName, strAtt1, strAtt2);
										Line tmp_Line = new Line(tmp_BlRef.Position, tmp_PLine.StartPoint);
										tmp_Line.ColorIndex = pColorIndexGood;
										blkTblRec.AppendEntity(tmp_Line);
										TrAct.AddNewlyCreatedDBObject(tmp_Line, true);
										if (!tmp_PLine.IsWriteEnabled)
											tmp_PLine.UpgradeOpen();
										tmp_PLine.ColorIndex = pColorIndexGood;
										lstBlRefs.Remove(tmp_BlRef);
										PLSet = true;
										break;
									}
								}
							}
						} else {
							this.addErrMsg("Curve has problems with area-calculation, so not handled (Handle: &h" + Conversion.Hex(tmp_PLine.Handle.Value) + ")");
						}
						if (!PLSet) {
							if (!tmp_PLine.IsWriteEnabled)
								tmp_PLine.UpgradeOpen();
							tmp_PLine.ColorIndex = pColorIndexBad;
						}
						if (tmp_MPolyg != null) {
							tmp_MPolyg.Dispose();
							tmp_MPolyg = null;
						}
						tmp_Region.Dispose();
					}
					if (lstBlRefs.Count > 0) {
						foreach (var tmp_BlRef in lstBlRefs)
						{
							Extents3d BlRefExtents = tmp_BlRef.GeometricExtents;
							double crcLen = BlRefExtents.MinPoint.DistanceTo(BlRefExtents.MaxPoint) / 3;
							Circle tmp_Circle = new Circle(tmp_BlRef.Position, new Vector3d(0, 0, 1), crcLen);
							tmp_Circle.ColorIndex = pColorIndexBad;
							blkTblRec.AppendEntity(tmp_Circle);
							TrAct.AddNewlyCreatedDBObject(tmp_Circle, true);
						}
					}
					TrAct.Commit();
				}
			}
			catch (System.Exception ex)
			{
				this.addErrMsg("Unknown error occured" + "\r\n" + ex.StackTrace + "\r\n" + ex.Message);
			}
			finally
			{
				if (TrAct != null)
				{
					TrAct.Dispose();
					TrAct = null;
				}
				if (ActDocLock != null)
				{
					ActDocLock.Dispose();
					ActDocLock = null;
				}
			}
			//===========================================================
			if (pErrMsgStr.Trim().Length > 0)
				Interaction.MsgBox("Errors occured: \r\n" + pErrMsgStr, MsgBoxStyle.OkOnly);
			Show();
		}

		private void CMD_OK_Click(System.Object sender, EventArgs e)
		{
			Close();
		}

		//===========================================================
		// Selektionroutinen
		//===========================================================

		//-----------------Autodesk.AutoCAD.DatabaseServices.ObjectId
		private ObjectId getTextObj(ref Editor AcadDocED, string MsgStr)
		{
			ObjectId ret = ObjectId.Null;
			try {
				PromptEntityOptions tmp_SelOpt = new PromptEntityOptions("\r\n" + MsgStr);
				tmp_SelOpt.SetRejectMessage("Invalid objecttype selected, has to be TEXT or MTEXT");
				tmp_SelOpt.AddAllowedClass(typeof(DBText), true);
				tmp_SelOpt.AddAllowedClass(typeof(MText), true);
				tmp_SelOpt.AllowNone = false;
				PromptEntityResult tmp_SelectedRes = AcadDocED.GetEntity(tmp_SelOpt);
				if (tmp_SelectedRes.Status == PromptStatus.OK)
					ret = tmp_SelectedRes.ObjectId;
			} catch (System.Exception ex) {
				addErrMsg("function cancelled: " + "\r\n" + ex.StackTrace + "\r\n" + ex.Message);
			}
			return ret;
		}

		//-----------------Autodesk.AutoCAD.DatabaseServices.ObjectId
		private ObjectId getPLineObj(ref Editor AcadDocED, string MsgStr)
		{
			ObjectId ret = ObjectId.Null;
			try {
				PromptEntityOptions tmp_SelOpt = new PromptEntityOptions("\r\n" + MsgStr);
				tmp_SelOpt.SetRejectMessage("Invalid objecttype selected, has to be LWPOLY or 2DPOLY");
				tmp_SelOpt.AddAllowedClass(typeof(Polyline), true);
				//LWPOLYLINE
				tmp_SelOpt.AddAllowedClass(typeof(Polyline2d), true);
				//POLYLINE
				tmp_SelOpt.AllowNone = false;
				PromptEntityResult tmp_SelectedRes = AcadDocED.GetEntity(tmp_SelOpt);
				if (tmp_SelectedRes.Status == PromptStatus.OK)
					ret = tmp_SelectedRes.ObjectId;
			} catch (System.Exception ex) {
				addErrMsg("function cancelled: " + "\r\n" + ex.StackTrace + "\r\n" + ex.Message);
			}
			return ret;
		}

		//-----------------Autodesk.AutoCAD.DatabaseServices.ObjectId
		private ObjectId getBlRefObj(ref Editor AcadDocED, string MsgStr)
		{
			ObjectId ret = ObjectId.Null;
			try {
				PromptEntityOptions tmp_SelOpt = new PromptEntityOptions("\r\n" + MsgStr);
				tmp_SelOpt.SetRejectMessage("Invalid objecttype selected, has to be a INSERT-object (BlockReference)");
				tmp_SelOpt.AddAllowedClass(typeof(BlockReference), true);
				tmp_SelOpt.AllowNone = false;
				PromptEntityResult tmp_SelectedRes = AcadDocED.GetEntity(tmp_SelOpt);
				if (tmp_SelectedRes.Status == PromptStatus.OK)
					ret = tmp_SelectedRes.ObjectId;
			} catch (System.Exception ex) {
				addErrMsg("function cancelled: " + "\r\n" + ex.StackTrace + "\r\n" + ex.Message);
			}
			return ret;
		}

		//-----------------Autodesk.AutoCAD.DatabaseServices.ObjectId[]
		private ObjectId[] getSelection(ref Editor AcadDocED, string MsgSelSetADD, string MsgSelSetREMOVE, string DxfObjNameFilterStr, string BlockNames = "")
		{
			ObjectId[] ret = new ObjectId[] {};
			SelectionFilter selFilter;
			selFilter = null;
			if (BlockNames.Trim().Length > 0) {
				TypedValue[] acFilterType;
				TypedValue tmp_TypVal;
				acFilterType = new TypedValue[2];
				tmp_TypVal = new TypedValue((int)(DxfCode.Start), DxfObjNameFilterStr);
				acFilterType[0] = tmp_TypVal;
				tmp_TypVal = new TypedValue((int)(DxfCode.BlockName), BlockNames.Trim());
				acFilterType[1] = tmp_TypVal;
				selFilter = new SelectionFilter(acFilterType);
			} else {
				TypedValue[] acFilterType;
				TypedValue tmp_TypVal;
				acFilterType = new TypedValue[1];
				tmp_TypVal = new TypedValue((int)(DxfCode.Start), DxfObjNameFilterStr);
				acFilterType[0] = tmp_TypVal;
				selFilter = new SelectionFilter(acFilterType);
			}
			PromptSelectionOptions tmp_SelSetOpt;
			tmp_SelSetOpt = new PromptSelectionOptions();
			tmp_SelSetOpt.AllowDuplicates = false;
			tmp_SelSetOpt.RejectObjectsFromNonCurrentSpace = true;
			tmp_SelSetOpt.RejectObjectsOnLockedLayers = true;
			tmp_SelSetOpt.MessageForAdding = MsgSelSetADD;
			tmp_SelSetOpt.MessageForRemoval = MsgSelSetREMOVE;
			PromptSelectionResult tmp_SelSetRes;
			tmp_SelSetRes = AcadDocED.GetSelection(tmp_SelSetOpt, selFilter);
			if (tmp_SelSetRes.Status == PromptStatus.OK && tmp_SelSetRes.Value != null && tmp_SelSetRes.Value.Count > 0)
				ret = tmp_SelSetRes.Value.GetObjectIds();
			return ret;
		}

		//===========================================================
		// Hilfsroutinen
		//===========================================================

		//-----------------System.String
		private string getTextValue(ref Transaction TrAct, ObjectId TxtObjID)
		{
			DBObject tmp_Obj;
			string ret = "";
			tmp_Obj = TrAct.GetObject(TxtObjID, OpenMode.ForRead);
			var objType = tmp_Obj.GetType().Name;
			if (objType == typeof(DBText).Name)
				ret = ((DBText)tmp_Obj).TextString;
			else if (objType == typeof(MText).Name)
				ret = ((MText)tmp_Obj).Contents;
			return ret;
		}

		//-----------------System.Boolean
		private bool getAttValues(ref Transaction TrAct, ObjectId BlRefObjID, ref string RetStr1, ref string RetStr2)
		{
			// BlockReference
			var tmp_BlRef = (BlockReference)(TrAct.GetObject(BlRefObjID, OpenMode.ForRead));
			// AttributeReference
			AttributeReference tmp_Att;
			string tmp_AttTag;
			bool ret = false;
			if (tmp_BlRef.AttributeCollection != null && tmp_BlRef.AttributeCollection.Count > 0) {
				foreach (ObjectId tmp_ObjID in tmp_BlRef.AttributeCollection)
				{
					tmp_Att = (AttributeReference)(TrAct.GetObject(tmp_ObjID, OpenMode.ForRead));
					tmp_AttTag = tmp_Att.Tag.ToUpper();
					if (tmp_AttTag == pAttTag1) {
						RetStr1 = tmp_Att.TextString;
					} else if (tmp_AttTag == pAttTag2) {
						RetStr2 = tmp_Att.TextString;
					}
					if (RetStr1.Trim().Length > 0 && RetStr2.Trim().Length > 0) {
						ret = true;
						break;
					}
				}
			}
			if (!ret) {
				addErrMsg("Selected Block has not all attributes necessary for XData-handling (CONTRACT_OWNER, TRACT_NUMBER)");
			}
			return ret;
		}

		//-----------------System.Boolean
		private bool assignXData(ref Transaction TrAct, ObjectId DestObjID, string EEDAppName, string Str1, string Str2)
		{
			bool ret = true;
			Database tmp_DB = DestObjID.Database;
			if (regAppName(ref tmp_DB, ref TrAct, EEDAppName)) {
				var tmp_Obj = TrAct.GetObject(DestObjID, OpenMode.ForWrite);
				var tmp_rbXData = new ResultBuffer();
				tmp_rbXData.Add(new TypedValue((int)(DxfCode.ExtendedDataRegAppName), EEDAppName));
				tmp_rbXData.Add(new TypedValue((int)(DxfCode.ExtendedDataAsciiString), Str1));
				tmp_rbXData.Add(new TypedValue((int)(DxfCode.ExtendedDataAsciiString), Str2));
				tmp_Obj.XData = tmp_rbXData;
			} else {
				ret = false;
			}
			return ret;
		}

		//===========================================================
		//-----------------Boolean
		private bool regAppName(ref Database AcadDocDB, ref Transaction TrAct, string EEDAppName)
		{
			bool ret = true;
			try {
				// register application
				var RATbl = (RegAppTable)(TrAct.GetObject(AcadDocDB.RegAppTableId, OpenMode.ForWrite, false));
				if (!RATbl.Has(EEDAppName)) {
					RegAppTableRecord RATblRec = new RegAppTableRecord();
					RATblRec.Name = EEDAppName;
					RATbl.Add(RATblRec);
					TrAct.TransactionManager.AddNewlyCreatedDBObject(RATblRec, true);
				}
			} catch (System.Exception ex) {
				addErrMsg("function cancelled: " + "\r\n" + ex.StackTrace + "\r\n" + ex.Message);
				ret = false;
			}
			return ret;
		}

		//===========================================================
		// generelle Funktionen
		//===========================================================
		private void clearErrMsg()
		{
			pErrMsgStr = "";
		}

		private void addErrMsg(string Str)
		{
			pErrMsgStr = pErrMsgStr + Str + "\r\n";
		}
	}
}
