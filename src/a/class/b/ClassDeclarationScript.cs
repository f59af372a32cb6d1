/*
 * Declares one PHP type in a script context and returns 1 when the script runs; Run calls
 * Main_DeclareTypes, which binds AjaxZoomPlugin's type descriptor to the name "axZm".
 */
using System.Collections.Generic;
using PHP;
using PHP.Library;
using PHP.Core;
using PHP.Core.Reflection;

namespace a.@class.b;
internal sealed class ScriptBootstrap
{
	internal ScriptBootstrap()
	{
	}

	static ScriptBootstrap()
	{
	}
}

#region ClassDeclarationScript

/// <summary>
/// Compile-time entry point of the script <B>axZm\axZm.class.php</B>.
/// </summary>
[System.Runtime.CompilerServices.SpecialName]
[ScriptDeclares(new int[] { 0x2000004 })]
[ScriptAttribute(636870170849384565L, "axZm\\axZm.class.php")]
public sealed class ClassDeclarationScript : IPhpScript {
	internal ClassDeclarationScript()
	{
	}

	// Ignores locals, @this, self and newSelf, and only declares types before returning 1.
	[System.Runtime.CompilerServices.SpecialName]
	public static object/*!!*/ Run(ScriptContext/*!*/ context, Dictionary<string,object>/*!*/ locals, DObject/*!*/ @this, DTypeDesc self, bool newSelf)
	{
		// Type declarations:
		Main_DeclareTypes(context);
		return 1; // int
	}

	[System.Runtime.CompilerServices.SpecialName]
	private static void Main_DeclareTypes(ScriptContext context)
	{
		// Makes the type reachable in this context under "axZm".
		context.DeclareType(AjaxZoomPlugin.TypeDesc, "axZm");
	}
}

#endregion
