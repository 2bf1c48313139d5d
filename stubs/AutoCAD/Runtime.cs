// Stand-in for AutoCAD's Autodesk.AutoCAD.Runtime: how the host finds a plug-in's start and commands.
using System;

namespace Autodesk.AutoCAD.Runtime
{
	public interface IExtensionApplication
	{
		void Initialize();
		void Terminate();
	}

	[AttributeUsage(AttributeTargets.Method)]
	public sealed class CommandMethodAttribute : Attribute
	{
		public CommandMethodAttribute(string globalName)
		{
			GlobalName = globalName;
		}

		public string GlobalName { get; }
	}
}
