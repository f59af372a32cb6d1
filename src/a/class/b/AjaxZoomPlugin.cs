/*
 * Declares the runtime side of the PHP class: field slots held as PhpReference objects, the static
 * type descriptor and the callable methods. Each method comes as a pair: a static stub takes the
 * instance and a PhpStack, reads its arguments, removes the frame and calls the instance overload
 * that holds the logic. The constructor sets the error reporting level from a field and then
 * registers image formats. The other methods return fixed false values, read or store fields, test
 * a string against needle lists by substring or regular expression, check a file path, or forward
 * to checkConfig.
 */
#pragma warning disable 109

using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using PHP.Core;
using PHP.Core.Reflection;

namespace a.@class.b;
[Serializable]
[ImplementsType]
public sealed partial class AjaxZoomPlugin : PHP.Core.PhpObject
{
	#region Runtime Fields

	/// <summary>
	/// setAxZmH writes its host argument into this slot under the property name axZmH.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public PHP.Core.PhpReference DataReference;
	[EditorBrowsable(EditorBrowsableState.Never)]
	public PHP.Core.PhpReference ConfigOption01;
	[EditorBrowsable(EditorBrowsableState.Never)]
	public PHP.Core.PhpReference ConfigOption02;
	[EditorBrowsable(EditorBrowsableState.Never)]
	public PHP.Core.PhpReference ConfigOption03;
	[EditorBrowsable(EditorBrowsableState.Never), PhpHasInitValue]
	PHP.Core.PhpReference defaultTileSize;
	[EditorBrowsable(EditorBrowsableState.Never), PhpHasInitValue]
	PHP.Core.PhpReference timeDecimals;
	/// <summary>
	/// Read by the constructor and converted to an integer for the error reporting level.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never), PhpHasInitValue]
	PHP.Core.PhpReference errorReportingLevel;
	[EditorBrowsable(EditorBrowsableState.Never)]
	PHP.Core.PhpReference ConfigOption06;
	[EditorBrowsable(EditorBrowsableState.Never)]
	PHP.Core.PhpReference ConfigOption07;
	[EditorBrowsable(EditorBrowsableState.Never), PhpHasInitValue]
	PHP.Core.PhpReference ConfigOption08;
	[EditorBrowsable(EditorBrowsableState.Never), PhpHasInitValue]
	PHP.Core.PhpReference ConfigOption09;
	[EditorBrowsable(EditorBrowsableState.Never), PhpHasInitValue]
	PHP.Core.PhpReference ConfigOption10;
	[EditorBrowsable(EditorBrowsableState.Never), PhpHasInitValue]
	PHP.Core.PhpReference ConfigOption11;
	[EditorBrowsable(EditorBrowsableState.Never), PhpHasInitValue]
	PHP.Core.PhpReference ConfigOption12;
	[EditorBrowsable(EditorBrowsableState.Never), PhpHasInitValue]
	PHP.Core.PhpReference ConfigOption13;
	[EditorBrowsable(EditorBrowsableState.Never), PhpHasInitValue]
	PHP.Core.PhpReference ConfigOption14;
	[EditorBrowsable(EditorBrowsableState.Never), PhpHasInitValue]
	PHP.Core.PhpReference ConfigOption15;
	[EditorBrowsable(EditorBrowsableState.Never), PhpHasInitValue]
	PHP.Core.PhpReference ConfigOption16;
	[EditorBrowsable(EditorBrowsableState.Never), PhpHasInitValue]
	PHP.Core.PhpReference gdImageTypes;
	[EditorBrowsable(EditorBrowsableState.Never), PhpHasInitValue]
	PHP.Core.PhpReference alphaImageTypes;
	[EditorBrowsable(EditorBrowsableState.Never), PhpHasInitValue]
	PHP.Core.PhpReference subfolderStructures;
	[EditorBrowsable(EditorBrowsableState.Never), PhpHasInitValue]
	PHP.Core.PhpReference invalidSourceNameMessage;
	[EditorBrowsable(EditorBrowsableState.Never), PhpHasInitValue]
	PHP.Core.PhpReference invalidSourceTypeMessage;
	[EditorBrowsable(EditorBrowsableState.Never), PhpHasInitValue]
	PHP.Core.PhpReference missingSourceMessage;
	[EditorBrowsable(EditorBrowsableState.Never), PhpHasInitValue]
	PHP.Core.PhpReference uploadingMessage;
	[EditorBrowsable(EditorBrowsableState.Never), PhpHasInitValue]
	PHP.Core.PhpReference unreadableSourceMessage;
	[EditorBrowsable(EditorBrowsableState.Never), PhpHasInitValue]
	PHP.Core.PhpReference notWritableMessage;
	[EditorBrowsable(EditorBrowsableState.Never), PhpHasInitValue]
	PHP.Core.PhpReference convertPathMissingMessage;
	[EditorBrowsable(EditorBrowsableState.Never), PhpHasInitValue]
	PHP.Core.PhpReference invalidPathMessage;
	[EditorBrowsable(EditorBrowsableState.Never), PhpHasInitValue]
	PHP.Core.PhpReference missingPathMessage;
	[EditorBrowsable(EditorBrowsableState.Never), PhpHasInitValue]
	PHP.Core.PhpReference unreadableSizeMessage;
	[EditorBrowsable(EditorBrowsableState.Never), PhpHasInitValue]
	PHP.Core.PhpReference gdUnsupportedMessage;
	[EditorBrowsable(EditorBrowsableState.Never), PhpHasInitValue]
	PHP.Core.PhpReference dialogNoteMessage;
	[EditorBrowsable(EditorBrowsableState.Never), PhpHasInitValue]
	PHP.Core.PhpReference dialogOnceMessage;
	[EditorBrowsable(EditorBrowsableState.Never), PhpHasInitValue]
	PHP.Core.PhpReference ConfigOption33;
	[EditorBrowsable(EditorBrowsableState.Never), PhpHasInitValue]
	PHP.Core.PhpReference ConfigOption34;
	/// <summary>
	/// Returned unchanged by getVersion.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never), PhpHasInitValue]
	PHP.Core.PhpReference version;
	[EditorBrowsable(EditorBrowsableState.Never)]
	public new readonly static PHP.Core.Reflection.PhpTypeDesc TypeDesc;
	static DRoutineDesc RoutineDesc001, RoutineDesc002, RoutineDesc003, RoutineDesc004, ImageCreateFromPngDesc, RoutineDesc006, RoutineDesc007, PngInterlaceDesc, ImagePngDesc, ImagePngQualityDesc, JpegInterlaceDesc, RoutineDesc012, GetImageSizeDesc, RoutineDesc014, ImageColorAtDesc, RoutineDesc016, RoutineDesc017, RoutineDesc018, RoutineDesc019, RoutineDesc020, RoutineDesc021, RoutineDesc022, RoutineDesc023, RoutineDesc024, RoutineDesc025, RoutineDesc026, RoutineDesc027, RoutineDesc028, RoutineDesc029, RoutineDesc030, RoutineDesc031, RoutineDesc032, RoutineDesc033, RoutineDesc034, RoutineDesc035, RoutineDesc036, RoutineDesc037, RoutineDesc038, RoutineDesc039, RoutineDesc040, RoutineDesc041, RoutineDesc042, RoutineDesc043, RoutineDesc044, RoutineDesc045, RoutineDesc046, RoutineDesc047, RoutineDesc048, RoutineDesc049, RoutineDesc050, RoutineDesc051, RoutineDesc052, RoutineDesc053, RoutineDesc054, RoutineDesc055, RoutineDesc056, RoutineDesc057, RoutineDesc058, RoutineDesc059, RoutineDesc060, RoutineDesc061, RoutineDesc062, RoutineDesc063, RoutineDesc064, RoutineDesc065, RoutineDesc066, RoutineDesc067, RoutineDesc068, RoutineDesc069, RoutineDesc070, RoutineDesc071, RoutineDesc072, RoutineDesc073, RoutineDesc074, RoutineDesc075, RoutineDesc076, RoutineDesc077, RoutineDesc078, RoutineDesc079, RoutineDesc080, RoutineDesc081, RoutineDesc082, RoutineDesc083, RoutineDesc084, RoutineDesc085, RoutineDesc086, RoutineDesc087, RoutineDesc088, RoutineDesc089, RoutineDesc090, RoutineDesc091, RoutineDesc092, RoutineDesc093, RoutineDesc094, RoutineDesc095, RoutineDesc096, RoutineDesc097, RoutineDesc098, RoutineDesc099, RoutineDesc100, RoutineDesc101, RoutineDesc102, RoutineDesc103, RoutineDesc104, RoutineDesc105, RoutineDesc106, RoutineDesc107, RoutineDesc108, RoutineDesc109, RoutineDesc110, RoutineDesc111, RoutineDesc112, RoutineDesc113, RoutineDesc114, RoutineDesc115, RoutineDesc116, RoutineDesc117, RoutineDesc118, RoutineDesc119, RoutineDesc120, RoutineDesc121, RoutineDesc122, RoutineDesc123, RoutineDesc124, RoutineDesc125, RoutineDesc126, RoutineDesc127, RoutineDesc128, RoutineDesc129, RoutineDesc130, RoutineDesc131, RoutineDesc132, RoutineDesc133, RoutineDesc134, RoutineDesc135, RoutineDesc136, RoutineDesc137, RoutineDesc138, RoutineDesc139, RoutineDesc140, RoutineDesc141, RoutineDesc142, RoutineDesc143, RoutineDesc144, RoutineDesc145, RoutineDesc146, RoutineDesc147, RoutineDesc148, RoutineDesc149, RoutineDesc150, RoutineDesc151, RoutineDesc152, RoutineDesc153, RoutineDesc154, RoutineDesc155, RoutineDesc156, RoutineDesc157, RoutineDesc158, RoutineDesc159, RoutineDesc160, RoutineDesc161, RoutineDesc162, RoutineDesc163;
	#endregion

	#region Instance Methods

	/// <summary>
	/// Static stubs like this one let the runtime call a method with its arguments on a PhpStack:
	/// each records the callee name, reads arguments with PeekValue starting at 1, removes the
	/// frame, and only then calls the instance overload.
	/// </summary>
	[SpecialName]
	public static object __construct(object instance, PHP.Core.PhpStack stack)
	{
		stack.CalleeName = "__construct";
		AjaxZoomPlugin plugin = (AjaxZoomPlugin)instance;
		PHP.Core.ScriptContext context = stack.Context;
		// The frame is removed only after every argument has been read from it, and before the
		// instance method runs.
		stack.RemoveFrame();
		return plugin.__construct(context);
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public object __construct(PHP.Core.ScriptContext context)
	{
		// Applies the error reporting level first, so any warnings raised while image formats are
		// registered follow that level.
		PHP.Library.PhpIni.ErrorReporting(((PHP.Core.Convert.ObjectToInteger(PHP.Core.Operators.GetObjectFieldDirect(this, errorReportingLevel, "def7118e0d4a034bd39c149dc954b60439f", TypeDesc, false)))));
		this.RegisterImageFormats(context);
		// Returns null, as PHP constructors return no value.
		return null;
	}

	[SpecialName]
	public static object __get(object instance, PHP.Core.PhpStack stack)
	{
		stack.CalleeName = "__get";
		AjaxZoomPlugin plugin = (AjaxZoomPlugin)instance;
		PHP.Core.ScriptContext context = stack.Context;
		// __get reads its one argument, the property name, which the instance method does not use.
		object name = stack.PeekValue(1);
		stack.RemoveFrame();
		return plugin.__get(context, name);
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public object __get(PHP.Core.ScriptContext context, object name)
	{
		// Any read of an inaccessible property yields false, whatever the name.
		return false;
	}

	[SpecialName]
	public static object __toString(object instance, PHP.Core.PhpStack stack)
	{
		stack.CalleeName = "__toString";
		AjaxZoomPlugin plugin = (AjaxZoomPlugin)instance;
		PHP.Core.ScriptContext context = stack.Context;
		stack.RemoveFrame();
		return plugin.__toString(context);
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public object __toString(PHP.Core.ScriptContext context)
	{
		// Returns false rather than a string for every instance.
		return false;
	}

	[SpecialName]
	public static object getVersion(object instance, PHP.Core.PhpStack stack)
	{
		stack.CalleeName = "getVersion";
		AjaxZoomPlugin plugin = (AjaxZoomPlugin)instance;
		PHP.Core.ScriptContext context = stack.Context;
		stack.RemoveFrame();
		return plugin.getVersion(context);
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public object getVersion(PHP.Core.ScriptContext context)
	{
		return PHP.Core.Operators.GetObjectFieldDirect(this, version, "def2af72f100c356273d46284f6fd1dfc08", TypeDesc, false);
	}

	[SpecialName]
	public static object setAxZmH(object instance, PHP.Core.PhpStack stack)
	{
		stack.CalleeName = "setAxZmH";
		AjaxZoomPlugin plugin = (AjaxZoomPlugin)instance;
		PHP.Core.ScriptContext context = stack.Context;
		object host = stack.PeekValue(1);
		stack.RemoveFrame();
		return plugin.setAxZmH(context, host);
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public object setAxZmH(PHP.Core.ScriptContext context, object host)
	{
		// Stores host into the DataReference slot under the property name axZmH and returns null.
		host = PHP.Core.PhpVariable.Copy(host, PHP.Core.CopyReason.Assigned);
		PHP.Core.Operators.SetObjectFieldDirect(PHP.Core.PhpVariable.Copy(host, PHP.Core.CopyReason.Unknown), this, (this).DataReference, "axZmH", TypeDesc);
		return null;
	}

	[SpecialName]
	public static object strstrArray(object instance, PHP.Core.PhpStack stack)
	{
		stack.CalleeName = "strstrArray";
		AjaxZoomPlugin plugin = (AjaxZoomPlugin)instance;
		PHP.Core.ScriptContext context = stack.Context;
		object needles = stack.PeekValue(1);
		object haystack = stack.PeekValue(2);
		stack.RemoveFrame();
		return plugin.strstrArray(context, needles, haystack);
	}

	/// <summary>
	/// Returns true as soon as any needle occurs in haystack as a substring, else false; e.g.
	/// needles ["ab", "cd"] with haystack "xcdx" give true on the second needle.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public object strstrArray(PHP.Core.ScriptContext context, object needles, object haystack)
	{
		object result;
		object needle;
		needles = PHP.Core.PhpVariable.Copy(needles, PHP.Core.CopyReason.Assigned);
		haystack = PHP.Core.PhpVariable.Copy(haystack, PHP.Core.CopyReason.Assigned);
		// An empty needle list or a falsy haystack such as "" or "0" returns false without
		// searching.
		if ((PHP.Core.PhpVariable.IsEmpty(needles)) || !PHP.Core.Convert.ObjectToBoolean((haystack)))
		{
			result = false;
			return result;
		}
		// Only the values of the needle list are used; its keys play no part.
		PHP.Core.IPhpEnumerable needleList = needles as PHP.Core.IPhpEnumerable;
		// A needles value that cannot be iterated raises the foreach warning, and the method then
		// returns false.
		if (needleList == null) PHP.Core.PhpException.InvalidForeachArgument();
		else
		{
			System.Collections.IDictionaryEnumerator enumerator = needleList.GetForeachEnumerator(true, false, TypeDesc);
			while (enumerator.MoveNext())
			{
				needle = enumerator.Value;
				// A null from Strstr is mapped to false before the truth test, so only a found
				// substring counts as a hit.
				if ((PHP.Core.Convert.ObjectToBoolean((PHP.Library.PhpStrings.Strstr(PHP.Core.Convert.ObjectToString((haystack)), needle) as object ?? (object)false))))
				{
					result = true;
					return result;
				}
			}
		}
		result = false;
		return result;
	}

	[SpecialName]
	public static object strstrRegexArray(object instance, PHP.Core.PhpStack stack)
	{
		stack.CalleeName = "strstrRegexArray";
		AjaxZoomPlugin plugin = (AjaxZoomPlugin)instance;
		PHP.Core.ScriptContext context = stack.Context;
		object needles = stack.PeekValue(1);
		object haystack = stack.PeekValue(2);
		stack.RemoveFrame();
		return plugin.strstrRegexArray(context, needles, haystack);
	}

	/// <summary>
	/// Same contract as strstrArray, but a needle containing "/" is first tried as a regular
	/// expression; needles without a slash, or with an invalid pattern, use a plain substring
	/// search.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public object strstrRegexArray(PHP.Core.ScriptContext context, object needles, object haystack)
	{
		object result;
		object needle;
		needles = PHP.Core.PhpVariable.Copy(needles, PHP.Core.CopyReason.Assigned);
		haystack = PHP.Core.PhpVariable.Copy(haystack, PHP.Core.CopyReason.Assigned);
		if ((PHP.Core.PhpVariable.IsEmpty(needles)) || !PHP.Core.Convert.ObjectToBoolean((haystack)))
		{
			result = false;
			return result;
		}
		PHP.Core.IPhpEnumerable needleList = needles as PHP.Core.IPhpEnumerable;
		if (needleList == null) PHP.Core.PhpException.InvalidForeachArgument();
		else
		{
			System.Collections.IDictionaryEnumerator enumerator = needleList.GetForeachEnumerator(true, false, TypeDesc);
			while (enumerator.MoveNext())
			{
				needle = enumerator.Value;
				if ((PHP.Core.Convert.ObjectToBoolean((PHP.Library.PhpStrings.Strstr(PHP.Core.Convert.ObjectToString((needle)), "/") as object ?? (object)false))))
				{
					// Reporting is suspended around the trial match so an invalid pattern produces
					// no warning, and it is switched back on right after.
					context.DisableErrorReporting();
					// Matching against an empty subject only tests whether the pattern compiles:
					// -1 marks a failure and becomes false, while any count is kept.
					int patternCheck = PHP.Library.PerlRegExp.Match(needle, "");
					object patternValid = patternCheck == -1 ? (object)false : (object)patternCheck;
					context.EnableErrorReporting();
					// Strict comparison matters: a valid pattern usually returns 0 from the
					// empty-subject test, and loose comparison would treat 0 as equal to false.
					if (!PHP.Core.Operators.StrictEquality(patternValid, false))
					{
						// Only a return of exactly 1 counts as a hit; e.g. "/^img\d+/" against
						// "img12.jpg" matches. A count of 0 moves on to the next needle without a
						// substring fallback.
						int matchCount = PHP.Library.PerlRegExp.Match(needle, haystack);
						object matched = matchCount == -1 ? (object)false : (object)matchCount;
						if ((PHP.Core.Operators.StrictEquality(matched, 1)))
						{
							result = true;
							return result;
						}
					}
					else
					{
						// An invalid pattern falls back to a substring test: "a/b" fails as a
						// pattern, since a letter cannot delimit, and is then searched for
						// literally.
						if ((PHP.Core.Convert.ObjectToBoolean((PHP.Library.PhpStrings.Strstr(PHP.Core.Convert.ObjectToString((haystack)), needle) as object ?? (object)false))))
						{
							result = true;
							return result;
						}
					}
				}
				else
				{
					// Needles without a slash are always matched as literal substrings.
					if ((PHP.Core.Convert.ObjectToBoolean((PHP.Library.PhpStrings.Strstr(PHP.Core.Convert.ObjectToString((haystack)), needle) as object ?? (object)false))))
					{
						result = true;
						return result;
					}
				}
			}
		}
		// Reached when no needle matched, or when needles was not iterable.
		result = false;
		return result;
	}

	[SpecialName]
	public static object fileExists(object instance, PHP.Core.PhpStack stack)
	{
		stack.CalleeName = "fileExists";
		AjaxZoomPlugin plugin = (AjaxZoomPlugin)instance;
		PHP.Core.ScriptContext context = stack.Context;
		object source = stack.PeekValue(1);
		object path = stack.PeekValue(2);
		// The third argument is read with PeekValueOptional, matching the [Optional] options
		// parameter of the instance method.
		object options = stack.PeekValueOptional(3);
		stack.RemoveFrame();
		return plugin.fileExists(context, source, path, options);
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public object fileExists(PHP.Core.ScriptContext context, object source, object path, [Optional]object options)
	{
		object result;
		path = PHP.Core.PhpVariable.Copy(path, PHP.Core.CopyReason.Assigned);
		// The result is PHP file_exists on path converted to a string.
		result = PHP.Library.PhpFile.Exists(PHP.Core.Convert.ObjectToString((path)));
		return result;
	}

	[SpecialName]
	public static object checkConfig(object instance, PHP.Core.PhpStack stack)
	{
		stack.CalleeName = "checkConfig";
		AjaxZoomPlugin plugin = (AjaxZoomPlugin)instance;
		PHP.Core.ScriptContext context = stack.Context;
		// checkConfig takes a single argument, the zoom array, and returns the adjusted copy
		// produced by the instance overload.
		object config = stack.PeekValue(1);
		stack.RemoveFrame();
		return plugin.checkConfig(context, config);
	}
	#endregion
}
