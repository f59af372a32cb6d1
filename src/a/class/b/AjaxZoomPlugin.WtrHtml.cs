/*
 * Builds the licence notice and touch-token script for a zoom viewer plugin, as a PHP-style class
 * method with a stack-based entry stub. wtrHtml reads licenceType and licenceKey from
 * options["config"]. For a licence other than demo, evaluation or developer, it returns an empty
 * string, or with returnScript only a script that sets window.axZmTouch. For those three licences
 * it builds an absolutely positioned notice div from a CSS property array, optionally followed by
 * a centred demo overlay, and returns that markup or a script carrying both it and a hash.
 * zoomReturnCrop here is only the stack entry stub that forwards to its instance overload.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using PHP.Core;
using PHP.Library;
#pragma warning disable 1591
#pragma warning restore 1591

namespace  a.@class.b {
#region AjaxZoomPlugin
	

/// <summary>
///Class declaration.
/// </summary>
public sealed partial class AjaxZoomPlugin : PhpObject	{

	#region Methods	
		#region wtrHtml

	/// <summary>
	/// Stack entry point: peeks argument 1 as options and optional argument 2 as returnScript,
	/// drops the frame, then calls the instance overload below.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]public static object wtrHtml(object instance, PhpStack stack) {
		stack.CalleeName = "wtrHtml";AjaxZoomPlugin plugin = (AjaxZoomPlugin)instance;
		ScriptContext context = stack.Context;object options = stack.PeekValue(1);
		object returnScript = stack.PeekValueOptional(2);
		// Both arguments are already held in locals, so the frame can be removed before the call.
		stack.RemoveFrame();
		return plugin.wtrHtml(context, options, returnScript);
		}
	/// <summary>
	/// Declaration of a.@class.b.AjaxZoomPlugin.wtrHtml
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
		public object/*!*/ wtrHtml(ScriptContext/*!*/ context,  object options,
			[Optional]object returnScript)
		{
// Copying with PassedByCopy gives PHP by-value semantics, so the caller's options array is
// insulated from this method.
options = PhpVariable.Copy(options, CopyReason.PassedByCopy);
// Arg.Default marks an omitted optional argument, and in that case returnScript is treated as
// false.
if(returnScript!=(object)Arg.Default)
returnScript = PhpVariable.Copy(returnScript, CopyReason.PassedByCopy);
			else returnScript=false;
// Both licence fields are converted to strings and lowercased, so comparisons such as "Demo"
// against "demo" still match.
object licenceType = PhpStrings.ToLower(PHP.Core.Convert.ObjectToString(Operators.GetItemExact(Operators.GetItemExact(options, "config",Operators.GetItemKinds.Get,-739161696), "licenceType",Operators.GetItemKinds.Get,-894529934)));

object licenceKey = PhpStrings.ToLower(PHP.Core.Convert.ObjectToString(Operators.GetItemExact(Operators.GetItemExact(options, "config",Operators.GetItemKinds.Get,-739161696), "licenceKey",Operators.GetItemKinds.Get,621312468)));

object t = null,inithtml = null,k=null,key=null,x=null,con=null,css=null,style=null,xStyle=null,v=null,value=null,html=null,item=null;
string piece;
IPhpEnumerable enumerable;
IDictionaryEnumerator enumerator;
// Fast path for any licence outside the three notice cases: no markup is produced at all.
if((!(PhpComparer.CompareEq(licenceKey,"demo")||PhpComparer.CompareEq(licenceType,"evaluation")||PhpComparer.CompareEq(licenceType,"developer"))))
{
if(PHP.Core.Convert.ObjectToBoolean(returnScript))
{
// t comes from the query-string value "t" when it is set and non-null, otherwise 2.
t = PhpVariable.Copy(Operators.GetItemExact(context.AutoGlobals.Get.value, "t",Operators.GetItemKinds.Isset,-842352692)== null ? (object)2 : Operators.GetItemExact(context.AutoGlobals.Get.value, "t",Operators.GetItemKinds.Get,-842352692), CopyReason.Assigned);
// The digest input is "#", then t, then a fixed string. For example, with no "t" in the query the
// input starts with "#2".
inithtml = PhpHash.MD5(PHP.Core.Convert.ObjectToPhpBytes(Operators.Concat(new object[]{"#",t,"TOKEN_SALT_PLACEHOLDER"})));
con = Operators.Concat(new object[]{"window.axZmTouch='",inithtml,"';"});

return con;
}
else
return "";
}else{
// css is only written into the div's data-msg attribute. The developer branch replaces it.
css = "Please do not remove this AJAX-ZOOM text. This text is instantly removed when you purchase a commercial license. Spend your time developing! Thank you and happy coding.";
key = new PhpArray();
// "[styleA]" is a placeholder that is replaced at 205 with the inline style built from v.
style = "<a style=\"[styleA]\" rel=\"nofollow\" href=\"https://www.imageviewer.example\" title=\"360 degree product viewer and zoom player. With the purchase of a commercial license this message is instantly removed.\">www.imageviewer.example</a>";
// Demo is tested on licenceKey and wins over licenceType, so a demo key with an evaluation type
// still gets the demo text and a height of 54px.
if(PhpComparer.CompareEq(licenceKey,"demo"))
{
x = Operators.Concat("AJAX-ZOOM 5 :: Demo / Light version<br>Free for non-commercial use only!<br>",style);
// width and height are inserted first, so they lead the emitted style string. Later writes to
// these keys keep their position in the array.
Operators.SetItemExact("33%","width",ref key,1910834845);
Operators.SetItemExact("54px","height",ref key,452723731);
 
}else{
if(PhpComparer.CompareEq(licenceType,"evaluation"))
{
x = Operators.Concat("AJAX-ZOOM 5 :: Evaluation version<br>For evaluation use only!<br>",style);
Operators.SetItemExact("33%","width",ref key,1910834845);
Operators.SetItemExact("33px","height",ref key,452723731);
}else{
if(PhpComparer.CompareEq(licenceType,"developer"))
{
// The developer text has no link and so no [styleA] placeholder, which makes the replacement at
// 205 leave it unchanged.
x = "AJAX-ZOOM 5 :: Developer version<br>For development purposes only!";
css = "This or any other message is not present on your production domain.";
Operators.SetItemExact("33%","width",ref key,1910834845);
Operators.SetItemExact("54px","height",ref key,452723731);
}}}
// Shared defaults for the outer notice div. Every property later gets the !important suffix.
Operators.SetItemExact("absolute","position",ref key,-40515982);
Operators.SetItemExact("auto","align-self",ref key,-1084982874);
Operators.SetItemExact("block","display",ref key,548037524);
Operators.SetItemExact("visible","visibility",ref key,-524271292);
Operators.SetItemExact("visible","overflow",ref key,251635819);
Operators.SetItemExact("difference","mix-blend-mode",ref key,414166321);
Operators.SetItemExact("none","perspective",ref key,451657794);
Operators.SetItemExact("unset","transform-style",ref key,-1611186314);
Operators.SetItemExact("unset","backface-visibility",ref key,-2003768905);
Operators.SetItemExact("0","border-radius",ref key,-469094685);
Operators.SetItemExact("1","opacity",ref key,1111592400);
// 2147483647 is the largest signed 32-bit integer, the highest z-index value.
Operators.SetItemExact("2147483647","z-index",ref key,2032038787);
Operators.SetItemExact("auto","clip",ref key,-395490806);
Operators.SetItemExact("none","resize",ref key,-358332235);
Operators.SetItemExact("translate(0)","-ms-transform",ref key,-1227549208);
Operators.SetItemExact("translate(0)","-webkit-transform",ref key,-2059716858);
Operators.SetItemExact("translate(0)","transform",ref key,1705654852);
Operators.SetItemExact("none","transition",ref key,2081701103);
Operators.SetItemExact("none","-ms-filter",ref key,1343298580);
Operators.SetItemExact("none","filter",ref key,1557880777);
Operators.SetItemExact("rgba(255,255,255,0)","background-color",ref key,1330292365);
Operators.SetItemExact("none","border-image",ref key,-823124694);
Operators.SetItemExact("275px","min-width",ref key,79075027);
// The min and max sizes reuse the per-licence width and height. For demo this gives min-height
// 54px, max-width 33% and max-height 54px, while min-width stays a fixed 275px.
Operators.SetItemExact(PhpVariable.Copy(Operators.GetItemExact(key,"height",Operators.GetItemKinds.Get,452723731), CopyReason.Assigned),"min-height",ref key,91282411);
Operators.SetItemExact(PhpVariable.Copy(Operators.GetItemExact(key,"width",Operators.GetItemKinds.Get,1910834845), CopyReason.Assigned),"max-width",ref key,-132333439);
Operators.SetItemExact(PhpVariable.Copy(Operators.GetItemExact(key,"height",Operators.GetItemKinds.Get,452723731), CopyReason.Assigned),"max-height",ref key,-789595159);
Operators.SetItemExact("left","text-align",ref key,-1303564653);
Operators.SetItemExact("0","top",ref key,228012198);
Operators.SetItemExact("auto","rx",ref key,-838682674);
Operators.SetItemExact("auto","ry",ref key,-838748210);
Operators.SetItemExact("none","d",ref key,-842352708);
Operators.SetItemExact("none","float",ref key,807124363);
Operators.SetItemExact("1","flood-opacity",ref key,-1369551704);
Operators.SetItemExact("auto","isolation",ref key,823190736);
Operators.SetItemExact("none","pointer-events",ref key,1541136957);
Operators.SetItemExact("0","text-indent",ref key,-1329010427);
Operators.SetItemExact("none","text-transform",ref key,-1581938989);
Operators.SetItemExact("none","text-shadow",ref key,1838213473);
Operators.SetItemExact("normal","word-spacing",ref key,606406905);
Operators.SetItemExact("normal","letter-spacing",ref key,-494815813);
Operators.SetItemExact("ltr","direction",ref key,-2009430925);
Operators.SetItemExact("normal","white-space",ref key,638418161);
Operators.SetItemExact("none","text-decoration",ref key,1808174491);
Operators.SetItemExact("auto","text-justify",ref key,998217773);
Operators.SetItemExact("baseline","vertical-align",ref key,1060140510);
Operators.SetItemExact("7px","padding-top",ref key,1345462124);
Operators.SetItemExact("7px","padding-right",ref key,437590356);
Operators.SetItemExact("7px","padding-bottom",ref key,903115726);
Operators.SetItemExact("7px","padding-left",ref key,65830910);
Operators.SetItemExact("0","margin-top",ref key,1385343639);
Operators.SetItemExact("0","margin-right",ref key,-1495854202);
Operators.SetItemExact("0","margin-bottom",ref key,352308978);
Operators.SetItemExact("0","margin-left",ref key,-1581830250);
Operators.SetItemExact("11px","font-size",ref key,175344);
Operators.SetItemExact("normal","font-variant",ref key,246995544);
Operators.SetItemExact("none","font-size-adjust",ref key,-605187232);
Operators.SetItemExact("none","font-synthesis",ref key,157713575);
Operators.SetItemExact("bold","font-weight",ref key,1762938892);
Operators.SetItemExact("Arial,Tahoma","font-family",ref key,1773089495);
Operators.SetItemExact("normal","font-style",ref key,-1618432094);
Operators.SetItemExact("normal","font-stretch",ref key,1152216900);
Operators.SetItemExact("rgb(195,0,0)","color",ref key,1586258015);
Operators.SetItemExact("12px","line-height",ref key,-710046371);
Operators.SetItemExact("border-box","box-sizing",ref key,564887302);
Operators.SetItemExact("auto","bottom",ref key,1182448499);
Operators.SetItemExact("0","border-top-width",ref key,-756019430);
Operators.SetItemExact("0","border-right-width",ref key,187279548);
Operators.SetItemExact("0","border-bottom-width",ref key,-800203590);
Operators.SetItemExact("0","border-left-width",ref key,-602675004);
Operators.SetItemExact("none","user-select",ref key,-1444034671);
Operators.SetItemExact("none","box-shadow",ref key,1378236414);
Operators.SetItemExact("1","zoom",ref key,-1539963451);
// Per-licence overrides. All three set a transparent background, and developer also switches to
// smaller grey text.
if(PhpComparer.CompareEq(licenceKey,"demo"))
{
Operators.SetItemExact("rgba(255,255,255,0)","background-color",ref key,1330292365);
}else{
if(PhpComparer.CompareEq(licenceType,"evaluation"))
{
Operators.SetItemExact("rgba(255,255,255,0)","background-color",ref key,1330292365);
}else{
if(PhpComparer.CompareEq(licenceType,"developer"))
{
Operators.SetItemExact("rgba(255,255,255,0)","background-color",ref key,1330292365);
Operators.SetItemExact("rgba(64,64,64,0.7)","color",ref key,1586258015);
Operators.SetItemExact("9px","font-size",ref key,175344);
Operators.SetItemExact("11px","line-height",ref key,-710046371);
}}}
// v starts as a copy taken after the developer overrides, so the link inherits their colour and
// font size. The changes below then turn it into a static inline element without touching key.
v = PhpVariable.Copy(key, CopyReason.Assigned);
Operators.SetItemExact("static","position",ref v,-40515982);
Operators.SetItemExact("inline","display",ref v,548037524);
Operators.SetItemExact("transparent","background-color",ref v,1330292365);
Operators.SetItemExact("auto","pointer-events",ref v,1541136957);
Operators.SetItemExact("auto","width",ref v,1910834845);
Operators.SetItemExact("auto","height",ref v,452723731);
Operators.SetItemExact("auto","top",ref v,228012198);
// right and left do not exist in key at this point, so they are appended at the end of v's style.
Operators.SetItemExact("auto","right",ref v,742876383);
Operators.SetItemExact("auto","bottom",ref v,1182448499);
Operators.SetItemExact("auto","left",ref v,-45009424);
Operators.SetItemExact("1px","padding-top",ref v,1345462124);
Operators.SetItemExact("2px","padding-right",ref v,437590356);
Operators.SetItemExact("2px","padding-bottom",ref v,903115726);
Operators.SetItemExact("0","padding-left",ref v,65830910);
Operators.SetItemExact("17px","line-height",ref v,-710046371);
// Sets text-align right only when mapPos is "topright" and neither dragMap nor mapParent is
// truthy. It runs after v was copied, so the link is unaffected.
if(!(!PhpComparer.CompareEq(PhpStrings.ToLower(PHP.Core.Convert.ObjectToString(Operators.GetItemExact(Operators.GetItemExact(options, "config",Operators.GetItemKinds.Get,-739161696), "mapPos",Operators.GetItemKinds.Get,1447881282))),"topright")||PHP.Core.Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(options, "config",Operators.GetItemKinds.Get,-739161696), "dragMap",Operators.GetItemKinds.Get,-271819504))||PHP.Core.Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(options, "config",Operators.GetItemKinds.Get,-739161696), "mapParent",Operators.GetItemKinds.Get,1837527778))))
Operators.SetItemExact("right","text-align",ref key,-1303564653);
xStyle = "";
// Serialises v in insertion order. A non-enumerable value would raise PHP's invalid-foreach
// warning instead.
enumerable = v as IPhpEnumerable;
if(enumerable == null)
PhpException.InvalidForeachArgument();
else
{
enumerator = enumerable.GetForeachEnumerator(true, false, TypeDesc);
while(enumerator.MoveNext())
{
value = enumerator.Value;
k = enumerator.Key;
// Each entry becomes "name:value!important;", for example "position:static!important;".
item = Operators.Concat(new object[]{k,":",value,"!important;"});
xStyle = Operators.Append(xStyle,item);
}
}
// Injects the link style into the notice text. The replacement is a no-op for the developer text,
// which has no placeholder.
x = PhpStrings.Replace("[styleA]",xStyle,x);
// This repeats the test from 188 without the negation. Outside the "topright" case the notice is
// pinned right (right 0, left auto). Otherwise it is pinned left with right-aligned text.
if(!PhpComparer.CompareEq(PhpStrings.ToLower(PHP.Core.Convert.ObjectToString(Operators.GetItemExact(Operators.GetItemExact(options, "config",Operators.GetItemKinds.Get,-739161696), "mapPos",Operators.GetItemKinds.Get,1447881282))),"topright")||PHP.Core.Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(options, "config",Operators.GetItemKinds.Get,-739161696), "dragMap",Operators.GetItemKinds.Get,-271819504))||PHP.Core.Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(options, "config",Operators.GetItemKinds.Get,-739161696), "mapParent",Operators.GetItemKinds.Get,1837527778)))
{
// The integer 0 concatenates to "right:0!important;". right and left are new keys here and are
// appended after the earlier properties.
Operators.SetItemExact(0,"right",ref key,742876383);
Operators.SetItemExact("auto","left",ref key,-45009424);
}
else{
Operators.SetItemExact("auto","right",ref key,742876383);
Operators.SetItemExact(0,"left",ref key,-45009424);
Operators.SetItemExact("right","text-align",ref key,-1303564653);
}
// This applies to the developer type whichever branch produced the text, including a demo key
// paired with a developer type.
if(PhpComparer.CompareEq(PhpStrings.ToLower(PHP.Core.Convert.ObjectToString(licenceType)),"developer"))
Operators.SetItemExact("none","pointer-events",ref key,1541136957);
// The outer div carries the data-msg text and the id axZm_demo, and its style attribute is left
// open for the loop below.
html = Operators.Concat(new object[]{"<div data-msg=\"",css,"\" id=\"axZm_demo\" style=\""});
enumerable = key as IPhpEnumerable;
if(enumerable == null)
PhpException.InvalidForeachArgument();
else
{
enumerator = enumerable.GetForeachEnumerator(true, false, TypeDesc);
while(enumerator.MoveNext())
{
value = enumerator.Value;
k = enumerator.Key;
item = Operators.Concat(new object[]{k,":",value,"!important;"});
html = Operators.Append(html,item);
}
}
piece = "\">";
html = Operators.Append(html,piece);
// Removes \r and \n from the text so the markup stays on one line, which the single-quoted
// JavaScript string at 298 relies on.
item = PhpStrings.Replace(new PhpArray(2, 0){"\r","\n"},"",x);
html = Operators.Append(html,item);
piece = "</div>";
html = Operators.Append(html,piece);
// Demo only: a second div is appended after the first one closes. Its style starts from key, so it
// inherits every earlier property unless overridden here.
if(PhpComparer.CompareEq(licenceKey,"demo"))
{
// This z-index sits below the first div's 2147483647.
Operators.SetItemExact("99999998","z-index",ref key,2032038787);
Operators.SetItemExact("visible","overflow",ref key,251635819);
Operators.SetItemExact("auto","right",ref key,742876383);
// left and top at 50% combined with translate(-50%,-50%) centre the 300px-wide overlay on its
// containing block.
Operators.SetItemExact("50%","left",ref key,-45009424);
Operators.SetItemExact("auto","bottom",ref key,1182448499);
Operators.SetItemExact("50%","top",ref key,228012198);
Operators.SetItemExact("0","margin-left",ref key,-1581830250);
Operators.SetItemExact("0","margin-right",ref key,-1495854202);
Operators.SetItemExact("0","margin-top",ref key,1385343639);
Operators.SetItemExact("0","margin-bottom",ref key,352308978);
Operators.SetItemExact("#ffffff","color",ref key,1586258015);
Operators.SetItemExact("normal","font-weight",ref key,1762938892);
Operators.SetItemExact("0.2","opacity",ref key,1111592400);
Operators.SetItemExact("18px","font-size",ref key,175344);
Operators.SetItemExact("translate(-50%,-50%)","transform",ref key,1705654852);
Operators.SetItemExact("300px","width",ref key,1910834845);
Operators.SetItemExact("auto","height",ref key,452723731);
Operators.SetItemExact("7px","padding-top",ref key,1345462124);
Operators.SetItemExact("5px","padding-right",ref key,437590356);
Operators.SetItemExact("7px","padding-bottom",ref key,903115726);
Operators.SetItemExact("5px","padding-left",ref key,65830910);
Operators.SetItemExact("rgba(0,0,0,0.3)","background-color",ref key,1330292365);
// This overwrites the value set on the line before, so the overlay background ends up transparent.
Operators.SetItemExact("transparent","background-color",ref key,1330292365);
Operators.SetItemExact("300px","min-width",ref key,79075027);
Operators.SetItemExact("none","min-height",ref key,91282411);
Operators.SetItemExact("none","max-width",ref key,-132333439);
Operators.SetItemExact("none","max-height",ref key,-789595159);
Operators.SetItemExact("center","text-align",ref key,-1303564653);
Operators.SetItemExact("1px 1px rgba(0,0,0,0.3)","text-shadow",ref key,1838213473);
// This also overwrites the previous value, so the emitted text-shadow is the eight-offset outline.
Operators.SetItemExact("1px 0 0 rgba(0,0,0,0.3),-1px 0 0 rgba(0,0,0,0.3),0 1px 0 rgba(0,0,0,0.3),0 -1px 0 rgba(0,0,0,0.3),1px 1px 1px rgba(0,0,0,0.3),-1px -1px 1px rgba(0,0,0,0.3),1px -1px 1px rgba(0,0,0,0.3),-1px 1px 1px rgba(0,0,0,0.3)","text-shadow",ref key,1838213473);
piece = "<div id=\"axZm_demodemo\" style=\"";
html = Operators.Append(html,piece);
enumerable = key as IPhpEnumerable;
if(enumerable == null)
PhpException.InvalidForeachArgument();
else
{
enumerator = enumerable.GetForeachEnumerator(true, false, TypeDesc);
while(enumerator.MoveNext())
{
value = enumerator.Value;
k = enumerator.Key;
item = Operators.Concat(new object[]{k,":",value,"!important;"});
html = Operators.Append(html,item);
}
}
piece = "\">";
html = Operators.Append(html,piece);
piece = "AJAX-ZOOM :: DEMO VERSION";
html = Operators.Append(html,piece);
piece = "</div>";
html = Operators.Append(html,piece);
}
// Script mode wraps the markup. Otherwise the raw markup is returned directly.
if(PHP.Core.Convert.ObjectToBoolean(returnScript))
{
// Uses the same rule for t as at 53: the query value "t", or 2 when that value is missing or null.
t = PhpVariable.Copy(Operators.GetItemExact(context.AutoGlobals.Get.value, "t",Operators.GetItemKinds.Isset,-842352692)== null ? (object)2 : Operators.GetItemExact(context.AutoGlobals.Get.value, "t",Operators.GetItemKinds.Get,-842352692), CopyReason.Assigned);
// Double md5 of "#", then t minus 1, then the finished markup. With no "t" in the query, t is 2
// and the input starts with "#1", so any change to the markup changes the hash.
inithtml = PhpHash.MD5(PHP.Core.Convert.ObjectToPhpBytes(PhpHash.MD5(PHP.Core.Convert.ObjectToPhpBytes(Operators.Concat(new object[]{"#",Operators.Subtract(t,1),html})))));
// Emits two assignments: window.azWtr holds the markup and window.axZmTouch holds the hash.
html = Operators.Concat(new object[]{"window.azWtr='",html,"';window.axZmTouch='",inithtml,"';"});
return html;
}
else
return html;
}
		}

		#endregion
		#region zoomReturnCrop

	/// <summary>
	/// Stack entry stub: peeks argument 1 as zoom, then forwards it to the instance overload.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]public static object zoomReturnCrop(object instance, PhpStack stack) {
		stack.CalleeName = "zoomReturnCrop";AjaxZoomPlugin plugin = (AjaxZoomPlugin)instance;
		ScriptContext context = stack.Context;object zoom = stack.PeekValue(1);
// Making the frame args-aware keeps the passed arguments available to the callee while it runs.
int remaining_args = stack.MakeArgsAware(1);
		object result=plugin.zoomReturnCrop(context,zoom);
		// Removes the args-aware frame only after the call has returned its result.
		stack.RemoveArgsAwareFrame(remaining_args);
		return result;
		}

		#endregion

	#endregion
}
}
#endregion


#pragma warning restore 1591
