// Replacement for the .NET Framework's Visual Basic runtime (Microsoft.VisualBasic), which Mono
// on Debian lacks: only the members that the plug-in calls.
using System;
using System.Windows.Forms;

namespace Microsoft.VisualBasic
{
	public enum MsgBoxStyle { OkOnly = 0 }

	public enum MsgBoxResult { Ok = 1 }

	public static class Interaction
	{
		public static MsgBoxResult MsgBox(object Prompt, MsgBoxStyle Buttons)
		{
			MessageBox.Show(Convert.ToString(Prompt), "", MessageBoxButtons.OK);
			return MsgBoxResult.Ok;
		}
	}

	public static class Conversion
	{
		public static string Hex(long Number)
		{
			return Number.ToString("X");
		}
	}
}

namespace Microsoft.VisualBasic.CompilerServices
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class DesignerGeneratedAttribute : Attribute
	{
	}
}
