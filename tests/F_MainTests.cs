using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using NUnit.Framework;

namespace ElviNor.XDataToOutline.Tests
{
	//the plug-in as the host joins it: a drawing file opened in the AutoCAD stand-in, the command,
	//the window's buttons clicked, the prompts answered through standard input
	[TestFixture]
	public class F_MainTests
	{
		private static Document openDrawing(string pDrawing)
		{
			string tmp_File = Path.GetTempFileName();
			File.WriteAllText(tmp_File, pDrawing);
			return Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.Open(tmp_File);
		}

		private static F_Main openForm()
		{
			return System.Windows.Forms.Application.OpenForms.OfType<F_Main>().Single();
		}

		private static Button button(string pName)
		{
			return (Button)openForm().Controls.Find(pName, true).Single();
		}

		//the texts of the message boxes that the last tool showed
		private static readonly List<string> pMessages = new List<string>();

		//clicks the tool's button with the answers as input and returns the lines of the saved drawing;
		//a message box that the tool shows is closed and its text kept
		private static string[] runTool(string pDrawing, string pButton, string pAnswers)
		{
			Document tmp_Doc = openDrawing(pDrawing);
			LoadMain.Commands.ElviNor_ShowForm_XD();
			Console.SetIn(new StringReader(pAnswers));
			pMessages.Clear();
			using (var tmp_Timer = new Timer { Interval = 100 }) {
				tmp_Timer.Tick += (s, e) => {
					foreach (Form tmp_Box in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => !(f is F_Main)).ToList()) {
						pMessages.Add((string)tmp_Box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tmp_Box));
						tmp_Box.Close();
					}
				};
				tmp_Timer.Start();
				button(pButton).PerformClick();
			}
			tmp_Doc.Database.SaveAs(tmp_Doc.Name);
			return File.ReadAllLines(tmp_Doc.Name);
		}

		[Test]
		public void Initialize_PrintsBannerNamingTheCommand()
		{
			openDrawing("");
			TextWriter tmp_Out = Console.Out;
			var tmp_Banner = new StringWriter();
			Console.SetOut(tmp_Banner);
			try {
				new LoadMain.Init().Initialize();
			} finally {
				Console.SetOut(tmp_Out);
			}
			StringAssert.Contains("ElviNor.XDataToOutline .....loaded", tmp_Banner.ToString());
			StringAssert.Contains("ElviNor_ShowForm_XD", tmp_Banner.ToString());
		}

		[Test]
		public void ShowForm_OpensOneWindowUntilItIsClosed()
		{
			LoadMain.Commands.ElviNor_ShowForm_XD();
			F_Main tmp_Form = openForm();
			Assert.IsTrue(tmp_Form.Visible);
			StringAssert.Contains("CONTRACT_OWNER", tmp_Form.Controls.Find("TXT_Description", true).Single().Text);
			LoadMain.Commands.ElviNor_ShowForm_XD();
			Assert.AreSame(tmp_Form, openForm());
			button("CMD_OK").PerformClick();
			LoadMain.Commands.ElviNor_ShowForm_XD();
			Assert.AreNotSame(tmp_Form, openForm());
		}

		[Test]
		public void TextToXData_WritesBothTextsOntoEachPickedPolylineUntilCancelled()
		{
			string[] tmp_Lines = runTool(
				"TEXT;10;7;Smith\nMTEXT;11;7;Tract 12\nLWPOLYLINE;20;7;closed;0,0;10,0;10,10\n" +
				"TEXT;12;7;Miller\nTEXT;13;7;Tract 13\nPOLYLINE;21;7;open;20,0;30,0;30,10\n",
				"CMD_TextToXDATA", "20\n10\n11\n20\n12\n13\n21\n\n");	//a polyline picked as text is rejected
			CollectionAssert.IsSubsetOf(new[] {
				"LWPOLYLINE;20;7;closed;0,0;10,0;10,10;XDATA=OWNER|Smith|Tract 12",
				"POLYLINE;21;7;open;20,0;30,0;30,10;XDATA=OWNER|Miller|Tract 13" }, tmp_Lines);
		}

		[Test]
		public void BlockAttsToXData_WritesBothAttributesOntoThePickedPolyline()
		{
			string[] tmp_Lines = runTool(
				"INSERT;30;7;5,5;4,4;6,6;CONTRACT_OWNER=Smith;tract_number=12\nLWPOLYLINE;20;7;closed;0,0;10,0;10,10\n",
				"CMD_BlRefToXDATA", "30\n20\n\n");
			CollectionAssert.Contains(tmp_Lines, "LWPOLYLINE;20;7;closed;0,0;10,0;10,10;XDATA=OWNER|Smith|12");
		}

		[Test]
		public void BlockAttsToXDataAuto_GivesEachClosedOutlineTheBlockInsideIt()
		{
			string[] tmp_Lines = runTool(
				"INSERT;30;7;20,20;19,19;21,21;CONTRACT_OWNER=A;TRACT_NUMBER=1\n" +
				"INSERT;31;7;60,60;59,59;61,61;CONTRACT_OWNER=B;TRACT_NUMBER=2\n" +
				"INSERT;32;7;500,500;496,494;505,506;CONTRACT_OWNER=C;TRACT_NUMBER=3\n" +
				"POLYLINE;40;7;closed;0,0;100,0;100,100;0,100\n" +
				"LWPOLYLINE;41;7;closed;10,10;30,10;30,30;10,30\n" +
				"LWPOLYLINE;42;7;open;200,0;210,0;210,10;200,0\n" +	//open, but its ends meet: an outline
				"LWPOLYLINE;43;7;open;300,0;310,0;310,10\n",
				"CMD_BlRefToXDATA_AUTO", "ALL\nALL\n");
			CollectionAssert.IsSubsetOf(new[] {
				"POLYLINE;40;3;closed;0,0;100,0;100,100;0,100;XDATA=OWNER|B|2",
				"LWPOLYLINE;41;3;closed;10,10;30,10;30,30;10,30;XDATA=OWNER|A|1",
				"LWPOLYLINE;42;1;open;200,0;210,0;210,10;200,0",
				"LWPOLYLINE;43;7;open;300,0;310,0;310,10" }, tmp_Lines);
			var tmp_Handle = new Regex(";[0-9A-F]+;");
			CollectionAssert.AreEquivalent(new[] { "LINE;3;20,20;10,10", "LINE;3;60,60;0,0", "CIRCLE;1;500,500;5" },
				tmp_Lines.Where(l => l.StartsWith("LINE;") || l.StartsWith("CIRCLE;")).Select(l => tmp_Handle.Replace(l, ";", 1)));
			StringAssert.Contains("Curve is not closed (Handle: &h43)", pMessages.Single());
		}
	}
}
