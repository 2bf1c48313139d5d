// Stand-in for AutoCAD's Autodesk.AutoCAD.ApplicationServices: one active document, opened from a
// drawing file of the stand-in's text format (see DatabaseServices.cs), and modeless dialogs.
using System;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.ApplicationServices
{
	public static class Application
	{
		public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

		public static void ShowModelessDialog(Form formToShow)
		{
			formToShow.Show();
		}
	}

	public class DocumentCollection
	{
		public Document MdiActiveDocument { get; set; }

		public Document Open(string fileName)
		{
			MdiActiveDocument = new Document(fileName);
			return MdiActiveDocument;
		}
	}

	public class Document
	{
		internal Document(string pFileName)
		{
			Name = pFileName;
			Database = Database.Read(pFileName);
			Editor = new Editor(this);
		}

		public string Name { get; }

		public Database Database { get; }

		public Editor Editor { get; }

		public TransactionManager TransactionManager
		{
			get { return Database.TransactionManager; }
		}

		public DocumentLock LockDocument()
		{
			return new DocumentLock();
		}
	}

	public sealed class DocumentLock : IDisposable
	{
		public void Dispose()
		{
		}
	}
}
