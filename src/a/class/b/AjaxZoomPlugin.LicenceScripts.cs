/*
 * Builds the script snippets and messages a page receives about its licence state, and reads and
 * writes licence texts protected by a repeating-key XOR plus base64. RenderWatermark and
 * RenderDemoNotice read query values from the request's GET array, chiefly "_". Each emits a
 * JavaScript assignment to a window property whose name and value are MD5 digests, or an empty
 * string when its conditions fail. The five Read...Text methods each pass their argument with
 * their own fixed key to DecryptPayload, which EncryptPayload mirrors. RenderImageLimitMessage
 * compares an image count against the licence limits and returns an alert script, true or false.
 * Each static SpecialName method unpacks PHP call arguments from a PhpStack and forwards them to
 * the instance overload of the same name.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using PHP.Core;
using PHP.Core.Reflection;

namespace a.@class.b;
#region AjaxZoomPlugin

public sealed partial class AjaxZoomPlugin : PhpObject
{
	/// <summary>
	/// Emits a watermark script only when the coordinates x1, x2, y1, y2 and the "_" value all
	/// arrive in the query string and any required "rs" signature matches; otherwise it returns an
	/// empty string.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	private object RenderWatermark(ScriptContext/*!*/ context, [Optional] object settings)
	{
		// An omitted argument becomes an empty array, which PhpVariable.IsEmpty treats as empty,
		// so neither signature branch below runs and the signature counts as valid.
		settings = settings != Arg.Default ? PhpVariable.Copy(settings, CopyReason.Assigned) : new PhpArray(0, 0);
		object checksum, result;
		// Isset semantics apply, so a key present with a null value counts as missing and the
		// method returns "".
		if (Operators.GetItemExact(context.AutoGlobals.Get.value, "x1", Operators.GetItemKinds.Isset, -843466792) != null
			&& Operators.GetItemExact(context.AutoGlobals.Get.value, "x2", Operators.GetItemKinds.Isset, -843532328) != null
			&& Operators.GetItemExact(context.AutoGlobals.Get.value, "y1", Operators.GetItemKinds.Isset, -843466793) != null
			&& Operators.GetItemExact(context.AutoGlobals.Get.value, "y2", Operators.GetItemKinds.Isset, -843532329) != null
			&& Operators.GetItemExact(context.AutoGlobals.Get.value, "_", Operators.GetItemKinds.Isset, -842352655) != null)
		{
			// Each coordinate is rounded to two decimals before summing and the sum is rounded
			// again, e.g. x1=1.234, x2=2, y1=3.5, y2=0 gives 1.23+2+3.5+0 = 6.73.
			checksum = PHP.Library.PhpMath.Round(
				PHP.Library.PhpMath.Round(PHP.Core.Convert.ObjectToDouble(Operators.GetItemExact(context.AutoGlobals.Get.value, "x1", Operators.GetItemKinds.Get, -843466792)), 2)
				+ PHP.Library.PhpMath.Round(PHP.Core.Convert.ObjectToDouble(Operators.GetItemExact(context.AutoGlobals.Get.value, "x2", Operators.GetItemKinds.Get, -843532328)), 2)
				+ PHP.Library.PhpMath.Round(PHP.Core.Convert.ObjectToDouble(Operators.GetItemExact(context.AutoGlobals.Get.value, "y1", Operators.GetItemKinds.Get, -843466793)), 2)
				+ PHP.Library.PhpMath.Round(PHP.Core.Convert.ObjectToDouble(Operators.GetItemExact(context.AutoGlobals.Get.value, "y2", Operators.GetItemKinds.Get, -843532329)), 2), 2);
			object digits = checksum;
			// Round yields a number, so it is turned into a string before the decimal point can be
			// stripped.
			if (!(checksum is PhpBytes))
				digits = PHP.Core.Convert.ObjectToString(digits);
			// Stripping the dot turns 6.73 into "673". Trailing zeros are already gone, so 6.70
			// becomes "67" and a whole sum of 6 stays "6".
			checksum = PhpVariable.Copy(this.NumericValue(context, PHP.Library.PhpStrings.Replace(".", "", digits)), CopyReason.PassedByCopy);

			// Starts as valid, so the check only fails inside one of the two branches below; with
			// empty settings or neither condition true, no "rs" value is needed.
			bool validSignature = true;
			if (!PhpVariable.IsEmpty(settings) && !PHP.Core.Convert.ObjectToBoolean(PhpVariable.Copy(this.IsLicenceTypeAllowed(context, settings), CopyReason.PassedByCopy)))
			{
				// When the licence type is not allowed, "rs" must be set and loosely equal to the
				// MD5 of "0", the "_" value and the lower-cased settings config licenceType,
				// concatenated.
				validSignature = Operators.GetItemExact(context.AutoGlobals.Get.value, "rs", Operators.GetItemKinds.Isset, -839403570) != null
					&& PhpComparer.CompareEq(Operators.GetItemExact(context.AutoGlobals.Get.value, "rs", Operators.GetItemKinds.Get, -839403570), PHP.Library.PhpHash.MD5(PHP.Core.Convert.ObjectToPhpBytes(Operators.Concat(new object[]{"0", Operators.GetItemExact(context.AutoGlobals.Get.value, "_", Operators.GetItemKinds.Get, -842352655), PHP.Library.PhpStrings.ToLower(PHP.Core.Convert.ObjectToString(Operators.GetItemExact(Operators.GetItemExact(settings, "config", Operators.GetItemKinds.Get, -739161696), "licenceType", Operators.GetItemKinds.Get, -894529934)))}))));
			}
			else if (!PhpVariable.IsEmpty(settings) && PHP.Core.Convert.ObjectToBoolean(PhpVariable.Copy(this.IsSimpleLicence(context, settings), CopyReason.PassedByCopy)))
			{
				// The branches are exclusive: this one applies only when the type is allowed and
				// IsSimpleLicence is truthy, and it uses the prefix "1" instead of "0".
				validSignature = Operators.GetItemExact(context.AutoGlobals.Get.value, "rs", Operators.GetItemKinds.Isset, -839403570) != null
					&& PhpComparer.CompareEq(Operators.GetItemExact(context.AutoGlobals.Get.value, "rs", Operators.GetItemKinds.Get, -839403570), PHP.Library.PhpHash.MD5(PHP.Core.Convert.ObjectToPhpBytes(Operators.Concat(new object[]{"1", Operators.GetItemExact(context.AutoGlobals.Get.value, "_", Operators.GetItemKinds.Get, -842352655), PHP.Library.PhpStrings.ToLower(PHP.Core.Convert.ObjectToString(Operators.GetItemExact(Operators.GetItemExact(settings, "config", Operators.GetItemKinds.Get, -739161696), "licenceType", Operators.GetItemKinds.Get, -894529934)))}))));
			}

			// The property name is "window.axzm" plus MD5("axzm" . _), and the quoted value is the
			// MD5 of (NumericValue(_) + checksum) concatenated with the fixed salt string.
			if (validSignature)
				result = Operators.Concat(new object[]{"window.axzm", PHP.Library.PhpHash.MD5(PHP.Core.Convert.ObjectToPhpBytes(Operators.Concat("axzm", Operators.GetItemExact(context.AutoGlobals.Get.value, "_", Operators.GetItemKinds.Get, -842352655)))), "=\"", PHP.Library.PhpHash.MD5(PHP.Core.Convert.ObjectToPhpBytes(Operators.Concat(Operators.Add(PhpVariable.Copy(this.NumericValue(context, Operators.GetItemExact(context.AutoGlobals.Get.value, "_", Operators.GetItemKinds.Get, -842352655)), CopyReason.PassedByCopy), checksum), "WATERMARK_SALT_PLACEHOLDER"))), "\";"});
			else
				result = "";
		}
		else
			result = "";
		return result;
	}

	/// <summary>
	/// Entry point for PHP-level calls: it records the callee name, reads the optional argument
	/// (Arg.Default when absent), and pops the frame before dispatching, so the instance method
	/// runs with the stack already cleaned up.
	/// </summary>
	[SpecialName]
	private static object RenderDemoNotice(object instance, PhpStack stack)
	{
		stack.CalleeName = "RenderDemoNotice";
		AjaxZoomPlugin self = (AjaxZoomPlugin)instance;
		ScriptContext context = stack.Context;
		object settings = stack.PeekValueOptional(1);
		stack.RemoveFrame();
		return self.RenderDemoNotice(context, settings);
	}

	/// <summary>
	/// Returns a demo-marker script when settings are empty or equal "demo", or when settings are
	/// an array whose config licenceKey is set and equals "demo"; otherwise returns "".
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	private object RenderDemoNotice(ScriptContext/*!*/ context, [Optional] object settings)
	{
		settings = settings != Arg.Default ? PhpVariable.Copy(settings, CopyReason.Assigned) : new PhpArray(0, 0);
		object isDemo = false;
		// Both comparisons are PHP loose equality. An omitted argument becomes an empty array and
		// so always takes the demo path.
		if (PhpVariable.IsEmpty(settings) || PhpComparer.CompareEq(settings, "demo"))
			isDemo = true;
		else if (PHP.Library.PhpVariables.IsArray(settings)
			&& Operators.GetItemExact(Operators.GetItemExact(settings, "config", Operators.GetItemKinds.QuietGet, -739161696), "licenceKey", Operators.GetItemKinds.Isset, 621312468) != null
			&& PhpComparer.CompareEq(Operators.GetItemExact(Operators.GetItemExact(settings, "config", Operators.GetItemKinds.Get, -739161696), "licenceKey", Operators.GetItemKinds.Get, 621312468), "demo"))
			isDemo = true;
		object result;
		// The name suffix is MD5 of the "_" value followed by a fixed demo string, and the value
		// is MD5 of "_" minus 999 using PHP numeric subtraction, e.g. "_"=1500 hashes "501".
		if (PHP.Core.Convert.ObjectToBoolean(isDemo))
			result = Operators.Concat(new object[]{"window.axzm", PHP.Library.PhpHash.MD5(PHP.Core.Convert.ObjectToPhpBytes(Operators.Concat(Operators.GetItemExact(context.AutoGlobals.Get.value, "_", Operators.GetItemKinds.Get, -842352655), "AJAX-ZOOM :: DEMO VERSION"))), "=\"", PHP.Library.PhpHash.MD5(PHP.Core.Convert.ObjectToPhpBytes(Operators.Subtract(Operators.GetItemExact(context.AutoGlobals.Get.value, "_", Operators.GetItemKinds.Get, -842352655), 999))), "\";"});
		else
			result = "";
		return result;
	}

	[SpecialName]
	private static object ReadLicenceText(object instance, PhpStack stack)
	{
		stack.CalleeName = "ReadLicenceText";
		AjaxZoomPlugin self = (AjaxZoomPlugin)instance;
		ScriptContext context = stack.Context;
		object text = stack.PeekValueOptional(1);
		stack.RemoveFrame();
		return self.ReadLicenceText(context, text);
	}

	/// <summary>
	/// Decodes text with a key of its own through DecryptPayload. An omitted argument becomes "",
	/// which decodes to nothing, so the loop never runs and the result is null rather than an empty
	/// string.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	private object ReadLicenceText(ScriptContext/*!*/ context, [Optional] object text)
	{
		text = text != Arg.Default ? PhpVariable.Copy(text, CopyReason.Assigned) : "";
		object key = "LICENCE_TEXT_KEY_PLACEHOLDER";
		object result = PhpVariable.Copy(this.DecryptPayload(context, text, key), CopyReason.PassedByCopy);
		return result;
	}

	[SpecialName]
	private static object ReadSerialText(object instance, PhpStack stack)
	{
		stack.CalleeName = "ReadSerialText";
		AjaxZoomPlugin self = (AjaxZoomPlugin)instance;
		ScriptContext context = stack.Context;
		object text = stack.PeekValueOptional(1);
		stack.RemoveFrame();
		return self.ReadSerialText(context, text);
	}

	/// <summary>
	/// Differs from ReadLicenceText only in its key, so the input must have been produced by
	/// EncryptPayload with this same key.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	private object ReadSerialText(ScriptContext/*!*/ context, [Optional] object text)
	{
		text = text != Arg.Default ? PhpVariable.Copy(text, CopyReason.Assigned) : "";
		object key = "SERIAL_TEXT_KEY_PLACEHOLDER";
		object result = PhpVariable.Copy(this.DecryptPayload(context, text, key), CopyReason.PassedByCopy);
		return result;
	}

	[SpecialName]
	private static object ReadActivationText(object instance, PhpStack stack)
	{
		stack.CalleeName = "ReadActivationText";
		AjaxZoomPlugin self = (AjaxZoomPlugin)instance;
		ScriptContext context = stack.Context;
		object text = stack.PeekValueOptional(1);
		stack.RemoveFrame();
		return self.ReadActivationText(context, text);
	}

	/// <summary>
	/// Same shape as ReadLicenceText, with a separate key.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	private object ReadActivationText(ScriptContext/*!*/ context, [Optional] object text)
	{
		text = text != Arg.Default ? PhpVariable.Copy(text, CopyReason.Assigned) : "";
		object key = "ACTIVATION_TEXT_KEY_PLACEHOLDER";
		object result = PhpVariable.Copy(this.DecryptPayload(context, text, key), CopyReason.PassedByCopy);
		return result;
	}

	[SpecialName]
	private static object ReadRegistrationText(object instance, PhpStack stack)
	{
		stack.CalleeName = "ReadRegistrationText";
		AjaxZoomPlugin self = (AjaxZoomPlugin)instance;
		ScriptContext context = stack.Context;
		object text = stack.PeekValueOptional(1);
		stack.RemoveFrame();
		return self.ReadRegistrationText(context, text);
	}

	/// <summary>
	/// Same shape as ReadLicenceText, with a separate key.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	private object ReadRegistrationText(ScriptContext/*!*/ context, [Optional] object text)
	{
		text = text != Arg.Default ? PhpVariable.Copy(text, CopyReason.Assigned) : "";
		object key = "REGISTRATION_TEXT_KEY_PLACEHOLDER";
		object result = PhpVariable.Copy(this.DecryptPayload(context, text, key), CopyReason.PassedByCopy);
		return result;
	}

	/// <summary>
	/// Both arguments are required here (PeekValue rather than PeekValueOptional).
	/// </summary>
	[SpecialName]
	private static object DecryptPayload(object instance, PhpStack stack)
	{
		stack.CalleeName = "DecryptPayload";
		AjaxZoomPlugin self = (AjaxZoomPlugin)instance;
		ScriptContext context = stack.Context;
		object text = stack.PeekValue(1);
		object key = stack.PeekValue(2);
		stack.RemoveFrame();
		return self.DecryptPayload(context, text, key);
	}

	/// <summary>
	/// Base64-decodes text, then XORs each byte with the key byte at the same position modulo the
	/// key length and appends the results.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	private object DecryptPayload(ScriptContext/*!*/ context, object text, object key)
	{
		text = PhpVariable.Copy(text, CopyReason.Assigned);
		key = PhpVariable.Copy(key, CopyReason.Assigned);
		// When decoding yields null, false is substituted and converts to an empty string, so the
		// loop is skipped and null is returned.
		text = PHP.Core.Convert.ObjectToString(PHP.Library.Web.DecodeBase64(PHP.Core.Convert.ObjectToString(text)) ?? (object)false);
		object index, result = null, character;
		// The key repeats: with a 4-character key, index 5 uses key[5 % 4] = key[1]. XOR of two
		// one-character strings gives a one-character string, which is appended to result.
		for (index = 0; PhpComparer.CompareOp(index, PHP.Library.PhpStrings.Length(text), false) < 0; index = Operators.Increment(index))
		{
			// Error reporting is switched off only around the XOR and the append and is restored
			// on every pass, so any notice they raise is not reported.
			context.DisableErrorReporting();
			character = Operators.BitOperation(Operators.GetItem(text, index, Operators.GetItemKinds.Get), Operators.GetItem(key, Operators.Remainder(index, PHP.Library.PhpStrings.Length(key)), Operators.GetItemKinds.Get), Operators.BitOp.Xor);
			result = Operators.Append(result, character);
			context.EnableErrorReporting();
		}
		context.DisableErrorReporting();
		object decoded = result;
		context.EnableErrorReporting();
		return decoded;
	}

	[SpecialName]
	private static object EncryptPayload(object instance, PhpStack stack)
	{
		stack.CalleeName = "EncryptPayload";
		AjaxZoomPlugin self = (AjaxZoomPlugin)instance;
		ScriptContext context = stack.Context;
		object text = stack.PeekValue(1);
		object key = stack.PeekValue(2);
		stack.RemoveFrame();
		return self.EncryptPayload(context, text, key);
	}

	/// <summary>
	/// Inverse of DecryptPayload: XOR first, then base64-encode. XOR with the same key is
	/// self-inverse, so DecryptPayload(EncryptPayload(t, k), k) returns t.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	private object EncryptPayload(ScriptContext/*!*/ context, object text, object key)
	{
		text = PhpVariable.Copy(text, CopyReason.Assigned);
		key = PhpVariable.Copy(key, CopyReason.Assigned);
		text = PHP.Core.Convert.ObjectToString(text);
		object index, result = null, character;
		for (index = 0; PhpComparer.CompareOp(index, PHP.Library.PhpStrings.Length(text), false) < 0; index = Operators.Increment(index))
		{
			context.DisableErrorReporting();
			character = Operators.BitOperation(Operators.GetItem(text, index, Operators.GetItemKinds.Get), Operators.GetItem(key, Operators.Remainder(index, PHP.Library.PhpStrings.Length(key)), Operators.GetItemKinds.Get), Operators.BitOp.Xor);
			result = Operators.Append(result, character);
			context.EnableErrorReporting();
		}
		context.DisableErrorReporting();
		object encoded = result;
		context.EnableErrorReporting();
		// Base64 is applied last so the XOR output, which may hold any byte value, travels as
		// plain text.
		object base64 = PHP.Library.Web.EncodeBase64(PHP.Core.Convert.ObjectToPhpBytes(encoded));
		return base64;
	}

	/// <summary>
	/// settings and folder are required, and the last three arguments may be omitted.
	/// </summary>
	[SpecialName]
	private static object RenderImageLimitMessage(object instance, PhpStack stack)
	{
		stack.CalleeName = "RenderImageLimitMessage";
		AjaxZoomPlugin self = (AjaxZoomPlugin)instance;
		ScriptContext context = stack.Context;
		object settings = stack.PeekValue(1);
		object folder = stack.PeekValue(2);
		object returnScript = stack.PeekValueOptional(3);
		object wrapInScriptTag = stack.PeekValueOptional(4);
		object extraMessage = stack.PeekValueOptional(5);
		stack.RemoveFrame();
		return self.RenderImageLimitMessage(context, settings, folder, returnScript, wrapInScriptTag, extraMessage);
	}

	/// <summary>
	/// Returns an alert script, true or false depending on whether the counted images exceed the
	/// dNum limit of the licence named by ConfigOption06.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	private object RenderImageLimitMessage(ScriptContext/*!*/ context, object settings, object folder, [Optional] object returnScript, [Optional] object wrapInScriptTag, [Optional] object extraMessage)
	{
		settings = PhpVariable.Copy(settings, CopyReason.Assigned);
		folder = PhpVariable.Copy(folder, CopyReason.Assigned);
		// Defaults: return a script, wrap it in a script tag, and add no extra message.
		returnScript = returnScript != Arg.Default ? PhpVariable.Copy(returnScript, CopyReason.Assigned) : true;
		wrapInScriptTag = wrapInScriptTag != Arg.Default ? PhpVariable.Copy(wrapInScriptTag, CopyReason.Assigned) : true;
		extraMessage = extraMessage != Arg.Default ? PhpVariable.Copy(extraMessage, CopyReason.Assigned) : false;
		object limits = PhpVariable.Copy(this.GetLicenseLimits(context, Operators.GetObjectFieldDirect(this, ConfigOption06, "ConfigOption06", TypeDesc, false)), CopyReason.PassedByCopy);
		object imageCount, title, message, script, result;
		// A non-integer dNum means no image limit applies, and the method returns false.
		if (PHP.Library.PhpVariables.IsInt(Operators.GetItemExact(limits, "dNum", Operators.GetItemKinds.Get, 1238136733)))
		{
			imageCount = PhpVariable.Copy(this.countAllDir(context, settings, folder), CopyReason.PassedByCopy);
			// Two is subtracted from the count before comparing. With dNum=5, a count of 8 gives 6
			// > 5 and trips the limit, while a count of 7 gives 5, which does not.
			if (PhpComparer.CompareOp(Operators.Subtract(imageCount, 2), Operators.GetItemExact(limits, "dNum", Operators.GetItemKinds.Get, 1238136733), false) > 0)
			{
				if (PHP.Core.Convert.ObjectToBoolean(returnScript))
				{
					title = "Error: licence restriction - max number of images";
					message = Operators.Concat(new object[]{"The number of images exceeds the limit of the <b>", PHP.Library.PhpStrings.UpperCaseFirst(PHP.Core.Convert.ObjectToString(Operators.GetObjectFieldDirect(this, ConfigOption06, "ConfigOption06", TypeDesc, false))), "</b> license. These are <b>", Operators.GetItemExact(limits, "dNum", Operators.GetItemKinds.Get, 1238136733), "</b> images. Please consider an upgrade."});
					// The extra message is added only when its string form is truthy in PHP, so
					// false, "" and "0" are all skipped.
					if (PHP.Core.Convert.ObjectToBoolean((object)PHP.Library.PhpVariables.StrVal(extraMessage)))
					{
						// Wrapped in a red bold span and placed after two line breaks below the
						// main message.
						extraMessage = Operators.Concat(new object[]{"<span style=\"color: red;font-weight: bold;\">", extraMessage, "</span>"});
						string extraLine = string.Concat("<br><br>", PHP.Library.PhpVariables.StrVal(extraMessage));
						message = Operators.Append(message, extraLine);
					}
					// The alert opens one second later; message and title are embedded inside
					// single-quoted JavaScript string literals.
					script = Operators.Concat(new object[]{"setTimeout(function(){jQuery.fn.axZm.zoomAlert('", message, "','", title, "',false);},1000);"});
					// zoomID is read from the query string and cast to an integer. This part
					// re-runs the dimension setup, flags pyrError for that zoom instance, and sets
					// a global error flag.
					object initScript = Operators.Concat(new object[]{"jQuery.fn.axZm.zoomInitDim(", PHP.Core.Convert.ObjectToInteger(Operators.GetItemExact(context.AutoGlobals.Get.value, "zoomID", Operators.GetItemKinds.Get, 1560854818)), ");jQuery.axZm.saveDim[", PHP.Core.Convert.ObjectToInteger(Operators.GetItemExact(context.AutoGlobals.Get.value, "zoomID", Operators.GetItemKinds.Get, 1560854818)), "]['pyrError']=true;window.axZmErrLim=1;"});
					script = Operators.Append(script, initScript);
					// With wrapping off, the caller gets bare JavaScript to place in its own
					// script block.
					if (PHP.Core.Convert.ObjectToBoolean(wrapInScriptTag))
						script = Operators.Concat(new object[]{"<script type=\"text/javascript\">", script, "</script>"});
					limits = null;
					result = script;
				}
				else
				{
					limits = null;
					// Without a script requested, true only signals that the limit was exceeded.
					result = true;
				}
			}
			else
			{
				limits = null;
				// Within the limit, the result is false, the same as when no limit applies.
				result = false;
			}
		}
		else
		{
			limits = null;
			result = false;
		}
		return result;
	}

	[SpecialName]
	private static object ReadValidationText(object instance, PhpStack stack)
	{
		stack.CalleeName = "ReadValidationText";
		AjaxZoomPlugin self = (AjaxZoomPlugin)instance;
		ScriptContext context = stack.Context;
		object text = stack.PeekValueOptional(1);
		stack.RemoveFrame();
		return self.ReadValidationText(context, text);
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	private object ReadValidationText(ScriptContext/*!*/ context, [Optional] object text)
	{
		text = text != Arg.Default ? PhpVariable.Copy(text, CopyReason.Assigned) : "";
		object key = "VALIDATION_TEXT_KEY_PLACEHOLDER";
		object result = PhpVariable.Copy(this.DecryptPayload(context, text, key), CopyReason.PassedByCopy);
		return result;
	}
}

#endregion
