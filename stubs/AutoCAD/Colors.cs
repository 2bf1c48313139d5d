// Stand-in for AutoCAD's Autodesk.AutoCAD.Colors: the plug-in only imports the namespace.
namespace Autodesk.AutoCAD.Colors
{
	public sealed class Color
	{
	}
}
