// The host's part of the AutoCAD stand-in (acad.exe): opens a drawing file as the active document, loads a
// plug-in and starts its IExtensionApplication, then runs its commands from a command line on the console.
// QUIT or the end of input ends it and writes the drawing back to its file.
//   mono acad.exe PLUGIN.dll DRAWING
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.ApplicationServices
{
	internal static class Host
	{
		private static int Main(string[] pArgs)
		{
			if (pArgs.Length != 2) {
				Console.WriteLine("usage: mono acad.exe PLUGIN.dll DRAWING");
				return 2;
			}
			Document tmp_Doc = Application.DocumentManager.Open(pArgs[1]);
			Type[] tmp_Types = Assembly.LoadFrom(pArgs[0]).GetTypes();
			var tmp_Apps = tmp_Types.Where(t => t.IsVisible && !t.IsAbstract && typeof(IExtensionApplication).IsAssignableFrom(t))
				.Select(t => (IExtensionApplication)Activator.CreateInstance(t)).ToList();
			tmp_Apps.ForEach(a => a.Initialize());
			var tmp_Commands = tmp_Types.SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.Static))
				.Where(m => m.GetCustomAttribute<CommandMethodAttribute>() != null)
				.ToDictionary(m => m.GetCustomAttribute<CommandMethodAttribute>().GlobalName, StringComparer.OrdinalIgnoreCase);
			while (true)
			{
				Console.Write("\r\nCommand: ");
				string tmp_Line = Console.ReadLine()?.Trim();
				if (tmp_Line == null || tmp_Line.ToUpper() == "QUIT")
					break;
				MethodInfo tmp_Command;
				if (tmp_Line.Length == 0) {
					continue;
				} else if (!tmp_Commands.TryGetValue(tmp_Line, out tmp_Command)) {
					Console.Write("Unknown command \"" + tmp_Line.ToUpper() + "\".");
					continue;
				}
				tmp_Command.Invoke(null, null);
				//while a modeless dialog that the command opened is open, run the message loop
				Form tmp_Dialog = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible);
				if (tmp_Dialog != null)
					System.Windows.Forms.Application.Run(tmp_Dialog);
			}
			tmp_Apps.ForEach(a => a.Terminate());
			tmp_Doc.Database.SaveAs(tmp_Doc.Name);
			return 0;
		}
	}
}
