/*
 * Handles one crop request for a zoomable image and returns script text for the client viewer. It
 * reads the zoom settings array and the request values in context.AutoGlobals.Get. From these it
 * checks which source image and thumbnail are in use, clamps the requested selection to the source
 * size, and produces the cropped region in a temporary file. It may instead reuse a cached crop, a
 * stitched tile result or a pyramid image. The method returns an alert script built from an error
 * list, false when the licence check rejects the request, or a callback script that points the
 * viewer at the result. The session entries imageZoom (selection, crop size, per-image cache of
 * rendered files) and imageTraffic (running byte total) are read and written, so each call shapes
 * the next one. Rendering runs either as an external convert command line or through GD calls,
 * chosen by config im.
 */
using System.Collections;
using System.Collections.Generic;
using PHP.Core;
using PHP.Core.Reflection;
using PHP.Library;

namespace a.@class.b {
	public sealed partial class AjaxZoomPlugin : PhpObject {
		#region Routines

		/// <summary>
		/// Takes the script context and the zoom settings array and returns null, false or script
		/// text (see the final return). EditorBrowsable(Never) hides the method from editor
		/// completion lists. Every PHP-level variable of the routine lives in the locals dictionary
		/// under a fixed string key, which is why each read and write below goes through
		/// Operators.GetVariable or SetVariable with that key instead of a C# local.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)][global::PHP.Core.NeedsArglessAttribute()]
		public object zoomReturnCrop(ScriptContext/*!*/ context, object zoom)
		{
			// Scratch slots reused throughout the method. target is the array about to be written
			// into. temp and value carry intermediate values between a read and the matching
			// write-back. reference is used for in-place type changes. found holds in_array
			// results. None of them carries meaning from one step to the next.
			PhpArray target;
			object temp;
			object value;
			PhpReference reference;
			bool found;
			// Stays null when the four snapshot values tested further down are not all truthy,
			// because only the branches inside that test assign result. Every other path sets it
			// to false, to an error script or to a packed callback script.
			object result = null;
			// Holds every PHP variable of this routine by key; 81 is only an initial capacity.
			// Keys that are unset further down are removed from it, so a later read of such a key
			// sees an undefined variable.
			Dictionary<string, object> locals = new Dictionary<string, object>(81);
			// The copied argument is stored under its key, and every config read and write in the
			// method goes through that local. Changes such as config pic, picDir, qual or
			// smallImgSize therefore affect only this local. The caller sees them only indirectly,
			// through the returned script.
			zoom = PhpVariable.Copy(zoom, CopyReason.Assigned);
			locals["dec04df646cc7e39f2acb1f0f244c7b72d1"] = zoom;
			// Sets the runtime error-reporting level from the errorReportingLevel field before any
			// other work, so notices and warnings raised by the PHP library calls below follow
			// that level.
			PhpIni.ErrorReporting(Convert.ObjectToInteger(Operators.GetObjectFieldDirect(this, errorReportingLevel, "def7118e0d4a034bd39c149dc954b60439f", TypeDesc, false)));
			// The zoom session is initialised only when config pyrLoadTiles is falsy. In
			// tile-loading mode this call is skipped, and later steps also skip rendering and the
			// tempDir check.
			if (!Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "pyrLoadTiles", Operators.GetItemKinds.Get, -65281423))) {
				this.InitZoomSession(context, Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"));
			}

			// Flag that decides which client script shape is built: full reset or stats script
			// when true, short callback or resetTiles when false. It defaults to true and is read
			// again in the whole-source-crop branch and in the final callback assembly.
			Operators.SetVariable(context, locals, "def0184452ddfe8ed696315416009e70618", true);
			Operators.SetVariable(context, locals, "def411d71c09ea30a878c7aac738bf48deb", "AJAX-ZOOM :: DEMO VERSION");
			// The flag is cleared only when all three hold: pyrLoadTiles is on, aZjsVer is in the
			// query, and version_compare(aZjsVer, "5.1.0") is not -1. For example, aZjsVer "5.2.0"
			// compares as 1 and clears it, "5.1.0" compares as 0 and clears it, and "4.9" compares
			// as -1 and leaves it true.
			if (Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "pyrLoadTiles", Operators.GetItemKinds.Get, -65281423)) && Operators.GetItemExact(context.AutoGlobals.Get.value, "aZjsVer", Operators.GetItemKinds.Isset, -2141553953) != null && !PhpComparer.CompareEq(PHP.Library.Misc.VersionCompare(Convert.ObjectToString(Operators.GetItemExact(context.AutoGlobals.Get.value, "aZjsVer", Operators.GetItemKinds.Get, -2141553953)), "5.1.0"), -1)) {
				Operators.SetVariable(context, locals, "def0184452ddfe8ed696315416009e70618", false);
			}

			// Script-wrapping flag. It is handed to BuildLicenceScript, CheckLicense,
			// CheckSizeLimit and to the tile parameters as returnScript. On the error path a
			// truthy value wraps the output in script tags instead of passing it to a
			// JavaScriptPacker.
			Operators.SetVariable(context, locals, "de37ad36c2d57c1a43a48f9872f144d5c01", false);
			// Start of the script accumulator. The licence, stitching and crop steps append their
			// parts after this reset of window.axZm_clbZoom. The crop paths append a new
			// definition of that callback, so in the emitted text the reset always comes before
			// it.
			Operators.SetVariable(context, locals, "defdfcc8543a0c1211e665c53c48dff44e9", "window.axZm_clbZoom=null;");
			// Error list. Each failed validation pushes one message. The list is tested for
			// emptiness before config is rewritten, again before sizes are filled in, and finally
			// to choose between the alert script and the crop work.
			Operators.SetVariable(context, locals, "defcb5e100e5a9a3e7f6d1fd97512215282", new PhpArray(0, 0));
			// Output extension, taken from pngMod on config orgImgName as it arrived, before the
			// validation branch below can replace orgImgName. It becomes the temp file extension
			// and decides qualPng versus qual and the png transparency rule.
			Operators.SetVariable(context, locals, "defe3e891a648dafa91f652674a94d7e8d0", PHP.Core.PhpVariable.Copy(this.pngMod(context, Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "orgImgName", Operators.GetItemKinds.Get, 1527862276), Arg.Default), PHP.Core.CopyReason.PassedByCopy));
			// The validating branch runs only when both zoomPath and zoomImage are in the query
			// and config cropNoObj is truthy. Otherwise the else branch at the end only rebuilds
			// smallImgSize from the thumbnail file and keeps config orgImgName and orgImgSize as
			// given.
			if (Operators.GetItemExact(context.AutoGlobals.Get.value, "zoomPath", Operators.GetItemKinds.Isset, -1387342635) != null && Operators.GetItemExact(context.AutoGlobals.Get.value, "zoomImage", Operators.GetItemKinds.Isset, -1985647651) != null && Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "cropNoObj", Operators.GetItemKinds.Get, 1366154621))) {
				// Raw query values for the directory and the file name. They are validated below
				// and, only if every check passes, written into config.
				Operators.SetVariable(context, locals, "def1f5adca8bd556d468f03be3b4b3c170d", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(context.AutoGlobals.Get.value, "zoomPath", Operators.GetItemKinds.Get, -1387342635), PHP.Core.CopyReason.Unknown));
				Operators.SetVariable(context, locals, "defa425da0874c0d2ae9ab05c45fbcc27cd", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(context.AutoGlobals.Get.value, "zoomImage", Operators.GetItemKinds.Get, -1985647651), PHP.Core.CopyReason.Unknown));
				// A name whose extension fails IsImageExtension adds invalidSourceTypeMessage
				// followed by the name and a space. The remaining checks still run, so one request
				// can collect several messages.
				if (!Convert.ObjectToBoolean(PHP.Core.PhpVariable.Copy(this.IsImageExtension(context, Operators.GetVariable(context, locals, "defa425da0874c0d2ae9ab05c45fbcc27cd")), PHP.Core.CopyReason.PassedByCopy))) {
					temp = Operators.GetVariable(context, locals, "defcb5e100e5a9a3e7f6d1fd97512215282");
					// Mirrors PHP array_push: when the error list is neither null nor an array, an
					// InvalidImplicitCast warning is raised and nothing is added. The same guard
					// precedes every push in the method.
					if (temp != null && !(temp is PhpArray)) {
						PhpException.InvalidImplicitCast(temp, "array", "array_push");
					}
					else {
						PhpArrays.Push((PhpArray)temp, new object[] { PHP.Core.PhpVariable.Copy(Operators.Concat(new object[] { Operators.GetObjectFieldDirect(this, invalidSourceTypeMessage, "defb5db5e75dec0a70c117caf45469263f1", TypeDesc, false), Operators.GetVariable(context, locals, "defa425da0874c0d2ae9ab05c45fbcc27cd"), " " }), PHP.Core.CopyReason.Assigned) });
					}
				}

				// Lowercase extension of the requested name. Here it serves only the GD support
				// check. It is recomputed from the snapshot name further down, and that later
				// value is the one used for alpha, psd and GD loading decisions.
				Operators.SetVariable(context, locals, "def32b4ce08167921f74401a56b34c2e022", PHP.Core.PhpVariable.Copy(this.GetLowerExtension(context, Operators.GetVariable(context, locals, "defa425da0874c0d2ae9ab05c45fbcc27cd")), PHP.Core.CopyReason.PassedByCopy));
				// The gdImageTypes check applies only when config im is falsy, which is the GD
				// rendering route. For example, with im off, an extension not found in
				// gdImageTypes adds the extension followed by gdUnsupportedMessage.
				if (!Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "im", Operators.GetItemKinds.Get, -840058937))) {
					value = Operators.GetVariable(context, locals, "def32b4ce08167921f74401a56b34c2e022");
					temp = Operators.GetObjectFieldDirect(this, gdImageTypes, "defdf2ead32f5a5b33016367569a50ceae6", TypeDesc, false);
					if (temp != null && !(temp is PhpArray)) {
						PhpException.InvalidImplicitCast(temp, "array", "in_array");
						found = false;
					}
					else {
						found = PhpArrays.InArray(value, (PhpArray)temp);
					}
					if (!found) {
						temp = Operators.GetVariable(context, locals, "defcb5e100e5a9a3e7f6d1fd97512215282");
						if (temp != null && !(temp is PhpArray)) {
							PhpException.InvalidImplicitCast(temp, "array", "array_push");
						}
						else {
							PhpArrays.Push((PhpArray)temp, new object[] { PHP.Core.PhpVariable.Copy(Operators.Concat(Operators.GetVariable(context, locals, "def32b4ce08167921f74401a56b34c2e022"), Operators.GetObjectFieldDirect(this, gdUnsupportedMessage, "defeb1f6aa6d5093508f60bc1ed6feb755d", TypeDesc, false)), PHP.Core.CopyReason.Assigned) });
						}
					}
				}

				// IsValidFileName and then IsValidPath each add their own message with the
				// offending value and a trailing space. Both run even after an earlier check has
				// failed.
				if (!Convert.ObjectToBoolean(PHP.Core.PhpVariable.Copy(this.IsValidFileName(context, Operators.GetVariable(context, locals, "defa425da0874c0d2ae9ab05c45fbcc27cd")), PHP.Core.CopyReason.PassedByCopy))) {
					temp = Operators.GetVariable(context, locals, "defcb5e100e5a9a3e7f6d1fd97512215282");
					if (temp != null && !(temp is PhpArray)) {
						PhpException.InvalidImplicitCast(temp, "array", "array_push");
					}
					else {
						PhpArrays.Push((PhpArray)temp, new object[] { PHP.Core.PhpVariable.Copy(Operators.Concat(new object[] { Operators.GetObjectFieldDirect(this, invalidSourceNameMessage, "deffd64ca9e1cd3a2669c3e32d36b7b4713", TypeDesc, false), Operators.GetVariable(context, locals, "defa425da0874c0d2ae9ab05c45fbcc27cd"), " " }), PHP.Core.CopyReason.Assigned) });
					}
				}

				if (!Convert.ObjectToBoolean(PHP.Core.PhpVariable.Copy(this.IsValidPath(context, Operators.GetVariable(context, locals, "def1f5adca8bd556d468f03be3b4b3c170d")), PHP.Core.CopyReason.PassedByCopy))) {
					temp = Operators.GetVariable(context, locals, "defcb5e100e5a9a3e7f6d1fd97512215282");
					if (temp != null && !(temp is PhpArray)) {
						PhpException.InvalidImplicitCast(temp, "array", "array_push");
					}
					else {
						PhpArrays.Push((PhpArray)temp, new object[] { PHP.Core.PhpVariable.Copy(Operators.Concat(new object[] { Operators.GetObjectFieldDirect(this, invalidPathMessage, "defd768e9cd9cca627a355106cb4eb33b0a", TypeDesc, false), Operators.GetVariable(context, locals, "def1f5adca8bd556d468f03be3b4b3c170d"), " " }), PHP.Core.CopyReason.Assigned) });
					}
				}

				// Only an empty error list lets the requested path and name replace config. The
				// four writes are order-dependent: picDir reads the pic just stored, and
				// smallImgName reads the orgImgName just stored.
				if (PHP.Core.PhpVariable.IsEmpty(Operators.GetVariableUnchecked(context, locals, "defcb5e100e5a9a3e7f6d1fd97512215282"))) {
					// Write-back pattern used for every config write. EnsureVariableIsArray can
					// replace temp with a new array when the local is not one. The local is
					// therefore stored again before the nested config array is ensured and
					// written, or the write would be lost.
					temp = Operators.GetVariableUnchecked(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1");
					target = Operators.EnsureVariableIsArray(ref temp);
					Operators.SetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1", temp);
					if (target != null) {
						target = target.EnsureItemIsArray("config");
						// pic becomes NormalizeSlashes(zoomPath, "add").
						target?.SetArrayItemExact("pic", PHP.Core.PhpVariable.Copy(this.NormalizeSlashes(context, Operators.GetVariable(context, locals, "def1f5adca8bd556d468f03be3b4b3c170d"), "add"), PHP.Core.CopyReason.PassedByCopy), 537581611);
					}

					temp = Operators.GetVariableUnchecked(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1");
					target = Operators.EnsureVariableIsArray(ref temp);
					Operators.SetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1", temp);
					if (target != null) {
						target = target.EnsureItemIsArray("config");
						// picDir is NormalizeSlashes of config fpPP joined directly to the pic
						// written above. For example, fpPP "/var/www" and pic "/pics/" are passed
						// as "/var/www/pics/".
						target?.SetArrayItemExact("picDir", PHP.Core.PhpVariable.Copy(this.NormalizeSlashes(context, Operators.Concat(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "fpPP", Operators.GetItemKinds.Get, 1212652852), Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "pic", Operators.GetItemKinds.Get, 537581611)), "add"), PHP.Core.CopyReason.PassedByCopy), -2051042536);
					}

					temp = Operators.GetVariableUnchecked(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1");
					target = Operators.EnsureVariableIsArray(ref temp);
					Operators.SetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1", temp);
					if (target != null) {
						target = target.EnsureItemIsArray("config");
						// orgImgName is set to the requested zoomImage. This must come before the
						// next write, which derives smallImgName from it.
						target?.SetArrayItemExact("orgImgName", PHP.Core.PhpVariable.Copy(Operators.GetVariable(context, locals, "defa425da0874c0d2ae9ab05c45fbcc27cd"), PHP.Core.CopyReason.Unknown), 1527862276);
					}

					temp = Operators.GetVariableUnchecked(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1");
					target = Operators.EnsureVariableIsArray(ref temp);
					Operators.SetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1", temp);
					if (target != null) {
						target = target.EnsureItemIsArray("config");
						// smallImgName is built by composeFileName from orgImgName, picDim, the
						// separator "_" and the output extension from pngMod.
						target?.SetArrayItemExact("smallImgName", PHP.Core.PhpVariable.Copy(this.composeFileName(context, Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "orgImgName", Operators.GetItemKinds.Get, 1527862276), Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "picDim", Operators.GetItemKinds.Get, -2052025576), "_", Operators.GetVariable(context, locals, "defe3e891a648dafa91f652674a94d7e8d0")), PHP.Core.CopyReason.PassedByCopy), 314414716);
					}

					// picDir must be an existing directory. Otherwise missingPathMessage plus
					// picDir is added to the error list.
					if (!PHP.Library.PhpFile.IsDirectory(Convert.ObjectToString(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "picDir", Operators.GetItemKinds.Get, -2051042536)))) {
						temp = Operators.GetVariable(context, locals, "defcb5e100e5a9a3e7f6d1fd97512215282");
						if (temp != null && !(temp is PhpArray)) {
							PhpException.InvalidImplicitCast(temp, "array", "array_push");
						}
						else {
							PhpArrays.Push((PhpArray)temp, new object[] { PHP.Core.PhpVariable.Copy(Operators.Concat(Operators.GetObjectFieldDirect(this, missingPathMessage, "def8aa79d835045235ebf4ba24dddca25a2", TypeDesc, false), Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "picDir", Operators.GetItemKinds.Get, -2051042536)), PHP.Core.CopyReason.Assigned) });
						}
					}

					// The source file picDir + orgImgName must exist. Otherwise
					// missingSourceMessage, the full path and a space are added.
					if (!PHP.Library.PhpFile.Exists(Convert.ObjectToString(Operators.Concat(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "picDir", Operators.GetItemKinds.Get, -2051042536), Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "orgImgName", Operators.GetItemKinds.Get, 1527862276))))) {
						temp = Operators.GetVariable(context, locals, "defcb5e100e5a9a3e7f6d1fd97512215282");
						if (temp != null && !(temp is PhpArray)) {
							PhpException.InvalidImplicitCast(temp, "array", "array_push");
						}
						else {
							PhpArrays.Push((PhpArray)temp, new object[] { PHP.Core.PhpVariable.Copy(Operators.Concat(new object[] { Operators.GetObjectFieldDirect(this, missingSourceMessage, "def3466b9ed983ac8bf16dd6160d34e9b18", TypeDesc, false), Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "picDir", Operators.GetItemKinds.Get, -2051042536), Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "orgImgName", Operators.GetItemKinds.Get, 1527862276), " " }), PHP.Core.CopyReason.Assigned) });
						}
					}

					// zv carries sizes as four "|"-separated numbers. The explode result, or false
					// when explode returns null, is stored for the count test.
					if (Operators.GetItemExact(context.AutoGlobals.Get.value, "zv", Operators.GetItemKinds.Isset, -839600170) != null) {
						Operators.SetVariable(context, locals, "def900150983cd24fb0d6963f7d28e17f72", PHP.Library.PhpStrings.Explode("|", Convert.ObjectToString(Operators.GetItemExact(context.AutoGlobals.Get.value, "zv", Operators.GetItemKinds.Get, -839600170))) ?? (object)false);
						// Only exactly four parts are used, in the order source width, source
						// height, thumbnail width, thumbnail height. For example,
						// "2000|1500|400|300" gives orgImgSize [2000,1500] and smallImgSize
						// [400,300]. "2000|1500" leaves config untouched. Non-numeric parts become
						// 0 through IntVal.
						if (PhpComparer.CompareEq(PHP.Library.PhpVariables.Count(Operators.GetVariable(context, locals, "def900150983cd24fb0d6963f7d28e17f72")), 4)) {
							temp = Operators.GetVariableUnchecked(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1");
							target = Operators.EnsureVariableIsArray(ref temp);
							Operators.SetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1", temp);
							if (target != null) {
								target = target.EnsureItemIsArray("config");
								if (target != null) {
									// Both sizes are stored as fresh two-element arrays keyed 0
									// and 1, which is how every later size read indexes them.
									PhpArray originalSize = new PhpArray(2, 0);
									originalSize.SetArrayItem(0, PHP.Library.PhpVariables.IntVal(Operators.GetItem(Operators.GetVariable(context, locals, "def900150983cd24fb0d6963f7d28e17f72"), 0, Operators.GetItemKinds.Get)));
									originalSize.SetArrayItem(1, PHP.Library.PhpVariables.IntVal(Operators.GetItem(Operators.GetVariable(context, locals, "def900150983cd24fb0d6963f7d28e17f72"), 1, Operators.GetItemKinds.Get)));
									target.SetArrayItemExact("orgImgSize", originalSize, -928580716);
								}
							}

							temp = Operators.GetVariableUnchecked(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1");
							target = Operators.EnsureVariableIsArray(ref temp);
							Operators.SetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1", temp);
							if (target != null) {
								target = target.EnsureItemIsArray("config");
								if (target != null) {
									PhpArray smallSize = new PhpArray(2, 0);
									smallSize.SetArrayItem(0, PHP.Library.PhpVariables.IntVal(Operators.GetItem(Operators.GetVariable(context, locals, "def900150983cd24fb0d6963f7d28e17f72"), 2, Operators.GetItemKinds.Get)));
									smallSize.SetArrayItem(1, PHP.Library.PhpVariables.IntVal(Operators.GetItem(Operators.GetVariable(context, locals, "def900150983cd24fb0d6963f7d28e17f72"), 3, Operators.GetItemKinds.Get)));
									target.SetArrayItemExact("smallImgSize", smallSize, -1701483660);
								}
							}

						}

					}

					// Checked again because the directory and file-existence tests above can add
					// errors after the first check. Sizes are only measured when nothing has
					// failed.
					if (PHP.Core.PhpVariable.IsEmpty(Operators.GetVariableUnchecked(context, locals, "defcb5e100e5a9a3e7f6d1fd97512215282"))) {
						// orgImgSize is measured only when config has no truthy value, for example
						// when zv was absent or malformed. The measurement is imageSize(picDir +
						// orgImgName, im, false).
						if (!Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "orgImgSize", Operators.GetItemKinds.Get, -928580716))) {
							temp = Operators.GetVariableUnchecked(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1");
							target = Operators.EnsureVariableIsArray(ref temp);
							Operators.SetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1", temp);
							if (target != null) {
								target = target.EnsureItemIsArray("config");
								target?.SetArrayItemExact("orgImgSize", PHP.Core.PhpVariable.Copy(this.imageSize(context, Operators.Concat(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "picDir", Operators.GetItemKinds.Get, -2051042536), Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "orgImgName", Operators.GetItemKinds.Get, 1527862276)), Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "im", Operators.GetItemKinds.Get, -840058937), false), PHP.Core.CopyReason.PassedByCopy), -928580716);
							}

						}

						// smallImgSize is measured when it is absent or its width element is
						// falsy, so a zv value with width 0 is replaced. The file is thumbDir +
						// md5path(orgImgName, subfolderStructure) + smallImgName.
						if (!Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "smallImgSize", Operators.GetItemKinds.Get, -1701483660)) || !Convert.ObjectToBoolean(Operators.GetItem(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "smallImgSize", Operators.GetItemKinds.Get, -1701483660), 0, Operators.GetItemKinds.Get))) {
							temp = Operators.GetVariableUnchecked(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1");
							target = Operators.EnsureVariableIsArray(ref temp);
							Operators.SetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1", temp);
							if (target != null) {
								target = target.EnsureItemIsArray("config");
								target?.SetArrayItemExact("smallImgSize", PHP.Core.PhpVariable.Copy(this.imageSize(context, Operators.Concat(new object[]{ Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "thumbDir", Operators.GetItemKinds.Get, -2016775792), PHP.Core.PhpVariable.Copy(this.md5path(context, Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "orgImgName", Operators.GetItemKinds.Get, 1527862276), Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "subfolderStructure", Operators.GetItemKinds.Get, -338540020)), PHP.Core.CopyReason.PassedByCopy), Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "smallImgName", Operators.GetItemKinds.Get, 314414716) }), Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "im", Operators.GetItemKinds.Get, -840058937), false), PHP.Core.CopyReason.PassedByCopy), -1701483660);
							}

						}

					}

				}

			} else {
				// Without the validating request, smallImgSize is always measured from the
				// thumbnail file, using the same path rule as above. Config orgImgSize is left as
				// provided.
				temp = Operators.GetVariableUnchecked(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1");
				target = Operators.EnsureVariableIsArray(ref temp);
				Operators.SetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1", temp);
				if (target != null) {
					target = target.EnsureItemIsArray("config");
					target?.SetArrayItemExact("smallImgSize", PHP.Core.PhpVariable.Copy(this.imageSize(context, Operators.Concat(new object[]{ Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "thumbDir", Operators.GetItemKinds.Get, -2016775792), PHP.Core.PhpVariable.Copy(this.md5path(context, Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "orgImgName", Operators.GetItemKinds.Get, 1527862276), Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "subfolderStructure", Operators.GetItemKinds.Get, -338540020)), PHP.Core.CopyReason.PassedByCopy), Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "smallImgName", Operators.GetItemKinds.Get, 314414716) }), Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "im", Operators.GetItemKinds.Get, -840058937), false), PHP.Core.CopyReason.PassedByCopy), -1701483660);
				}

			}

			// Start time as a float in seconds. It is subtracted from the end time near the end of
			// the method to report the elapsed time.
			Operators.SetVariable(context, locals, "def5b2a579f62087d17d79ce59f3de5f6d1", PHP.Library.PhpDateTime.MicroTime(true));
			// Snapshots of source name, source size, thumbnail name and thumbnail size. The
			// geometry below works on these locals. The thumbnail-size snapshot can still be
			// replaced by the iw/ih branch.
			Operators.SetVariable(context, locals, "defd560df1ee6ac90170138f61d7e9fec38", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "orgImgName", Operators.GetItemKinds.Get, 1527862276), PHP.Core.CopyReason.Unknown));
			Operators.SetVariable(context, locals, "defaaa1bd5a30fdcb365fb6e01c9cbad7c1", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "orgImgSize", Operators.GetItemKinds.Get, -928580716), PHP.Core.CopyReason.Unknown));
			Operators.SetVariable(context, locals, "deffdbb41f58d4d1bde6aae4517bb5703fb", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "smallImgName", Operators.GetItemKinds.Get, 314414716), PHP.Core.CopyReason.Unknown));
			Operators.SetVariable(context, locals, "defe495173587fb4dcd329f0a4f6dcbac43", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "smallImgSize", Operators.GetItemKinds.Get, -1701483660), PHP.Core.CopyReason.Unknown));
			// When both iw and ih are present, the client's displayed size replaces the
			// thumbnail-size snapshot. Config picX and picY come from boxW and boxH, read even
			// when absent, which yields 0.
			if (Operators.GetItemExact(context.AutoGlobals.Get.value, "iw", Operators.GetItemKinds.Isset, -839665721) != null && Operators.GetItemExact(context.AutoGlobals.Get.value, "ih", Operators.GetItemKinds.Isset, -839731257) != null) {
				// The snapshot is rebuilt as [iw, ih] as integers. For example, iw "412.7" and ih
				// "300" give [412, 300]. Each SetItem works on temp, which is then written back.
				Operators.SetVariable(context, locals, "defe495173587fb4dcd329f0a4f6dcbac43", new PhpArray(0, 0));
				value = Convert.ObjectToInteger(Operators.GetItemExact(context.AutoGlobals.Get.value, "iw", Operators.GetItemKinds.Get, -839665721));
				temp = Operators.GetVariableUnchecked(context, locals, "defe495173587fb4dcd329f0a4f6dcbac43");
				Operators.SetItem(value, 0, ref temp);
				Operators.SetVariable(context, locals, "defe495173587fb4dcd329f0a4f6dcbac43", temp);
				value = Convert.ObjectToInteger(Operators.GetItemExact(context.AutoGlobals.Get.value, "ih", Operators.GetItemKinds.Get, -839731257));
				temp = Operators.GetVariableUnchecked(context, locals, "defe495173587fb4dcd329f0a4f6dcbac43");
				Operators.SetItem(value, 1, ref temp);
				Operators.SetVariable(context, locals, "defe495173587fb4dcd329f0a4f6dcbac43", temp);
				temp = Operators.GetVariableUnchecked(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1");
				target = Operators.EnsureVariableIsArray(ref temp);
				Operators.SetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1", temp);
				if (target != null) {
					target = target.EnsureItemIsArray("config");
					target?.SetArrayItemExact("picX", Convert.ObjectToInteger(Operators.GetItemExact(context.AutoGlobals.Get.value, "boxW", Operators.GetItemKinds.Get, -1205302336)), 180541483);
				}

				temp = Operators.GetVariableUnchecked(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1");
				target = Operators.EnsureVariableIsArray(ref temp);
				Operators.SetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1", temp);
				if (target != null) {
					target = target.EnsureItemIsArray("config");
					target?.SetArrayItemExact("picY", Convert.ObjectToInteger(Operators.GetItemExact(context.AutoGlobals.Get.value, "boxH", Operators.GetItemKinds.Get, 751012800)), 2136856619);
				}

				// virtualResize receives the source size and [picX, picY]. Its first two elements
				// overwrite config smallImgSize. The snapshot keeps the iw/ih values, so later
				// geometry uses the client size.
				value = Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "orgImgSize", Operators.GetItemKinds.Get, -928580716);
				PhpArray boxSize = new PhpArray(2, 0);
				boxSize.AddToEnd(PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "picX", Operators.GetItemKinds.Get, 180541483), PHP.Core.CopyReason.Unknown));
				boxSize.AddToEnd(PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "picY", Operators.GetItemKinds.Get, 2136856619), PHP.Core.CopyReason.Unknown));
				Operators.SetVariable(context, locals, "defeff2f3376691a26438279fff8deddb21", PHP.Core.PhpVariable.Copy(this.virtualResize(context, value, boxSize), PHP.Core.CopyReason.PassedByCopy));
				temp = Operators.GetVariableUnchecked(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1");
				target = Operators.EnsureVariableIsArray(ref temp);
				Operators.SetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1", temp);
				if (target != null) {
					target = target.EnsureItemIsArray("config");
					if (target != null) {
						target = target.EnsureItemIsArray("smallImgSize");
						target?.SetArrayItem(0, PHP.Core.PhpVariable.Copy(Operators.GetItem(Operators.GetVariable(context, locals, "defeff2f3376691a26438279fff8deddb21"), 0, Operators.GetItemKinds.Get), PHP.Core.CopyReason.Unknown));
					}
				}

				temp = Operators.GetVariableUnchecked(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1");
				target = Operators.EnsureVariableIsArray(ref temp);
				Operators.SetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1", temp);
				if (target != null) {
					target = target.EnsureItemIsArray("config");
					if (target != null) {
						target = target.EnsureItemIsArray("smallImgSize");
						target?.SetArrayItem(1, PHP.Core.PhpVariable.Copy(Operators.GetItem(Operators.GetVariable(context, locals, "defeff2f3376691a26438279fff8deddb21"), 1, Operators.GetItemKinds.Get), PHP.Core.CopyReason.Unknown));
					}
				}

			}

			// All four snapshots must be truthy: a name, a source size, a thumbnail name and a
			// thumbnail size. Otherwise nothing else runs and null is returned.
			if (Convert.ObjectToBoolean(Operators.GetVariable(context, locals, "defd560df1ee6ac90170138f61d7e9fec38")) && Convert.ObjectToBoolean(Operators.GetVariable(context, locals, "defaaa1bd5a30fdcb365fb6e01c9cbad7c1")) && Convert.ObjectToBoolean(Operators.GetVariable(context, locals, "deffdbb41f58d4d1bde6aae4517bb5703fb")) && Convert.ObjectToBoolean(Operators.GetVariable(context, locals, "defe495173587fb4dcd329f0a4f6dcbac43"))) {
				// The extension is recomputed from the snapshot name, since orgImgName may have
				// been replaced during validation. This value drives the GD check, the alpha and
				// psd rules, and LoadGdImage.
				Operators.SetVariable(context, locals, "def32b4ce08167921f74401a56b34c2e022", PHP.Core.PhpVariable.Copy(this.GetLowerExtension(context, Operators.GetVariable(context, locals, "defd560df1ee6ac90170138f61d7e9fec38")), PHP.Core.CopyReason.PassedByCopy));
				if (!Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "im", Operators.GetItemKinds.Get, -840058937))) {
					value = Operators.GetVariable(context, locals, "def32b4ce08167921f74401a56b34c2e022");
					temp = Operators.GetObjectFieldDirect(this, gdImageTypes, "defdf2ead32f5a5b33016367569a50ceae6", TypeDesc, false);
					if (temp != null && !(temp is PhpArray)) {
						PhpException.InvalidImplicitCast(temp, "array", "in_array");
						found = false;
					}
					else {
						found = PhpArrays.InArray(value, (PhpArray)temp);
					}
					if (!found) {
						temp = Operators.GetVariable(context, locals, "defcb5e100e5a9a3e7f6d1fd97512215282");
						if (temp != null && !(temp is PhpArray)) {
							PhpException.InvalidImplicitCast(temp, "array", "array_push");
						}
						else {
							PhpArrays.Push((PhpArray)temp, new object[] { PHP.Core.PhpVariable.Copy(Operators.Concat(Operators.GetVariable(context, locals, "def32b4ce08167921f74401a56b34c2e022"), Operators.GetObjectFieldDirect(this, gdUnsupportedMessage, "defeb1f6aa6d5093508f60bc1ed6feb755d", TypeDesc, false)), PHP.Core.CopyReason.Assigned) });
						}
					}

				}

				// tempDir must be writable except in tile-loading mode. Otherwise tempDir followed
				// by notWritableMessage is added to the error list.
				if (!Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "pyrLoadTiles", Operators.GetItemKinds.Get, -65281423)) && !PHP.Library.PhpFile.IsWritable(Convert.ObjectToString(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "tempDir", Operators.GetItemKinds.Get, -1080734105)))) {
					temp = Operators.GetVariable(context, locals, "defcb5e100e5a9a3e7f6d1fd97512215282");
					if (temp != null && !(temp is PhpArray)) {
						PhpException.InvalidImplicitCast(temp, "array", "array_push");
					}
					else {
						PhpArrays.Push((PhpArray)temp, new object[] { PHP.Core.PhpVariable.Copy(Operators.Concat(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "tempDir", Operators.GetItemKinds.Get, -1080734105), Operators.GetObjectFieldDirect(this, notWritableMessage, "defc8b7cc7b0c6af54efb458ac41c6316fa", TypeDesc, false)), PHP.Core.CopyReason.Assigned) });
					}
				}

				// Error path: no licence check and no crop work. The messages become an alert
				// script for the client.
				if (!PHP.Core.PhpVariable.IsEmpty(Operators.GetVariableUnchecked(context, locals, "defcb5e100e5a9a3e7f6d1fd97512215282"))) {
					Operators.SetVariable(context, locals, "def1cb251ec0d568de6a929b520c4aed8d1", "");
					Operators.SetVariable(context, locals, "defd5d3db1765287eef77d7927cc956f50a", "Error");
					// A non-enumerable error list only raises the PHP foreach warning, and the
					// HTML list stays empty.
					IPhpEnumerable errorList = Operators.GetVariable(context, locals, "defcb5e100e5a9a3e7f6d1fd97512215282") as PHP.Core.IPhpEnumerable;
					if (errorList == null) {
						PhpException.InvalidForeachArgument();
					}
					else {
						IDictionaryEnumerator errorEnumerator = errorList.GetForeachEnumerator(false, false, TypeDesc);
						while (errorEnumerator.MoveNext()) {
							Operators.SetVariable(context, locals, "def8ce4b16b22b58894aa86c421e8759df3", errorEnumerator.Value);
							// Each message is escaped with HtmlSpecialChars flag 3, which converts
							// both single and double quotes, and wrapped in a list item.
							temp = Operators.Concat(new object[]{ "<li>", PHP.Library.PhpStrings.HtmlSpecialChars(Convert.ObjectToString(Operators.GetVariable(context, locals, "def8ce4b16b22b58894aa86c421e8759df3")), /* ENT_QUOTES */ 3), "</li>" });
							Operators.SetVariable(context, locals, "def1cb251ec0d568de6a929b520c4aed8d1", Operators.Append(Operators.GetVariable(context, locals, "def1cb251ec0d568de6a929b520c4aed8d1"), temp));
						}
					}

					Operators.SetVariable(context, locals, "def1cb251ec0d568de6a929b520c4aed8d1", Operators.Concat(new object[]{ "<ul>", Operators.GetVariable(context, locals, "def1cb251ec0d568de6a929b520c4aed8d1"), "</ul>" }));
					// The licence script is built with the wrapping flag, an empty string, false
					// and config licenceKey. It goes into both output variants.
					Operators.SetVariable(context, locals, "dedbf83bbe345f883bc61024241da01edf2", PHP.Core.PhpVariable.Copy(this.BuildLicenceScript(context, Operators.GetVariable(context, locals, "de37ad36c2d57c1a43a48f9872f144d5c01"), "", false, Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "licenceKey", Operators.GetItemKinds.Get, 621312468)), PHP.Core.CopyReason.PassedByCopy));
					// AddSlashes escapes quotes and backslashes so the HTML list fits inside the
					// single-quoted JavaScript literal. zoomAlert receives the list, the title
					// "Error" and false, after a 1000 ms delay.
					Operators.SetVariable(context, locals, "def7ed21143076d0cca420653d4345baa2f", Operators.Concat(new object[]{ "setTimeout(function(){jQuery.fn.axZm.zoomAlert('", PHP.Library.PhpStrings.AddSlashes(Convert.ObjectToString(Operators.GetVariable(context, locals, "def1cb251ec0d568de6a929b520c4aed8d1"))), "','", Operators.GetVariable(context, locals, "defd5d3db1765287eef77d7927cc956f50a"), "',false);},1000);" }));
					// Two variants are prepared: one with the delayed alert and one without it.
					// With the wrapping flag set, each is enclosed in script tags. Otherwise each
					// is given to its own JavaScriptPacker and replaced by the value returned
					// through the cached call site.
					if (Convert.ObjectToBoolean(Operators.GetVariable(context, locals, "de37ad36c2d57c1a43a48f9872f144d5c01"))) {
						Operators.SetVariable(context, locals, "def91c7ec8d1c8bb75e853f70fee324a43b", Operators.Concat(new object[]{ "<script type=\"text/javascript\">", Operators.GetVariable(context, locals, "defdfcc8543a0c1211e665c53c48dff44e9"), " ", Operators.GetVariable(context, locals, "dedbf83bbe345f883bc61024241da01edf2"), " ", Operators.GetVariable(context, locals, "def7ed21143076d0cca420653d4345baa2f"), "</script>" }));
						Operators.SetVariable(context, locals, "deff85f07b4585cce70e6e3bd3407bfa7fb", Operators.Concat(new object[]{ "<script type=\"text/javascript\">", Operators.GetVariable(context, locals, "defdfcc8543a0c1211e665c53c48dff44e9"), " ", Operators.GetVariable(context, locals, "dedbf83bbe345f883bc61024241da01edf2"), "</script>" }));
					}
					else {
						Operators.SetVariable(context, locals, "def91c7ec8d1c8bb75e853f70fee324a43b", Operators.Concat(new object[]{ Operators.GetVariable(context, locals, "defdfcc8543a0c1211e665c53c48dff44e9"), " ", Operators.GetVariable(context, locals, "dedbf83bbe345f883bc61024241da01edf2"), " ", Operators.GetVariable(context, locals, "def7ed21143076d0cca420653d4345baa2f") }));
						Operators.SetVariable(context, locals, "deff85f07b4585cce70e6e3bd3407bfa7fb", Operators.Concat(new object[]{ Operators.GetVariable(context, locals, "defdfcc8543a0c1211e665c53c48dff44e9"), " ", Operators.GetVariable(context, locals, "dedbf83bbe345f883bc61024241da01edf2") }));
						// The pushed frame carries the script, "Normal", true and false for the
						// JavaScriptPacker construction on the next line. Type resolution uses
						// autoload and raises an error when the class cannot be found.
						context.Stack.AddFrame(Operators.GetVariableRef(context, locals, "def91c7ec8d1c8bb75e853f70fee324a43b"), "Normal", true, false);
						Operators.SetVariable(context, locals, "defc13350cb0e0fe9c68259b42fd548c945", Operators.New(Convert.StringToTypeDesc("JavaScriptPacker", ResolveTypeFlags.UseAutoload | ResolveTypeFlags.ThrowErrors, TypeDesc, context, null, null), TypeDesc, context, null));
						Operators.SetVariable(context, locals, "def91c7ec8d1c8bb75e853f70fee324a43b", CallSiteCache.im.Target.Invoke(CallSiteCache.im, Operators.GetVariable(context, locals, "defc13350cb0e0fe9c68259b42fd548c945"), context));
						context.Stack.AddFrame(Operators.GetVariableRef(context, locals, "deff85f07b4585cce70e6e3bd3407bfa7fb"), "Normal", true, false);
						Operators.SetVariable(context, locals, "def9fc889c05617d838683f1cd1f603a7cd", Operators.New(Convert.StringToTypeDesc("JavaScriptPacker", ResolveTypeFlags.UseAutoload | ResolveTypeFlags.ThrowErrors, TypeDesc, context, null, null), TypeDesc, context, null));
						Operators.SetVariable(context, locals, "deff85f07b4585cce70e6e3bd3407bfa7fb", CallSiteCache.io.Target.Invoke(CallSiteCache.io, Operators.GetVariable(context, locals, "def9fc889c05617d838683f1cd1f603a7cd"), context));
					}

					// Config errors selects the variant. When it is truthy the client gets the
					// alert; otherwise it gets only the callback reset and the licence script.
					if (Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "errors", Operators.GetItemKinds.Get, 102879635))) {
						result = Operators.GetVariable(context, locals, "def91c7ec8d1c8bb75e853f70fee324a43b");
					}
					else {
						result = Operators.GetVariable(context, locals, "deff85f07b4585cce70e6e3bd3407bfa7fb");
					}

				}
				else {
					// SetEdition receives licenceType before CheckLicense runs.
					this.SetEdition(context, Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "licenceType", Operators.GetItemKinds.Get, -894529934));
					// CheckLicense gets the key, true, the wrapping flag, false, the three error
					// texts from config error300, error200 and error100, allDomains, tld and
					// false.
					Operators.SetVariable(context, locals, "def399509903e14d005d83edb58a439c8f3", PHP.Core.PhpVariable.Copy(this.CheckLicense(context, Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "licenceKey", Operators.GetItemKinds.Get, 621312468), true, Operators.GetVariable(context, locals, "de37ad36c2d57c1a43a48f9872f144d5c01"), false, Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "error300", Operators.GetItemKinds.Get, -444585359), Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "error200", Operators.GetItemKinds.Get, -444650895), Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "error100", Operators.GetItemKinds.Get, -444716431), Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "allDomains", Operators.GetItemKinds.Get, -819931858), Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "tld", Operators.GetItemKinds.Get, -1028698942), false), PHP.Core.CopyReason.PassedByCopy));
					// Accepted results are strictly true, or a value loosely equal to "demo". Any
					// other result returns false, with no script and no crop.
					if (!(Operators.StrictEquality(Operators.GetVariable(context, locals, "def399509903e14d005d83edb58a439c8f3"), true) || PhpComparer.CompareEq(Operators.GetVariable(context, locals, "def399509903e14d005d83edb58a439c8f3"), "demo"))) {
						result = false;
					}
					else {
						Operators.SetVariable(context, locals, "defe097c8e7a1c03f940892da1d6dd15fd1", false);
						// The message passed to CheckSizeLimit is empty only when query x1 and y1
						// both loosely equal 0. Because null == 0 under PHP rules, absent values
						// also count as zero. For example, x1=0,y1=0 gives an empty message, while
						// x1=120 gives "Zoom operation has not been completed".
						Operators.SetVariable(context, locals, "deffe01ce2a7fbac8fafaed7c982a04e229", PHP.Core.PhpVariable.Copy(this.CheckSizeLimit(context, Operators.GetVariable(context, locals, "def399509903e14d005d83edb58a439c8f3"), Operators.GetVariable(context, locals, "defaaa1bd5a30fdcb365fb6e01c9cbad7c1"), false, (!(PhpComparer.CompareEq(Operators.GetItemExact(context.AutoGlobals.Get.value, "x1", Operators.GetItemKinds.Get, -843466792), 0) && PhpComparer.CompareEq(Operators.GetItemExact(context.AutoGlobals.Get.value, "y1", Operators.GetItemKinds.Get, -843466793), 0)) ? "Zoom operation has not been completed" : ""), Operators.GetVariable(context, locals, "de37ad36c2d57c1a43a48f9872f144d5c01")), PHP.Core.CopyReason.PassedByCopy));
						// A truthy size-limit result ends the request. The licence script, that
						// result and wtrHtml(zoom, 1) are appended to the accumulator, which is
						// then packed and returned without any cropping.
						if (Convert.ObjectToBoolean(Operators.GetVariable(context, locals, "deffe01ce2a7fbac8fafaed7c982a04e229"))) {
							Operators.SetVariable(context, locals, "dedbf83bbe345f883bc61024241da01edf2", PHP.Core.PhpVariable.Copy(this.BuildLicenceScript(context, Operators.GetVariable(context, locals, "de37ad36c2d57c1a43a48f9872f144d5c01"), "", false, Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "licenceKey", Operators.GetItemKinds.Get, 621312468)), PHP.Core.CopyReason.PassedByCopy));
							Operators.SetVariable(context, locals, "defdfcc8543a0c1211e665c53c48dff44e9", Operators.Append(Operators.GetVariable(context, locals, "defdfcc8543a0c1211e665c53c48dff44e9"), Operators.Concat(Operators.GetVariable(context, locals, "dedbf83bbe345f883bc61024241da01edf2"), Operators.GetVariable(context, locals, "deffe01ce2a7fbac8fafaed7c982a04e229"))));
							Operators.SetVariable(context, locals, "defdfcc8543a0c1211e665c53c48dff44e9", Operators.Append(Operators.GetVariable(context, locals, "defdfcc8543a0c1211e665c53c48dff44e9"), PHP.Core.PhpVariable.Copy(this.wtrHtml(context, Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), 1), PHP.Core.CopyReason.PassedByCopy)));
							context.Stack.AddFrame(Operators.GetVariableRef(context, locals, "defdfcc8543a0c1211e665c53c48dff44e9"), "Normal", true, false);
							Operators.SetVariable(context, locals, "defc13350cb0e0fe9c68259b42fd548c945", Operators.New(Convert.StringToTypeDesc("JavaScriptPacker", ResolveTypeFlags.UseAutoload | ResolveTypeFlags.ThrowErrors, TypeDesc, context, null, null), TypeDesc, context, null));
							Operators.SetVariable(context, locals, "defdfcc8543a0c1211e665c53c48dff44e9", CallSiteCache.ip.Target.Invoke(CallSiteCache.ip, Operators.GetVariable(context, locals, "defc13350cb0e0fe9c68259b42fd548c945"), context));
							result = Operators.GetVariable(context, locals, "defdfcc8543a0c1211e665c53c48dff44e9");
						}
						else {
							// Otherwise each licence branch appends wtrHtml(zoom, 1) to the
							// accumulator. Only the demo key and the evaluation or developer
							// licence types also set the flag declared above. Comparisons
							// lowercase the config value first, so "DEMO" matches.
							if (PhpComparer.CompareEq(PHP.Library.PhpStrings.ToLower(Convert.ObjectToString(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "licenceKey", Operators.GetItemKinds.Get, 621312468))), "demo")) {
								Operators.SetVariable(context, locals, "defe097c8e7a1c03f940892da1d6dd15fd1", true);
								Operators.SetVariable(context, locals, "defdfcc8543a0c1211e665c53c48dff44e9", Operators.Append(Operators.GetVariable(context, locals, "defdfcc8543a0c1211e665c53c48dff44e9"), PHP.Core.PhpVariable.Copy(this.wtrHtml(context, Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), 1), PHP.Core.CopyReason.PassedByCopy)));
							}
							else if (PhpComparer.CompareEq(PHP.Library.PhpStrings.ToLower(Convert.ObjectToString(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "licenceType", Operators.GetItemKinds.Get, -894529934))), "evaluation")) {
								Operators.SetVariable(context, locals, "defe097c8e7a1c03f940892da1d6dd15fd1", true);
								Operators.SetVariable(context, locals, "defdfcc8543a0c1211e665c53c48dff44e9", Operators.Append(Operators.GetVariable(context, locals, "defdfcc8543a0c1211e665c53c48dff44e9"), PHP.Core.PhpVariable.Copy(this.wtrHtml(context, Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), 1), PHP.Core.CopyReason.PassedByCopy)));
							}
							else if (PhpComparer.CompareEq(PHP.Library.PhpStrings.ToLower(Convert.ObjectToString(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "licenceType", Operators.GetItemKinds.Get, -894529934))), "developer")) {
								Operators.SetVariable(context, locals, "defe097c8e7a1c03f940892da1d6dd15fd1", true);
								Operators.SetVariable(context, locals, "defdfcc8543a0c1211e665c53c48dff44e9", Operators.Append(Operators.GetVariable(context, locals, "defdfcc8543a0c1211e665c53c48dff44e9"), PHP.Core.PhpVariable.Copy(this.wtrHtml(context, Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), 1), PHP.Core.CopyReason.PassedByCopy)));
							}
							else {
								Operators.SetVariable(context, locals, "defdfcc8543a0c1211e665c53c48dff44e9", Operators.Append(Operators.GetVariable(context, locals, "defdfcc8543a0c1211e665c53c48dff44e9"), PHP.Core.PhpVariable.Copy(this.wtrHtml(context, Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), 1), PHP.Core.CopyReason.PassedByCopy)));
							}

							// Clears the crop coordinate and size locals and the output size
							// locals before they are recomputed. The output sizes are reassigned
							// right below. The four crop values are assigned only when the query
							// has str, so without it they remain undefined for the clamps that
							// follow.
							Operators.UnsetVariable(context, locals, "defeaae26a6fb20ed3ef54fb23bfa0b1fcc");
							Operators.UnsetVariable(context, locals, "defb435e227d5dd201e1768b2bcb2e0aa81");
							Operators.UnsetVariable(context, locals, "def6dbf9ac2da09ee1d3debf5a51873ec6d");
							Operators.UnsetVariable(context, locals, "def29361885c98c7f19165aa53829149ae4");
							Operators.UnsetVariable(context, locals, "def8e683187a00e5d462a4aeee69e9d3d9c");
							Operators.UnsetVariable(context, locals, "def0124aa72fbb44a3ab8ce87511f7c0229");
							Operators.UnsetVariable(context, locals, "def4523429f03833b59defa5d240f8732f4");
							Operators.UnsetVariable(context, locals, "def8d545f2edda8a203bc8489185c343f1c");
							// Temp file name "zoom_" + six random lowercase characters + "." +
							// output extension. The temp path is tempDir + that name. The source
							// path is picDir + snapshot name, unless a pyramid source replaces it
							// later.
							Operators.SetVariable(context, locals, "def2f50a27e41da23ccfe548e2cbc9348f8", PHP.Library.PhpStrings.ToLower(Convert.ObjectToString(PHP.Core.PhpVariable.Copy(this.GenerateRandomString(context, 6, false), PHP.Core.CopyReason.PassedByCopy))));
							Operators.SetVariable(context, locals, "defc9db0d9cdbf3dab7ae304d2b8fe6f5d8", Operators.Concat(new object[]{ "zoom_", Operators.GetVariable(context, locals, "def2f50a27e41da23ccfe548e2cbc9348f8"), ".", Operators.GetVariable(context, locals, "defe3e891a648dafa91f652674a94d7e8d0") }));
							Operators.SetVariable(context, locals, "def87f85f26c826cf7ccb2ae98bfde24d56", Operators.Concat(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "tempDir", Operators.GetItemKinds.Get, -1080734105), Operators.GetVariable(context, locals, "defc9db0d9cdbf3dab7ae304d2b8fe6f5d8")));
							Operators.SetVariable(context, locals, "def5a5dd4fd29235b1438d822b2a353c386", Operators.Concat(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "picDir", Operators.GetItemKinds.Get, -2051042536), Operators.GetVariable(context, locals, "defd560df1ee6ac90170138f61d7e9fec38")));
							object size;
							// The thumbnail width from the snapshot seeds both the box width and
							// the output width, through the chained assignment via size. The next
							// line does the same for the heights. The keepBox rules below may then
							// diverge them.
							Operators.SetVariable(context, locals, "def96509234dfb823faf9764adb959368d0", size = PHP.Core.PhpVariable.Copy(Operators.GetItem(Operators.GetVariable(context, locals, "defe495173587fb4dcd329f0a4f6dcbac43"), 0, Operators.GetItemKinds.Get), PHP.Core.CopyReason.Unknown)); Operators.SetVariable(context, locals, "def4523429f03833b59defa5d240f8732f4", PHP.Core.PhpVariable.Copy(size, PHP.Core.CopyReason.Unknown));
							Operators.SetVariable(context, locals, "def740eb4a92916e56b704950b0c58cef85", size = PHP.Core.PhpVariable.Copy(Operators.GetItem(Operators.GetVariable(context, locals, "defe495173587fb4dcd329f0a4f6dcbac43"), 1, Operators.GetItemKinds.Get), PHP.Core.CopyReason.Unknown)); Operators.SetVariable(context, locals, "def8d545f2edda8a203bc8489185c343f1c", PHP.Core.PhpVariable.Copy(size, PHP.Core.CopyReason.Unknown));
							// With keepBoxW and a truthy picX, the box width becomes picX, while
							// the output width keeps the thumbnail width for now. keepBoxH works
							// the same way for the height.
							if (Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "keepBoxW", Operators.GetItemKinds.Get, 1299391104)) && Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "picX", Operators.GetItemKinds.Get, 180541483))) {
								Operators.SetVariable(context, locals, "def96509234dfb823faf9764adb959368d0", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "picX", Operators.GetItemKinds.Get, 180541483), PHP.Core.CopyReason.Unknown));
							}

							if (Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "keepBoxH", Operators.GetItemKinds.Get, -185326976)) && Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "picY", Operators.GetItemKinds.Get, 2136856619))) {
								Operators.SetVariable(context, locals, "def740eb4a92916e56b704950b0c58cef85", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "picY", Operators.GetItemKinds.Get, 2136856619), PHP.Core.CopyReason.Unknown));
							}

							// Box aspect ratio width/height, used by the keepBox output sizing.
							// For example, a 600x300 box gives 2.
							Operators.SetVariable(context, locals, "defbc768a29e7dc44240123c532901309d4", Operators.Divide(Operators.GetVariable(context, locals, "def96509234dfb823faf9764adb959368d0"), Operators.GetVariable(context, locals, "def740eb4a92916e56b704950b0c58cef85")));
							// Scale of source to thumbnail per axis. For example, 2000/400 = 5 and
							// 1500/300 = 5. Both are recomputed from the session selection below
							// when that selection has a width and height.
							Operators.SetVariable(context, locals, "def6c67525fe3463dc42ae5f33f20350b81", Operators.Divide(Operators.GetItem(Operators.GetVariable(context, locals, "defaaa1bd5a30fdcb365fb6e01c9cbad7c1"), 0, Operators.GetItemKinds.Get), Operators.GetItem(Operators.GetVariable(context, locals, "defe495173587fb4dcd329f0a4f6dcbac43"), 0, Operators.GetItemKinds.Get)));
							Operators.SetVariable(context, locals, "def981af12c48bf0cb8e292f33602455741", Operators.Divide(Operators.GetItem(Operators.GetVariable(context, locals, "defaaa1bd5a30fdcb365fb6e01c9cbad7c1"), 1, Operators.GetItemKinds.Get), Operators.GetItem(Operators.GetVariable(context, locals, "defe495173587fb4dcd329f0a4f6dcbac43"), 1, Operators.GetItemKinds.Get)));
							// With config useSess falsy, a request carrying xx, yy, ww and hh
							// seeds session imageZoom x1, y1, width and height from them as floats
							// before any other selection logic reads the session.
							if (!Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "useSess", Operators.GetItemKinds.Get, 1180508484))) {
								if (Operators.GetItemExact(context.AutoGlobals.Get.value, "xx", Operators.GetItemKinds.Isset, -838682664) != null && Operators.GetItemExact(context.AutoGlobals.Get.value, "yy", Operators.GetItemKinds.Isset, -838748201) != null && Operators.GetItemExact(context.AutoGlobals.Get.value, "ww", Operators.GetItemKinds.Isset, -839665719) != null && Operators.GetItemExact(context.AutoGlobals.Get.value, "hh", Operators.GetItemKinds.Isset, -839731256) != null) {
									target = Operators.EnsureVariableIsArray(ref context.AutoGlobals.Session.value);
									if (target != null) {
										target = target.EnsureItemIsArray("imageZoom");
										target?.SetArrayItemExact("x1", PHP.Library.PhpVariables.FloatVal(Operators.GetItemExact(context.AutoGlobals.Get.value, "xx", Operators.GetItemKinds.Get, -838682664)), -843466792);
									}

									target = Operators.EnsureVariableIsArray(ref context.AutoGlobals.Session.value);
									if (target != null) {
										target = target.EnsureItemIsArray("imageZoom");
										target?.SetArrayItemExact("y1", PHP.Library.PhpVariables.FloatVal(Operators.GetItemExact(context.AutoGlobals.Get.value, "yy", Operators.GetItemKinds.Get, -838748201)), -843466793);
									}

									target = Operators.EnsureVariableIsArray(ref context.AutoGlobals.Session.value);
									if (target != null) {
										target = target.EnsureItemIsArray("imageZoom");
										target?.SetArrayItemExact("width", PHP.Library.PhpVariables.FloatVal(Operators.GetItemExact(context.AutoGlobals.Get.value, "ww", Operators.GetItemKinds.Get, -839665719)), 1910834845);
									}

									target = Operators.EnsureVariableIsArray(ref context.AutoGlobals.Session.value);
									if (target != null) {
										target = target.EnsureItemIsArray("imageZoom");
										target?.SetArrayItemExact("height", PHP.Library.PhpVariables.FloatVal(Operators.GetItemExact(context.AutoGlobals.Get.value, "hh", Operators.GetItemKinds.Get, -839731256)), 452723731);
									}

								}

							}

							// When the session selection has a truthy width and height, the scales
							// become session width and height divided by the thumbnail size. With
							// keepBoxW or keepBoxH, the divisors are instead the crpWidth and
							// crpHeight stored for the session at the end of a previous crop.
							if (Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(context.AutoGlobals.Session.value, "imageZoom", Operators.GetItemKinds.Get, -1980159262), "width", Operators.GetItemKinds.Get, 1910834845)) && Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(context.AutoGlobals.Session.value, "imageZoom", Operators.GetItemKinds.Get, -1980159262), "height", Operators.GetItemKinds.Get, 452723731))) {
								Operators.SetVariable(context, locals, "defefefd487e9ca4dab23f57171e38ae4d2", PHP.Core.PhpVariable.Copy(Operators.GetItem(Operators.GetVariable(context, locals, "defe495173587fb4dcd329f0a4f6dcbac43"), 0, Operators.GetItemKinds.Get), PHP.Core.CopyReason.Unknown));
								Operators.SetVariable(context, locals, "def5392efcf45d5ed5b7f93f626b45cd011", PHP.Core.PhpVariable.Copy(Operators.GetItem(Operators.GetVariable(context, locals, "defe495173587fb4dcd329f0a4f6dcbac43"), 1, Operators.GetItemKinds.Get), PHP.Core.CopyReason.Unknown));
								if (Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "keepBoxW", Operators.GetItemKinds.Get, 1299391104)) && Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(context.AutoGlobals.Session.value, "imageZoom", Operators.GetItemKinds.Get, -1980159262), "crpWidth", Operators.GetItemKinds.Get, -2101491984))) {
									Operators.SetVariable(context, locals, "defefefd487e9ca4dab23f57171e38ae4d2", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(context.AutoGlobals.Session.value, "imageZoom", Operators.GetItemKinds.Get, -1980159262), "crpWidth", Operators.GetItemKinds.Get, -2101491984), PHP.Core.CopyReason.Unknown));
								}

								if (Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "keepBoxH", Operators.GetItemKinds.Get, -185326976)) && Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(context.AutoGlobals.Session.value, "imageZoom", Operators.GetItemKinds.Get, -1980159262), "crpHeight", Operators.GetItemKinds.Get, -1552717845))) {
									Operators.SetVariable(context, locals, "def5392efcf45d5ed5b7f93f626b45cd011", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(context.AutoGlobals.Session.value, "imageZoom", Operators.GetItemKinds.Get, -1980159262), "crpHeight", Operators.GetItemKinds.Get, -1552717845), PHP.Core.CopyReason.Unknown));
								}

								Operators.SetVariable(context, locals, "def6c67525fe3463dc42ae5f33f20350b81", Operators.Divide(Operators.GetItemExact(Operators.GetItemExact(context.AutoGlobals.Session.value, "imageZoom", Operators.GetItemKinds.Get, -1980159262), "width", Operators.GetItemKinds.Get, 1910834845), Operators.GetVariable(context, locals, "defefefd487e9ca4dab23f57171e38ae4d2")));
								Operators.SetVariable(context, locals, "def981af12c48bf0cb8e292f33602455741", Operators.Divide(Operators.GetItemExact(Operators.GetItemExact(context.AutoGlobals.Session.value, "imageZoom", Operators.GetItemKinds.Get, -1980159262), "height", Operators.GetItemKinds.Get, 452723731), Operators.GetVariable(context, locals, "def5392efcf45d5ed5b7f93f626b45cd011")));
							}

							// A truthy str starts a new selection from x1, y1, x2, y2. Floored
							// integers are kept for cropping and unfloored floats go to the
							// session. For example, x1=100.7 and x2=500.2 give crop x 100 and crop
							// width floor(399.5)=399, while the session stores x1 100.7 and width
							// 399.5.
							if (Convert.ObjectToBoolean(Operators.GetItemExact(context.AutoGlobals.Get.value, "str", Operators.GetItemKinds.Get, 1391532509))) {
								Operators.SetVariable(context, locals, "def6dbf9ac2da09ee1d3debf5a51873ec6d", PHP.Library.PhpMath.Floor(Convert.ObjectToDouble(Operators.GetItemExact(context.AutoGlobals.Get.value, "x1", Operators.GetItemKinds.Get, -843466792))));
								Operators.SetVariable(context, locals, "deff86193bc8cf8f205ed1b02d4a96cd653", PHP.Library.PhpVariables.FloatVal(Operators.GetItemExact(context.AutoGlobals.Get.value, "x1", Operators.GetItemKinds.Get, -843466792)));
								Operators.SetVariable(context, locals, "def29361885c98c7f19165aa53829149ae4", PHP.Library.PhpMath.Floor(Convert.ObjectToDouble(Operators.GetItemExact(context.AutoGlobals.Get.value, "y1", Operators.GetItemKinds.Get, -843466793))));
								Operators.SetVariable(context, locals, "defd8fc1d2ab1eabe72ef74a0407c463937", PHP.Library.PhpVariables.FloatVal(Operators.GetItemExact(context.AutoGlobals.Get.value, "y1", Operators.GetItemKinds.Get, -843466793)));
								Operators.SetVariable(context, locals, "defeaae26a6fb20ed3ef54fb23bfa0b1fcc", PHP.Library.PhpMath.Floor(Convert.ObjectToDouble(Operators.Subtract(Operators.GetItemExact(context.AutoGlobals.Get.value, "x2", Operators.GetItemKinds.Get, -843532328), Operators.GetItemExact(context.AutoGlobals.Get.value, "x1", Operators.GetItemKinds.Get, -843466792)))));
								Operators.SetVariable(context, locals, "defb705ee157d00f642aa094107000a3aea", Operators.Subtract(Operators.GetItemExact(context.AutoGlobals.Get.value, "x2", Operators.GetItemKinds.Get, -843532328), Operators.GetItemExact(context.AutoGlobals.Get.value, "x1", Operators.GetItemKinds.Get, -843466792)));
								Operators.SetVariable(context, locals, "defb435e227d5dd201e1768b2bcb2e0aa81", PHP.Library.PhpMath.Floor(Convert.ObjectToDouble(Operators.Subtract(Operators.GetItemExact(context.AutoGlobals.Get.value, "y2", Operators.GetItemKinds.Get, -843532329), Operators.GetItemExact(context.AutoGlobals.Get.value, "y1", Operators.GetItemKinds.Get, -843466793)))));
								Operators.SetVariable(context, locals, "defd622593ff10e9a9f8fc48ec01b60e37c", Operators.Subtract(Operators.GetItemExact(context.AutoGlobals.Get.value, "y2", Operators.GetItemKinds.Get, -843532329), Operators.GetItemExact(context.AutoGlobals.Get.value, "y1", Operators.GetItemKinds.Get, -843466793)));
								target = Operators.EnsureVariableIsArray(ref context.AutoGlobals.Session.value);
								if (target != null) {
									target = target.EnsureItemIsArray("imageZoom");
									target?.SetArrayItemExact("width", PHP.Core.PhpVariable.Copy(Operators.GetVariable(context, locals, "defb705ee157d00f642aa094107000a3aea"), PHP.Core.CopyReason.Unknown), 1910834845);
								}

								target = Operators.EnsureVariableIsArray(ref context.AutoGlobals.Session.value);
								if (target != null) {
									target = target.EnsureItemIsArray("imageZoom");
									target?.SetArrayItemExact("height", PHP.Core.PhpVariable.Copy(Operators.GetVariable(context, locals, "defd622593ff10e9a9f8fc48ec01b60e37c"), PHP.Core.CopyReason.Unknown), 452723731);
								}

								target = Operators.EnsureVariableIsArray(ref context.AutoGlobals.Session.value);
								if (target != null) {
									target = target.EnsureItemIsArray("imageZoom");
									target?.SetArrayItemExact("x1", PHP.Core.PhpVariable.Copy(Operators.GetVariable(context, locals, "deff86193bc8cf8f205ed1b02d4a96cd653"), PHP.Core.CopyReason.Unknown), -843466792);
								}

								target = Operators.EnsureVariableIsArray(ref context.AutoGlobals.Session.value);
								if (target != null) {
									target = target.EnsureItemIsArray("imageZoom");
									target?.SetArrayItemExact("y1", PHP.Core.PhpVariable.Copy(Operators.GetVariable(context, locals, "defd8fc1d2ab1eabe72ef74a0407c463937"), PHP.Core.CopyReason.Unknown), -843466793);
								}

							}

							// A negative crop x is set to 0 in both the local and the session. The
							// same check runs again after the overflow shift, which can push x
							// below zero.
							if (PhpComparer.CompareOp(Operators.GetVariable(context, locals, "def6dbf9ac2da09ee1d3debf5a51873ec6d"), 0, false) < 0) {
								Operators.SetVariable(context, locals, "def6dbf9ac2da09ee1d3debf5a51873ec6d", 0);
								target = Operators.EnsureVariableIsArray(ref context.AutoGlobals.Session.value);
								if (target != null) {
									target = target.EnsureItemIsArray("imageZoom");
									target?.SetArrayItemExact("x1", 0, -843466792);
								}

							}

							if (PhpComparer.CompareOp(Operators.GetVariable(context, locals, "def29361885c98c7f19165aa53829149ae4"), 0, false) < 0) {
								Operators.SetVariable(context, locals, "def29361885c98c7f19165aa53829149ae4", 0);
								target = Operators.EnsureVariableIsArray(ref context.AutoGlobals.Session.value);
								if (target != null) {
									target = target.EnsureItemIsArray("imageZoom");
									target?.SetArrayItemExact("y1", 0, -843466793);
								}

							}

							// A crop running past the source's right edge is shifted left by the
							// overshoot. For example, source width 2000, x 1800, width 400 gives
							// 2200 > 2000, so x becomes 1800 - 200 = 1600. The session x1 is
							// shifted by the same rule using its own x1 and width.
							if (PhpComparer.CompareOp(Operators.Add(Operators.GetVariable(context, locals, "def6dbf9ac2da09ee1d3debf5a51873ec6d"), Operators.GetVariable(context, locals, "defeaae26a6fb20ed3ef54fb23bfa0b1fcc")), Operators.GetItem(Operators.GetVariable(context, locals, "defaaa1bd5a30fdcb365fb6e01c9cbad7c1"), 0, Operators.GetItemKinds.Get), false) > 0) {
								Operators.SetVariable(context, locals, "def6dbf9ac2da09ee1d3debf5a51873ec6d", Operators.Subtract(Operators.GetVariable(context, locals, "def6dbf9ac2da09ee1d3debf5a51873ec6d"), PHP.Library.PhpMath.Abs(Operators.Subtract(Operators.GetItem(Operators.GetVariable(context, locals, "defaaa1bd5a30fdcb365fb6e01c9cbad7c1"), 0, Operators.GetItemKinds.Get), Operators.Add(Operators.GetVariable(context, locals, "def6dbf9ac2da09ee1d3debf5a51873ec6d"), Operators.GetVariable(context, locals, "defeaae26a6fb20ed3ef54fb23bfa0b1fcc"))))));
								target = Operators.EnsureVariableIsArray(ref context.AutoGlobals.Session.value);
								if (target != null) {
									target = target.EnsureItemIsArray("imageZoom");
									target?.SetArrayItemExact("x1", Operators.Subtract(Operators.GetItemExact(Operators.GetItemExact(context.AutoGlobals.Session.value, "imageZoom", Operators.GetItemKinds.Get, -1980159262), "x1", Operators.GetItemKinds.Get, -843466792), PHP.Library.PhpMath.Abs(Operators.Subtract(Operators.GetItem(Operators.GetVariable(context, locals, "defaaa1bd5a30fdcb365fb6e01c9cbad7c1"), 0, Operators.GetItemKinds.Get), Operators.Add(Operators.GetItemExact(Operators.GetItemExact(context.AutoGlobals.Session.value, "imageZoom", Operators.GetItemKinds.Get, -1980159262), "x1", Operators.GetItemKinds.Get, -843466792), Operators.GetItemExact(Operators.GetItemExact(context.AutoGlobals.Session.value, "imageZoom", Operators.GetItemKinds.Get, -1980159262), "width", Operators.GetItemKinds.Get, 1910834845))))), -843466792);
								}

							}

							// Same shift for the bottom edge, using source height, crop y and crop
							// height, applied to both the local and the session y1.
							if (PhpComparer.CompareOp(Operators.Add(Operators.GetVariable(context, locals, "def29361885c98c7f19165aa53829149ae4"), Operators.GetVariable(context, locals, "defb435e227d5dd201e1768b2bcb2e0aa81")), Operators.GetItem(Operators.GetVariable(context, locals, "defaaa1bd5a30fdcb365fb6e01c9cbad7c1"), 1, Operators.GetItemKinds.Get), false) > 0) {
								Operators.SetVariable(context, locals, "def29361885c98c7f19165aa53829149ae4", Operators.Subtract(Operators.GetVariable(context, locals, "def29361885c98c7f19165aa53829149ae4"), PHP.Library.PhpMath.Abs(Operators.Subtract(Operators.GetItem(Operators.GetVariable(context, locals, "defaaa1bd5a30fdcb365fb6e01c9cbad7c1"), 1, Operators.GetItemKinds.Get), Operators.Add(Operators.GetVariable(context, locals, "def29361885c98c7f19165aa53829149ae4"), Operators.GetVariable(context, locals, "defb435e227d5dd201e1768b2bcb2e0aa81"))))));
								target = Operators.EnsureVariableIsArray(ref context.AutoGlobals.Session.value);
								if (target != null) {
									target = target.EnsureItemIsArray("imageZoom");
									target?.SetArrayItemExact("y1", Operators.Subtract(Operators.GetItemExact(Operators.GetItemExact(context.AutoGlobals.Session.value, "imageZoom", Operators.GetItemKinds.Get, -1980159262), "y1", Operators.GetItemKinds.Get, -843466793), PHP.Library.PhpMath.Abs(Operators.Subtract(Operators.GetItem(Operators.GetVariable(context, locals, "defaaa1bd5a30fdcb365fb6e01c9cbad7c1"), 1, Operators.GetItemKinds.Get), Operators.Add(Operators.GetItemExact(Operators.GetItemExact(context.AutoGlobals.Session.value, "imageZoom", Operators.GetItemKinds.Get, -1980159262), "y1", Operators.GetItemKinds.Get, -843466793), Operators.GetItemExact(Operators.GetItemExact(context.AutoGlobals.Session.value, "imageZoom", Operators.GetItemKinds.Get, -1980159262), "height", Operators.GetItemKinds.Get, 452723731))))), -843466793);
								}

							}

							// Minimum crop size is the thumbnail size, or picX and picY when
							// keepBoxW or keepBoxH is set. This keeps a crop from being smaller
							// than the area it is shown in.
							Operators.SetVariable(context, locals, "def59f72a0cdff1a509211264b1c3254a49", PHP.Core.PhpVariable.Copy(Operators.GetItem(Operators.GetVariable(context, locals, "defe495173587fb4dcd329f0a4f6dcbac43"), 0, Operators.GetItemKinds.Get), PHP.Core.CopyReason.Unknown));
							Operators.SetVariable(context, locals, "defae88f4aed874dafd8cd65905f8a2fd54", PHP.Core.PhpVariable.Copy(Operators.GetItem(Operators.GetVariable(context, locals, "defe495173587fb4dcd329f0a4f6dcbac43"), 1, Operators.GetItemKinds.Get), PHP.Core.CopyReason.Unknown));
							if (Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "keepBoxW", Operators.GetItemKinds.Get, 1299391104))) {
								Operators.SetVariable(context, locals, "def59f72a0cdff1a509211264b1c3254a49", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "picX", Operators.GetItemKinds.Get, 180541483), PHP.Core.CopyReason.Unknown));
							}

							if (Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "keepBoxH", Operators.GetItemKinds.Get, -185326976))) {
								Operators.SetVariable(context, locals, "defae88f4aed874dafd8cd65905f8a2fd54", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "picY", Operators.GetItemKinds.Get, 2136856619), PHP.Core.CopyReason.Unknown));
							}

							// A crop width not greater than the minimum is raised to it, and equal
							// values also take this branch. For example, 399 against a 400 minimum
							// becomes 400, and session width is updated to match. The next block
							// does the same for height.
							if (!(PhpComparer.CompareOp(Operators.GetVariable(context, locals, "defeaae26a6fb20ed3ef54fb23bfa0b1fcc"), Operators.GetVariable(context, locals, "def59f72a0cdff1a509211264b1c3254a49"), false) > 0)) {
								Operators.SetVariable(context, locals, "defeaae26a6fb20ed3ef54fb23bfa0b1fcc", PHP.Core.PhpVariable.Copy(Operators.GetVariable(context, locals, "def59f72a0cdff1a509211264b1c3254a49"), PHP.Core.CopyReason.Unknown));
								target = Operators.EnsureVariableIsArray(ref context.AutoGlobals.Session.value);
								if (target != null) {
									target = target.EnsureItemIsArray("imageZoom");
									target?.SetArrayItemExact("width", PHP.Core.PhpVariable.Copy(Operators.GetVariable(context, locals, "defeaae26a6fb20ed3ef54fb23bfa0b1fcc"), PHP.Core.CopyReason.Unknown), 1910834845);
								}

							}

							if (!(PhpComparer.CompareOp(Operators.GetVariable(context, locals, "defb435e227d5dd201e1768b2bcb2e0aa81"), Operators.GetVariable(context, locals, "defae88f4aed874dafd8cd65905f8a2fd54"), false) > 0)) {
								Operators.SetVariable(context, locals, "defb435e227d5dd201e1768b2bcb2e0aa81", PHP.Core.PhpVariable.Copy(Operators.GetVariable(context, locals, "defae88f4aed874dafd8cd65905f8a2fd54"), PHP.Core.CopyReason.Unknown));
								target = Operators.EnsureVariableIsArray(ref context.AutoGlobals.Session.value);
								if (target != null) {
									target = target.EnsureItemIsArray("imageZoom");
									target?.SetArrayItemExact("height", PHP.Core.PhpVariable.Copy(Operators.GetVariable(context, locals, "defb435e227d5dd201e1768b2bcb2e0aa81"), PHP.Core.CopyReason.Unknown), 452723731);
								}

							}

							// After the minimum is applied, a crop wider or taller than the source
							// is capped to the source size. For example, a minimum of 400 on a
							// 300-wide source ends at 300. The cap is applied to both the local
							// and the session.
							if (PhpComparer.CompareOp(Operators.GetVariable(context, locals, "defeaae26a6fb20ed3ef54fb23bfa0b1fcc"), Operators.GetItem(Operators.GetVariable(context, locals, "defaaa1bd5a30fdcb365fb6e01c9cbad7c1"), 0, Operators.GetItemKinds.Get), false) > 0) {
								Operators.SetVariable(context, locals, "defeaae26a6fb20ed3ef54fb23bfa0b1fcc", PHP.Core.PhpVariable.Copy(Operators.GetItem(Operators.GetVariable(context, locals, "defaaa1bd5a30fdcb365fb6e01c9cbad7c1"), 0, Operators.GetItemKinds.Get), PHP.Core.CopyReason.Unknown));
								target = Operators.EnsureVariableIsArray(ref context.AutoGlobals.Session.value);
								if (target != null) {
									target = target.EnsureItemIsArray("imageZoom");
									target?.SetArrayItemExact("width", PHP.Core.PhpVariable.Copy(Operators.GetVariable(context, locals, "defeaae26a6fb20ed3ef54fb23bfa0b1fcc"), PHP.Core.CopyReason.Unknown), 1910834845);
								}

							}

							if (PhpComparer.CompareOp(Operators.GetVariable(context, locals, "defb435e227d5dd201e1768b2bcb2e0aa81"), Operators.GetItem(Operators.GetVariable(context, locals, "defaaa1bd5a30fdcb365fb6e01c9cbad7c1"), 1, Operators.GetItemKinds.Get), false) > 0) {
								Operators.SetVariable(context, locals, "defb435e227d5dd201e1768b2bcb2e0aa81", PHP.Core.PhpVariable.Copy(Operators.GetItem(Operators.GetVariable(context, locals, "defaaa1bd5a30fdcb365fb6e01c9cbad7c1"), 1, Operators.GetItemKinds.Get), PHP.Core.CopyReason.Unknown));
								target = Operators.EnsureVariableIsArray(ref context.AutoGlobals.Session.value);
								if (target != null) {
									target = target.EnsureItemIsArray("imageZoom");
									target?.SetArrayItemExact("height", PHP.Core.PhpVariable.Copy(Operators.GetVariable(context, locals, "defb435e227d5dd201e1768b2bcb2e0aa81"), PHP.Core.CopyReason.Unknown), 452723731);
								}

							}

							// With keepBoxW or keepBoxH, the output size follows the crop's aspect
							// so the result fits the fixed box. Both aspect ratios, width/height
							// and height/width, are computed once for the two rules below.
							if (Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "keepBoxW", Operators.GetItemKinds.Get, 1299391104)) || Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "keepBoxH", Operators.GetItemKinds.Get, -185326976))) {
								Operators.SetVariable(context, locals, "defdd78b6d442fea056b51be51cce316767", Operators.Divide(Operators.GetVariable(context, locals, "defeaae26a6fb20ed3ef54fb23bfa0b1fcc"), Operators.GetVariable(context, locals, "defb435e227d5dd201e1768b2bcb2e0aa81")));
								Operators.SetVariable(context, locals, "defd6de18a579abdb2f10b3f1990a29effd", Operators.Divide(Operators.GetVariable(context, locals, "defb435e227d5dd201e1768b2bcb2e0aa81"), Operators.GetVariable(context, locals, "defeaae26a6fb20ed3ef54fb23bfa0b1fcc")));
								// keepBoxW fixes output width at picX, but a crop narrower than
								// the box gets width picX * (1/boxRatio) * cropAspect. For
								// example, picX 600, box 600x300 (ratio 2), crop 400x300 (aspect
								// 1.333) gives 600 * 0.5 * 1.333 = 400.
								if (Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "keepBoxW", Operators.GetItemKinds.Get, 1299391104))) {
									Operators.SetVariable(context, locals, "def4523429f03833b59defa5d240f8732f4", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "picX", Operators.GetItemKinds.Get, 180541483), PHP.Core.CopyReason.Unknown));
									if (PhpComparer.CompareOp(Operators.GetVariable(context, locals, "defdd78b6d442fea056b51be51cce316767"), Operators.GetVariable(context, locals, "defbc768a29e7dc44240123c532901309d4"), false) < 0) {
										Operators.SetVariable(context, locals, "def4523429f03833b59defa5d240f8732f4", Operators.Multiply(Operators.Multiply(Operators.GetVariable(context, locals, "def4523429f03833b59defa5d240f8732f4"), Operators.Divide(1, Operators.GetVariable(context, locals, "defbc768a29e7dc44240123c532901309d4"))), Operators.GetVariable(context, locals, "defdd78b6d442fea056b51be51cce316767")));
									}

								}

								// keepBoxH fixes output height at picY, but a crop wider than the
								// box gets height picY * boxRatio * (cropH/cropW). For example,
								// picY 300, box ratio 1.333, crop 800x300 gives 300 * 1.333 *
								// 0.375 = 150.
								if (Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "keepBoxH", Operators.GetItemKinds.Get, -185326976))) {
									Operators.SetVariable(context, locals, "def8d545f2edda8a203bc8489185c343f1c", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "picY", Operators.GetItemKinds.Get, 2136856619), PHP.Core.CopyReason.Unknown));
									if (PhpComparer.CompareOp(Operators.GetVariable(context, locals, "defdd78b6d442fea056b51be51cce316767"), Operators.GetVariable(context, locals, "defbc768a29e7dc44240123c532901309d4"), false) > 0) {
										Operators.SetVariable(context, locals, "def8d545f2edda8a203bc8489185c343f1c", Operators.Multiply(Operators.Multiply(Operators.GetVariable(context, locals, "def8d545f2edda8a203bc8489185c343f1c"), Operators.GetVariable(context, locals, "defbc768a29e7dc44240123c532901309d4")), Operators.GetVariable(context, locals, "defd6de18a579abdb2f10b3f1990a29effd")));
									}

								}

							}

							// Repeats the zero clamp because the overflow shift can go negative.
							// For example, source width 300, x 50, width 350 gives 400 > 300, so x
							// becomes 50 - 100 = -50, and this resets it to 0 in both the local
							// and the session.
							if (PhpComparer.CompareOp(Operators.GetVariable(context, locals, "def6dbf9ac2da09ee1d3debf5a51873ec6d"), 0, false) < 0) {
								Operators.SetVariable(context, locals, "def6dbf9ac2da09ee1d3debf5a51873ec6d", 0);
								target = Operators.EnsureVariableIsArray(ref context.AutoGlobals.Session.value);
								if (target != null) {
									target = target.EnsureItemIsArray("imageZoom");
									target?.SetArrayItemExact("x1", 0, -843466792);
								}

							}

							if (PhpComparer.CompareOp(Operators.GetVariable(context, locals, "def29361885c98c7f19165aa53829149ae4"), 0, false) < 0) {
								Operators.SetVariable(context, locals, "def29361885c98c7f19165aa53829149ae4", 0);
								target = Operators.EnsureVariableIsArray(ref context.AutoGlobals.Session.value);
								if (target != null) {
									target = target.EnsureItemIsArray("imageZoom");
									target?.SetArrayItemExact("y1", 0, -843466793);
								}

							}

							// The output size may not exceed the source size on either axis. For
							// example, a 600-wide output from a 500-wide source is cut to 500.
							if (PhpComparer.CompareOp(Operators.GetVariable(context, locals, "def4523429f03833b59defa5d240f8732f4"), Operators.GetItem(Operators.GetVariable(context, locals, "defaaa1bd5a30fdcb365fb6e01c9cbad7c1"), 0, Operators.GetItemKinds.Get), false) > 0) {
								Operators.SetVariable(context, locals, "def4523429f03833b59defa5d240f8732f4", PHP.Core.PhpVariable.Copy(Operators.GetItem(Operators.GetVariable(context, locals, "defaaa1bd5a30fdcb365fb6e01c9cbad7c1"), 0, Operators.GetItemKinds.Get), PHP.Core.CopyReason.Unknown));
							}

							if (PhpComparer.CompareOp(Operators.GetVariable(context, locals, "def8d545f2edda8a203bc8489185c343f1c"), Operators.GetItem(Operators.GetVariable(context, locals, "defaaa1bd5a30fdcb365fb6e01c9cbad7c1"), 1, Operators.GetItemKinds.Get), false) > 0) {
								Operators.SetVariable(context, locals, "def8d545f2edda8a203bc8489185c343f1c", PHP.Core.PhpVariable.Copy(Operators.GetItem(Operators.GetVariable(context, locals, "defaaa1bd5a30fdcb365fb6e01c9cbad7c1"), 1, Operators.GetItemKinds.Get), PHP.Core.CopyReason.Unknown));
							}

							// All geometry is rounded, including the thumbnail-size snapshot, so
							// the command line, GD call and cache key use whole numbers.
							Operators.SetVariable(context, locals, "def6dbf9ac2da09ee1d3debf5a51873ec6d", PHP.Library.PhpMath.Round(Convert.ObjectToDouble(Operators.GetVariable(context, locals, "def6dbf9ac2da09ee1d3debf5a51873ec6d"))));
							Operators.SetVariable(context, locals, "def29361885c98c7f19165aa53829149ae4", PHP.Library.PhpMath.Round(Convert.ObjectToDouble(Operators.GetVariable(context, locals, "def29361885c98c7f19165aa53829149ae4"))));
							Operators.SetVariable(context, locals, "defeaae26a6fb20ed3ef54fb23bfa0b1fcc", PHP.Library.PhpMath.Round(Convert.ObjectToDouble(Operators.GetVariable(context, locals, "defeaae26a6fb20ed3ef54fb23bfa0b1fcc"))));
							Operators.SetVariable(context, locals, "defb435e227d5dd201e1768b2bcb2e0aa81", PHP.Library.PhpMath.Round(Convert.ObjectToDouble(Operators.GetVariable(context, locals, "defb435e227d5dd201e1768b2bcb2e0aa81"))));
							value = PHP.Library.PhpMath.Round(Convert.ObjectToDouble(Operators.GetItem(Operators.GetVariable(context, locals, "defe495173587fb4dcd329f0a4f6dcbac43"), 0, Operators.GetItemKinds.Get)));
							temp = Operators.GetVariableUnchecked(context, locals, "defe495173587fb4dcd329f0a4f6dcbac43");
							Operators.SetItem(value, 0, ref temp);
							Operators.SetVariable(context, locals, "defe495173587fb4dcd329f0a4f6dcbac43", temp);
							value = PHP.Library.PhpMath.Round(Convert.ObjectToDouble(Operators.GetItem(Operators.GetVariable(context, locals, "defe495173587fb4dcd329f0a4f6dcbac43"), 1, Operators.GetItemKinds.Get)));
							temp = Operators.GetVariableUnchecked(context, locals, "defe495173587fb4dcd329f0a4f6dcbac43");
							Operators.SetItem(value, 1, ref temp);
							Operators.SetVariable(context, locals, "defe495173587fb4dcd329f0a4f6dcbac43", temp);
							Operators.SetVariable(context, locals, "def4523429f03833b59defa5d240f8732f4", PHP.Library.PhpMath.Round(Convert.ObjectToDouble(Operators.GetVariable(context, locals, "def4523429f03833b59defa5d240f8732f4"))));
							Operators.SetVariable(context, locals, "def8d545f2edda8a203bc8489185c343f1c", PHP.Library.PhpMath.Round(Convert.ObjectToDouble(Operators.GetVariable(context, locals, "def8d545f2edda8a203bc8489185c343f1c"))));
							// An output size exactly one pixel under the box size snaps up to the
							// box size, which absorbs rounding loss from the keepBox scaling. For
							// example, box width 400 and output 399 give 400. The height gets the
							// same correction.
							if (PhpComparer.CompareEq(Operators.GetVariable(context, locals, "def4523429f03833b59defa5d240f8732f4"), Operators.Subtract(Operators.GetVariable(context, locals, "def96509234dfb823faf9764adb959368d0"), 1))) {
								Operators.SetVariable(context, locals, "def4523429f03833b59defa5d240f8732f4", PHP.Core.PhpVariable.Copy(Operators.GetVariable(context, locals, "def96509234dfb823faf9764adb959368d0"), PHP.Core.CopyReason.Unknown));
							}

							if (PhpComparer.CompareEq(Operators.GetVariable(context, locals, "def8d545f2edda8a203bc8489185c343f1c"), Operators.Subtract(Operators.GetVariable(context, locals, "def740eb4a92916e56b704950b0c58cef85"), 1))) {
								Operators.SetVariable(context, locals, "def8d545f2edda8a203bc8489185c343f1c", PHP.Core.PhpVariable.Copy(Operators.GetVariable(context, locals, "def740eb4a92916e56b704950b0c58cef85"), PHP.Core.CopyReason.Unknown));
							}

							// Each value is converted to int in place through its reference,
							// including the two snapshot elements reached with GetItemRef.
							// Concatenation then prints "400", not "400.0", in commands and keys.
							reference = Operators.GetVariableRef(context, locals, "def6dbf9ac2da09ee1d3debf5a51873ec6d");
							value = reference.value;
							PHP.Library.PhpVariables.SetType(ref value, "int");
							reference.value = value;
							reference = Operators.GetVariableRef(context, locals, "def29361885c98c7f19165aa53829149ae4");
							value = reference.value;
							PHP.Library.PhpVariables.SetType(ref value, "int");
							reference.value = value;
							reference = Operators.GetVariableRef(context, locals, "defeaae26a6fb20ed3ef54fb23bfa0b1fcc");
							value = reference.value;
							PHP.Library.PhpVariables.SetType(ref value, "int");
							reference.value = value;
							reference = Operators.GetVariableRef(context, locals, "defb435e227d5dd201e1768b2bcb2e0aa81");
							value = reference.value;
							PHP.Library.PhpVariables.SetType(ref value, "int");
							reference.value = value;
							temp = Operators.GetVariableUnchecked(context, locals, "defe495173587fb4dcd329f0a4f6dcbac43");
							reference = Operators.GetItemRef(0, ref temp);
							Operators.SetVariable(context, locals, "defe495173587fb4dcd329f0a4f6dcbac43", temp);
							value = reference.value;
							PHP.Library.PhpVariables.SetType(ref value, "int");
							reference.value = value;
							temp = Operators.GetVariableUnchecked(context, locals, "defe495173587fb4dcd329f0a4f6dcbac43");
							reference = Operators.GetItemRef(1, ref temp);
							Operators.SetVariable(context, locals, "defe495173587fb4dcd329f0a4f6dcbac43", temp);
							value = reference.value;
							PHP.Library.PhpVariables.SetType(ref value, "int");
							reference.value = value;
							reference = Operators.GetVariableRef(context, locals, "def4523429f03833b59defa5d240f8732f4");
							value = reference.value;
							PHP.Library.PhpVariables.SetType(ref value, "int");
							reference.value = value;
							reference = Operators.GetVariableRef(context, locals, "def8d545f2edda8a203bc8489185c343f1c");
							value = reference.value;
							PHP.Library.PhpVariables.SetType(ref value, "int");
							reference.value = value;
							// Resize option, for example " -resize 400x300 " followed by
							// GetStripOption(zoom). The watermark branches of the command route
							// reuse it: it is replaced in the stitched case and extended in the
							// crop case.
							Operators.SetVariable(context, locals, "def235cbd54f491ef33da7fd4808cfde6e6", Operators.Concat(new object[]{ " -resize ", Operators.GetVariable(context, locals, "def4523429f03833b59defa5d240f8732f4"), "x", Operators.GetVariable(context, locals, "def8d545f2edda8a203bc8489185c343f1c"), " ", PHP.Core.PhpVariable.Copy(this.GetStripOption(context, Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1")), PHP.Core.CopyReason.PassedByCopy), " " }));
							// A crop at least as large as the source on both axes means the whole
							// image is in view. The thumbnail is returned directly and nothing is
							// rendered. For example, a 2000x1500 crop on a 2000x1500 source takes
							// this branch.
							if (PhpComparer.CompareOp(Operators.GetVariable(context, locals, "defeaae26a6fb20ed3ef54fb23bfa0b1fcc"), Operators.GetItem(Operators.GetVariable(context, locals, "defaaa1bd5a30fdcb365fb6e01c9cbad7c1"), 0, Operators.GetItemKinds.Get), false) >= 0 && PhpComparer.CompareOp(Operators.GetVariable(context, locals, "defb435e227d5dd201e1768b2bcb2e0aa81"), Operators.GetItem(Operators.GetVariable(context, locals, "defaaa1bd5a30fdcb365fb6e01c9cbad7c1"), 1, Operators.GetItemKinds.Get), false) >= 0) {
								// Thumbnail URL: config thumbs + md5path(orgImgName,
								// subfolderStructure) + snapshot thumbnail name.
								Operators.SetVariable(context, locals, "def50715bff4e21b70cb54c15480ed8f774", Operators.Concat(new object[]{ Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "thumbs", Operators.GetItemKinds.Get, 60305957), PHP.Core.PhpVariable.Copy(this.md5path(context, Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "orgImgName", Operators.GetItemKinds.Get, 1527862276), Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "subfolderStructure", Operators.GetItemKinds.Get, -338540020)), PHP.Core.CopyReason.PassedByCopy), Operators.GetVariable(context, locals, "deffdbb41f58d4d1bde6aae4517bb5703fb") }));
								// Unless tile loading is on with the flag cleared, the client gets
								// a full reset. Dimensions are dropped, both image URLs point at
								// the thumbnail, and the callback runs the demo notice, watermark
								// and extra script, clears tiles and restores the switch. It then
								// resets the session over ajax when the client uses sessions, and
								// finally restarts either the crop area or the crop tool.
								if (!(Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "pyrLoadTiles", Operators.GetItemKinds.Get, -65281423)) && !Convert.ObjectToBoolean(Operators.GetVariable(context, locals, "def0184452ddfe8ed696315416009e70618")))) {
									Operators.SetVariable(context, locals, "def243e89bfcd6c8835f0b91f322bb2487e", Operators.Concat(new object[]{ " ;jQuery.fn.axZm.deleteDimensions();jQuery.axZm.zoomedImage='", Operators.GetVariable(context, locals, "def50715bff4e21b70cb54c15480ed8f774"), "';jQuery.axZm.returnedImage='", Operators.GetVariable(context, locals, "def50715bff4e21b70cb54c15480ed8f774"), "';window.axZm_clbZoom=function(){", PHP.Core.PhpVariable.Copy(this.RenderDemoNotice(context, Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1")), PHP.Core.CopyReason.PassedByCopy), " ", PHP.Core.PhpVariable.Copy(this.RenderWatermark(context, Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1")), PHP.Core.CopyReason.PassedByCopy), " ", PHP.Core.PhpVariable.Copy(this.RenderExtraScript(context, Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1")), PHP.Core.CopyReason.PassedByCopy), " jQuery.fn.axZm.clearTiles();jQuery.fn.axZm.restoreForcedSwitch();", PHP.Core.PhpVariable.Copy(this.RenderWatermark(context, Arg.Default), PHP.Core.CopyReason.PassedByCopy), " if(jQuery.axZm.useSess){jQuery.ajax({url: jQuery.axZm.zoomLoadSess,data: \"resetSess=1&\"+jQuery.axZm.parToPass,dataType: \"script\",type: jQuery.axZm.postMode ? \"POST\" : \"GET\",cache: false,complete: function(){jQuery.fn.axZm.zoomResetSession();if(jQuery.axZm.cropSwitched){jQuery('#'+jQuery.axZm.overLayer).css('cursor','crosshair');jQuery.fn.axZm.areaRestart();}else{jQuery.fn.axZm.aktCrop(true);}}});}else{jQuery.fn.axZm.zoomResetSession();if(jQuery.axZm.cropSwitched){jQuery('#'+jQuery.axZm.overLayer).css('cursor','crosshair');jQuery.fn.axZm.areaRestart();}else{jQuery.fn.axZm.aktCrop(true);}}}" }));
								}
								else {
									// Tile loading with the flag cleared gets only a callback
									// built from the demo notice, the watermark and the extra
									// script.
									Operators.SetVariable(context, locals, "def243e89bfcd6c8835f0b91f322bb2487e", Operators.Concat(new object[]{ " ;window.axZm_clbZoom=function(){", PHP.Core.PhpVariable.Copy(this.RenderDemoNotice(context, Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1")), PHP.Core.CopyReason.PassedByCopy), " ", PHP.Core.PhpVariable.Copy(this.RenderWatermark(context, Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1")), PHP.Core.CopyReason.PassedByCopy), " ", PHP.Core.PhpVariable.Copy(this.RenderExtraScript(context, Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1")), PHP.Core.CopyReason.PassedByCopy), "};" }));
								}

								Operators.SetVariable(context, locals, "defdfcc8543a0c1211e665c53c48dff44e9", Operators.Append(Operators.GetVariable(context, locals, "defdfcc8543a0c1211e665c53c48dff44e9"), Operators.GetVariable(context, locals, "def243e89bfcd6c8835f0b91f322bb2487e")));
								context.Stack.AddFrame(Operators.GetVariableRef(context, locals, "defdfcc8543a0c1211e665c53c48dff44e9"), "Normal", true, false);
								Operators.SetVariable(context, locals, "defc13350cb0e0fe9c68259b42fd548c945", Operators.New(Convert.StringToTypeDesc("JavaScriptPacker", ResolveTypeFlags.UseAutoload | ResolveTypeFlags.ThrowErrors, TypeDesc, context, null, null), TypeDesc, context, null));
								// The pushed frame supplies the JavaScriptPacker construction
								// arguments. The value returned through the cached call site on
								// that object is the result.
								result = CallSiteCache.iq.Target.Invoke(CallSiteCache.iq, Operators.GetVariable(context, locals, "defc13350cb0e0fe9c68259b42fd548c945"), context);
							}
							else {
								// Needs-render flag. It starts true and is cleared only by a cache
								// hit whose file still exists. Pyramid, tiles and rendering all
								// run only while it is true.
								Operators.SetVariable(context, locals, "def0c1205f714ed941ea8cc3cd74104ac0b", true);
								// In tile-loading mode the whole render block is skipped and the
								// returned image is config icon + "empty.gif".
								if (!Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "pyrLoadTiles", Operators.GetItemKinds.Get, -65281423))) {
									if (Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "cache", Operators.GetItemKinds.Get, -1600024397))) {
										// The cache key is "width|height|x|y" of the final integer
										// crop under session imageZoom.cache[sourceName]. For
										// example, "400|300|100|50". QuietGet avoids notices when
										// the levels do not exist yet.
										if (Operators.GetItem(Operators.GetItem(Operators.GetItemExact(Operators.GetItemExact(context.AutoGlobals.Session.value, "imageZoom", Operators.GetItemKinds.QuietGet, -1980159262), "cache", Operators.GetItemKinds.QuietGet, -1600024397), Operators.GetVariable(context, locals, "defd560df1ee6ac90170138f61d7e9fec38"), Operators.GetItemKinds.QuietGet), Operators.Concat(new object[]{ Operators.GetVariable(context, locals, "defeaae26a6fb20ed3ef54fb23bfa0b1fcc"), "|", Operators.GetVariable(context, locals, "defb435e227d5dd201e1768b2bcb2e0aa81"), "|", Operators.GetVariable(context, locals, "def6dbf9ac2da09ee1d3debf5a51873ec6d"), "|", Operators.GetVariable(context, locals, "def29361885c98c7f19165aa53829149ae4") }), Operators.GetItemKinds.Isset) != null) {
											Operators.SetVariable(context, locals, "def40eb4a5e6e4583ebf0804fd78bc96ffc", PHP.Core.PhpVariable.Copy(Operators.GetItem(Operators.GetItem(Operators.GetItemExact(Operators.GetItemExact(context.AutoGlobals.Session.value, "imageZoom", Operators.GetItemKinds.Get, -1980159262), "cache", Operators.GetItemKinds.Get, -1600024397), Operators.GetVariable(context, locals, "defd560df1ee6ac90170138f61d7e9fec38"), Operators.GetItemKinds.Get), Operators.Concat(new object[]{ Operators.GetVariable(context, locals, "defeaae26a6fb20ed3ef54fb23bfa0b1fcc"), "|", Operators.GetVariable(context, locals, "defb435e227d5dd201e1768b2bcb2e0aa81"), "|", Operators.GetVariable(context, locals, "def6dbf9ac2da09ee1d3debf5a51873ec6d"), "|", Operators.GetVariable(context, locals, "def29361885c98c7f19165aa53829149ae4") }), Operators.GetItemKinds.Get), PHP.Core.CopyReason.Unknown));
											// A hit counts only if the cached file is still in
											// tempDir. The URL, file name and temp path then
											// switch to the cached file, so the size and dimension
											// steps below read it.
											if (PHP.Library.PhpFile.Exists(Convert.ObjectToString(Operators.Concat(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "tempDir", Operators.GetItemKinds.Get, -1080734105), Operators.GetVariable(context, locals, "def40eb4a5e6e4583ebf0804fd78bc96ffc"))))) {
												Operators.SetVariable(context, locals, "def50715bff4e21b70cb54c15480ed8f774", Operators.Concat(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "temp", Operators.GetItemKinds.Get, 1929518213), Operators.GetVariable(context, locals, "def40eb4a5e6e4583ebf0804fd78bc96ffc")));
												Operators.SetVariable(context, locals, "defc9db0d9cdbf3dab7ae304d2b8fe6f5d8", PHP.Core.PhpVariable.Copy(Operators.GetVariable(context, locals, "def40eb4a5e6e4583ebf0804fd78bc96ffc"), PHP.Core.CopyReason.Unknown));
												Operators.SetVariable(context, locals, "def87f85f26c826cf7ccb2ae98bfde24d56", Operators.Concat(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "tempDir", Operators.GetItemKinds.Get, -1080734105), Operators.GetVariable(context, locals, "defc9db0d9cdbf3dab7ae304d2b8fe6f5d8")));
												Operators.SetVariable(context, locals, "def0c1205f714ed941ea8cc3cd74104ac0b", false);
											}
											else {
												// A cache entry whose file is gone triggers a new
												// render under the freshly generated temp name.
												Operators.SetVariable(context, locals, "def0c1205f714ed941ea8cc3cd74104ac0b", true);
											}

										}

									}

									// Pyramid route: GetPyramidSource gets picDir, gPyramidDir,
									// the name, the output size, the crop, gPyramidSel and im. The
									// result key is unset first so an earlier value cannot remain
									// when the call returns empty.
									if (Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "gPyramid", Operators.GetItemKinds.Get, 1309984168)) && Convert.ObjectToBoolean(Operators.GetVariable(context, locals, "def0c1205f714ed941ea8cc3cd74104ac0b"))) {
										PhpArray pyramidParameters = new PhpArray(0, 10);
										pyramidParameters.SetArrayItemExact("picDir", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "picDir", Operators.GetItemKinds.Get, -2051042536), PHP.Core.CopyReason.Unknown), -2051042536);
										pyramidParameters.SetArrayItemExact("pyramidDir", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "gPyramidDir", Operators.GetItemKinds.Get, -250272226), PHP.Core.CopyReason.Unknown), 1893852050);
										pyramidParameters.SetArrayItemExact("fileName", PHP.Core.PhpVariable.Copy(Operators.GetVariable(context, locals, "defd560df1ee6ac90170138f61d7e9fec38"), PHP.Core.CopyReason.Unknown), 1969920661);
										PhpArray pyramidOutputSize = new PhpArray(2, 0);
										pyramidOutputSize.AddToEnd(PHP.Core.PhpVariable.Copy(Operators.GetVariable(context, locals, "def4523429f03833b59defa5d240f8732f4"), PHP.Core.CopyReason.Unknown));
										pyramidOutputSize.AddToEnd(PHP.Core.PhpVariable.Copy(Operators.GetVariable(context, locals, "def8d545f2edda8a203bc8489185c343f1c"), PHP.Core.CopyReason.Unknown));
										pyramidParameters.SetArrayItemExact("outputSize", pyramidOutputSize, -729815451);
										pyramidParameters.SetArrayItemExact("x1", PHP.Core.PhpVariable.Copy(Operators.GetVariable(context, locals, "def6dbf9ac2da09ee1d3debf5a51873ec6d"), PHP.Core.CopyReason.Unknown), -843466792);
										pyramidParameters.SetArrayItemExact("y1", PHP.Core.PhpVariable.Copy(Operators.GetVariable(context, locals, "def29361885c98c7f19165aa53829149ae4"), PHP.Core.CopyReason.Unknown), -843466793);
										pyramidParameters.SetArrayItemExact("width", PHP.Core.PhpVariable.Copy(Operators.GetVariable(context, locals, "defeaae26a6fb20ed3ef54fb23bfa0b1fcc"), PHP.Core.CopyReason.Unknown), 1910834845);
										pyramidParameters.SetArrayItemExact("height", PHP.Core.PhpVariable.Copy(Operators.GetVariable(context, locals, "defb435e227d5dd201e1768b2bcb2e0aa81"), PHP.Core.CopyReason.Unknown), 452723731);
										pyramidParameters.SetArrayItemExact("selFaktor", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "gPyramidSel", Operators.GetItemKinds.Get, 1624725785), PHP.Core.CopyReason.Unknown), 1703577971);
										pyramidParameters.SetArrayItemExact("im", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "im", Operators.GetItemKinds.Get, -840058937), PHP.Core.CopyReason.Unknown), -840058937);
										Operators.SetVariable(context, locals, "def11d8c28a64490a987612f2332502467f", pyramidParameters);
										Operators.UnsetVariable(context, locals, "def0cc175b9c0f1b6a831c399e269772661");
										Operators.SetVariable(context, locals, "def0cc175b9c0f1b6a831c399e269772661", PHP.Core.PhpVariable.Copy(this.GetPyramidSource(context, Operators.GetVariable(context, locals, "def11d8c28a64490a987612f2332502467f"), Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1")), PHP.Core.CopyReason.PassedByCopy));
										// A non-empty pyramid result replaces the crop x, y, width
										// and height and the source path with its own x1, y1,
										// width, height and sourceFile. Rendering then reads from
										// that file with those coordinates.
										if (!PHP.Core.PhpVariable.IsEmpty(Operators.GetVariableUnchecked(context, locals, "def0cc175b9c0f1b6a831c399e269772661"))) {
											Operators.SetVariable(context, locals, "def6dbf9ac2da09ee1d3debf5a51873ec6d", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetVariable(context, locals, "def0cc175b9c0f1b6a831c399e269772661"), "x1", Operators.GetItemKinds.Get, -843466792), PHP.Core.CopyReason.Unknown));
											Operators.SetVariable(context, locals, "def29361885c98c7f19165aa53829149ae4", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetVariable(context, locals, "def0cc175b9c0f1b6a831c399e269772661"), "y1", Operators.GetItemKinds.Get, -843466793), PHP.Core.CopyReason.Unknown));
											Operators.SetVariable(context, locals, "defeaae26a6fb20ed3ef54fb23bfa0b1fcc", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetVariable(context, locals, "def0cc175b9c0f1b6a831c399e269772661"), "width", Operators.GetItemKinds.Get, 1910834845), PHP.Core.CopyReason.Unknown));
											Operators.SetVariable(context, locals, "defb435e227d5dd201e1768b2bcb2e0aa81", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetVariable(context, locals, "def0cc175b9c0f1b6a831c399e269772661"), "height", Operators.GetItemKinds.Get, 452723731), PHP.Core.CopyReason.Unknown));
											Operators.SetVariable(context, locals, "def5a5dd4fd29235b1438d822b2a353c386", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetVariable(context, locals, "def0cc175b9c0f1b6a831c399e269772661"), "sourceFile", Operators.GetItemKinds.Get, 1438457344), PHP.Core.CopyReason.Unknown));
										}

									}
									else if (Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "pyrTiles", Operators.GetItemKinds.Get, -1433780150)) && PHP.Library.PhpFile.IsDirectory(Convert.ObjectToString(Operators.Concat(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "pyrTilesDir", Operators.GetItemKinds.Get, 1361566908), PHP.Core.PhpVariable.Copy(this.GetTextBeforeLast(context, ".", Operators.GetVariable(context, locals, "defd560df1ee6ac90170138f61d7e9fec38")), PHP.Core.CopyReason.PassedByCopy)))) && Convert.ObjectToBoolean(Operators.GetVariable(context, locals, "def0c1205f714ed941ea8cc3cd74104ac0b"))) {
										// Stitched flag, false until GetTileRoot reports
										// zoomStitched. It decides which render commands run and
										// whether the result is saved.
										Operators.SetVariable(context, locals, "defb7549331e3116a1693c1df3fbbce82a1", false);
										PhpArray tileParameters = new PhpArray(0, 19);
										tileParameters.SetArrayItemExact("picDir", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "picDir", Operators.GetItemKinds.Get, -2051042536), PHP.Core.CopyReason.Unknown), -2051042536);
										tileParameters.SetArrayItemExact("pyrTilesDir", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "pyrTilesDir", Operators.GetItemKinds.Get, 1361566908), PHP.Core.CopyReason.Unknown), 1361566908);
										tileParameters.SetArrayItemExact("fileName", PHP.Core.PhpVariable.Copy(Operators.GetVariable(context, locals, "defd560df1ee6ac90170138f61d7e9fec38"), PHP.Core.CopyReason.Unknown), 1969920661);
										tileParameters.SetArrayItemExact("dstFile", PHP.Core.PhpVariable.Copy(Operators.GetVariable(context, locals, "def87f85f26c826cf7ccb2ae98bfde24d56"), PHP.Core.CopyReason.Unknown), -289079188);
										PhpArray tileOutputSize = new PhpArray(2, 0);
										tileOutputSize.AddToEnd(PHP.Core.PhpVariable.Copy(Operators.GetVariable(context, locals, "def4523429f03833b59defa5d240f8732f4"), PHP.Core.CopyReason.Unknown));
										tileOutputSize.AddToEnd(PHP.Core.PhpVariable.Copy(Operators.GetVariable(context, locals, "def8d545f2edda8a203bc8489185c343f1c"), PHP.Core.CopyReason.Unknown));
										tileParameters.SetArrayItemExact("outputSize", tileOutputSize, -729815451);
										tileParameters.SetArrayItemExact("x1", PHP.Core.PhpVariable.Copy(Operators.GetVariable(context, locals, "def6dbf9ac2da09ee1d3debf5a51873ec6d"), PHP.Core.CopyReason.Unknown), -843466792);
										tileParameters.SetArrayItemExact("y1", PHP.Core.PhpVariable.Copy(Operators.GetVariable(context, locals, "def29361885c98c7f19165aa53829149ae4"), PHP.Core.CopyReason.Unknown), -843466793);
										tileParameters.SetArrayItemExact("width", PHP.Core.PhpVariable.Copy(Operators.GetVariable(context, locals, "defeaae26a6fb20ed3ef54fb23bfa0b1fcc"), PHP.Core.CopyReason.Unknown), 1910834845);
										tileParameters.SetArrayItemExact("height", PHP.Core.PhpVariable.Copy(Operators.GetVariable(context, locals, "defb435e227d5dd201e1768b2bcb2e0aa81"), PHP.Core.CopyReason.Unknown), 452723731);
										tileParameters.SetArrayItemExact("prog", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "pyrStitchProg", Operators.GetItemKinds.Get, -956299970), PHP.Core.CopyReason.Unknown), 844170687);
										tileParameters.SetArrayItemExact("imLimits", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "pyrStitchImLimit", Operators.GetItemKinds.Get, 840374148), PHP.Core.CopyReason.Unknown), -626414894);
										tileParameters.SetArrayItemExact("imPath", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "imPath", Operators.GetItemKinds.Get, 1399084899), PHP.Core.CopyReason.Unknown), 1399084899);
										// Quality for the tiles: qualPng when the output extension
										// is png, otherwise qual. Later reads of qual for
										// rendering can see a value changed by the qualRange step.
										tileParameters.SetArrayItemExact("qual", PHP.Core.PhpVariable.Copy(!PhpComparer.CompareEq(Operators.GetVariable(context, locals, "defe3e891a648dafa91f652674a94d7e8d0"), "png") ? Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "qual", Operators.GetItemKinds.Get, 1962143476) : Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "qualPng", Operators.GetItemKinds.Get, 260934275), PHP.Core.CopyReason.Unknown), 1962143476);
										tileParameters.SetArrayItemExact("wtrmrk", false, 470668221);
										tileParameters.SetArrayItemExact("qualRange", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "qualRange", Operators.GetItemKinds.Get, 101629923), PHP.Core.CopyReason.Unknown), 101629923);
										// Speed comes from query kb as an integer, or 0 when
										// absent.
										tileParameters.SetArrayItemExact("speed", PHP.Library.PhpVariables.IntVal(Operators.GetItemExact(context.AutoGlobals.Get.value, "kb", Operators.GetItemKinds.Get, -840386619)), -738165832);
										tileParameters.SetArrayItemExact("selFaktor", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "pyrStitchSel", Operators.GetItemKinds.Get, 1209921911), PHP.Core.CopyReason.Unknown), 1703577971);
										tileParameters.SetArrayItemExact("autoDetect", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "pyrAutoDetect", Operators.GetItemKinds.Get, -1957975521), PHP.Core.CopyReason.Unknown), -852031274);
										tileParameters.SetArrayItemExact("returnScript", PHP.Core.PhpVariable.Copy(Operators.GetVariable(context, locals, "de37ad36c2d57c1a43a48f9872f144d5c01"), PHP.Core.CopyReason.Unknown), 2146680524);
										Operators.SetVariable(context, locals, "def11d8c28a64490a987612f2332502467f", tileParameters);
										// Watermarking is requested from GetTileRoot when config
										// watermark or text is truthy. The key was preset to false
										// above.
										if (Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "watermark", Operators.GetItemKinds.Get, -199701870)) || Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "text", Operators.GetItemKinds.Get, -307131442))) {
											temp = Operators.GetVariableUnchecked(context, locals, "def11d8c28a64490a987612f2332502467f");
											Operators.SetItemExact(true, "wtrmrk", ref temp, 470668221);
											Operators.SetVariable(context, locals, "def11d8c28a64490a987612f2332502467f", temp);
										}

										// ConfigureErrorReporting receives config tileSize before
										// GetTileRoot runs.
										this.ConfigureErrorReporting(context, Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "tileSize", Operators.GetItemKinds.Get, -308098975));
										Operators.UnsetVariable(context, locals, "def0cc175b9c0f1b6a831c399e269772661");
										Operators.SetVariable(context, locals, "def0cc175b9c0f1b6a831c399e269772661", PHP.Core.PhpVariable.Copy(this.GetTileRoot(context, Operators.GetVariable(context, locals, "def11d8c28a64490a987612f2332502467f"), Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1")), PHP.Core.CopyReason.PassedByCopy));
										// A non-empty stitch result supplies the stitch time, the
										// stitched flag and a script fragment. The fragment is
										// appended to the accumulator ahead of the callback.
										if (!PHP.Core.PhpVariable.IsEmpty(Operators.GetVariableUnchecked(context, locals, "def0cc175b9c0f1b6a831c399e269772661"))) {
											Operators.SetVariable(context, locals, "defb267c3f4f6a60d77cd5cc2092df1e5ba", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetVariable(context, locals, "def0cc175b9c0f1b6a831c399e269772661"), "totalTimeStitch", Operators.GetItemKinds.Get, -1189799940), PHP.Core.CopyReason.Unknown));
											Operators.SetVariable(context, locals, "defb7549331e3116a1693c1df3fbbce82a1", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetVariable(context, locals, "def0cc175b9c0f1b6a831c399e269772661"), "zoomStitched", Operators.GetItemKinds.Get, -796652333), PHP.Core.CopyReason.Unknown));
											Operators.SetVariable(context, locals, "def8211e7645eef703c84e0735f342c1c4b", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetVariable(context, locals, "def0cc175b9c0f1b6a831c399e269772661"), "jsStitched", Operators.GetItemKinds.Get, -1894122806), PHP.Core.CopyReason.Unknown));
											Operators.SetVariable(context, locals, "defdfcc8543a0c1211e665c53c48dff44e9", Operators.Append(Operators.GetVariable(context, locals, "defdfcc8543a0c1211e665c53c48dff44e9"), Operators.GetVariable(context, locals, "def8211e7645eef703c84e0735f342c1c4b")));
										}

									}

									if (Convert.ObjectToBoolean(Operators.GetVariable(context, locals, "def0c1205f714ed941ea8cc3cd74104ac0b"))) {
										// With config qualRange set and a non-zero kb,
										// ComputeScaledValue maps kb into a quality. A truthy
										// result overwrites config qual, which the quality
										// arguments below read.
										if (Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "qualRange", Operators.GetItemKinds.Get, 101629923)) && Convert.ObjectToBoolean(PHP.Library.PhpVariables.IntVal(Operators.GetItemExact(context.AutoGlobals.Get.value, "kb", Operators.GetItemKinds.Get, -840386619)))) {
											Operators.SetVariable(context, locals, "deff89c7f6c977938cebdf365d091ebb857", PHP.Core.PhpVariable.Copy(this.ComputeScaledValue(context, Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "qualRange", Operators.GetItemKinds.Get, 101629923), PHP.Library.PhpVariables.IntVal(Operators.GetItemExact(context.AutoGlobals.Get.value, "kb", Operators.GetItemKinds.Get, -840386619))), PHP.Core.CopyReason.PassedByCopy));
											if (Convert.ObjectToBoolean(Operators.GetVariable(context, locals, "deff89c7f6c977938cebdf365d091ebb857"))) {
												temp = Operators.GetVariableUnchecked(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1");
												target = Operators.EnsureVariableIsArray(ref temp);
												Operators.SetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1", temp);
												if (target != null) {
													target = target.EnsureItemIsArray("config");
													target?.SetArrayItemExact("qual", PHP.Core.PhpVariable.Copy(Operators.GetVariable(context, locals, "deff89c7f6c977938cebdf365d091ebb857"), PHP.Core.CopyReason.Unknown), 1962143476);
												}

											}

										}

										// Command-line route when config im is truthy; the else
										// branch uses GD.
										if (Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "im", Operators.GetItemKinds.Get, -840058937))) {
											Operators.SetVariable(context, locals, "def25bf82befa1e206e48ffead30462ff19", "");
											Operators.SetVariable(context, locals, "deff6d7022d02ebecf3d3b12aacad4ef7a3", "");
											value = Operators.GetVariable(context, locals, "def32b4ce08167921f74401a56b34c2e022");
											// Extensions listed in alphaImageTypes get
											// "-background '<GetPngBackgroundColor>' -flatten ". A
											// png output with config pngKeepTransp drops it again
											// to keep transparency.
											temp = Operators.GetObjectFieldDirect(this, alphaImageTypes, "defdd57219f31174bf69d9c1ac47fbea474", TypeDesc, false);
											if (temp != null && !(temp is PhpArray)) {
												PhpException.InvalidImplicitCast(temp, "array", "in_array");
												found = false;
											}
											else {
												found = PhpArrays.InArray(value, (PhpArray)temp);
											}
											if (found) {
												Operators.SetVariable(context, locals, "def25bf82befa1e206e48ffead30462ff19", Operators.Concat(new object[]{ "-background '", PHP.Core.PhpVariable.Copy(this.GetPngBackgroundColor(context, Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1")), PHP.Core.CopyReason.PassedByCopy), "' -flatten " }));
											}

											if (PhpComparer.CompareEq(Operators.GetVariable(context, locals, "defe3e891a648dafa91f652674a94d7e8d0"), "png") && Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "pngKeepTransp", Operators.GetItemKinds.Get, 934993284))) {
												Operators.SetVariable(context, locals, "def25bf82befa1e206e48ffead30462ff19", "");
											}

											// For psd sources, "[0]" is appended to the source
											// path inside the quotes of the command.
											if (PhpComparer.CompareEq(Operators.GetVariable(context, locals, "def32b4ce08167921f74401a56b34c2e022"), "psd")) {
												Operators.SetVariable(context, locals, "deff6d7022d02ebecf3d3b12aacad4ef7a3", "[0]");
											}

											// BuildQualityArg receives the output extension and
											// qualPng for png output, qual otherwise.
											Operators.SetVariable(context, locals, "defd66636b253cb346dbb6240e30def3618", PHP.Core.PhpVariable.Copy(this.BuildQualityArg(context, Operators.GetVariable(context, locals, "defe3e891a648dafa91f652674a94d7e8d0"), !PhpComparer.CompareEq(Operators.GetVariable(context, locals, "defe3e891a648dafa91f652674a94d7e8d0"), "png") ? Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "qual", Operators.GetItemKinds.Get, 1962143476) : Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "qualPng", Operators.GetItemKinds.Get, 260934275)), PHP.Core.CopyReason.PassedByCopy));
											// Stitched result with watermark or text: the temp
											// file is both input and output. ComposeWatermark's
											// options replace the resize string, so only limits,
											// watermark and quality are applied. A stitched result
											// without watermark runs no command.
											if (Convert.ObjectToBoolean(Operators.GetVariable(context, locals, "defb7549331e3116a1693c1df3fbbce82a1")) && (Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "watermark", Operators.GetItemKinds.Get, -199701870)) || Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "text", Operators.GetItemKinds.Get, -307131442)))) {
												Operators.SetVariable(context, locals, "def235cbd54f491ef33da7fd4808cfde6e6", PHP.Core.PhpVariable.Copy(this.ComposeWatermark(context, Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), Operators.GetVariable(context, locals, "def4523429f03833b59defa5d240f8732f4"), Operators.GetVariable(context, locals, "def8d545f2edda8a203bc8489185c343f1c"), Operators.GetItemExact(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "wtrmrk", Operators.GetItemKinds.Get, 470668221), "initPicFill", Operators.GetItemKinds.Get, -1668759035), Operators.GetItemExact(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "wtrmrk", Operators.GetItemKinds.Get, 470668221), "initPicFile", Operators.GetItemKinds.Get, 1416354680), Operators.GetItemExact(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "wtrmrk", Operators.GetItemKinds.Get, 470668221), "initPicStretch", Operators.GetItemKinds.Get, -1513611757)), PHP.Core.CopyReason.PassedByCopy));
												Operators.SetVariable(context, locals, "defcb427738a5c5903f5f88cfcd91b8ffe3", PHP.Core.PhpVariable.Copy(this.BuildLimitArgs(context, Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "imLimit", Operators.GetItemKinds.Get, 743746258), new PhpArray(0, 0)), PHP.Core.CopyReason.PassedByCopy));
												Operators.SetVariable(context, locals, "def8d6dbf5763515687d1f643c934f7eb20", Operators.Concat(new object[]{ PHP.Core.PhpVariable.Copy(this.whichConvert(context, Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "imPath", Operators.GetItemKinds.Get, 1399084899)), PHP.Core.CopyReason.PassedByCopy), " ", Operators.GetVariable(context, locals, "defcb427738a5c5903f5f88cfcd91b8ffe3"), " '", Operators.GetVariable(context, locals, "def87f85f26c826cf7ccb2ae98bfde24d56"), "' +repage ", Operators.GetVariable(context, locals, "def235cbd54f491ef33da7fd4808cfde6e6"), " ", Operators.GetVariable(context, locals, "defd66636b253cb346dbb6240e30def3618"), " '", Operators.GetVariable(context, locals, "def87f85f26c826cf7ccb2ae98bfde24d56"), "'" }));
												// NormalizeQuotes(zoom, command) rewrites the
												// finished command before Shell.Exec runs it. The
												// command's output is not read.
												Operators.SetVariable(context, locals, "def8d6dbf5763515687d1f643c934f7eb20", PHP.Core.PhpVariable.Copy(this.NormalizeQuotes(context, Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), Operators.GetVariable(context, locals, "def8d6dbf5763515687d1f643c934f7eb20")), PHP.Core.CopyReason.PassedByCopy));
												PHP.Library.Shell.Exec(Convert.ObjectToString(Operators.GetVariable(context, locals, "def8d6dbf5763515687d1f643c934f7eb20")));
											}
											else if (!Convert.ObjectToBoolean(Operators.GetVariable(context, locals, "defb7549331e3116a1693c1df3fbbce82a1"))) {
												if (Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "watermark", Operators.GetItemKinds.Get, -199701870)) || Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "text", Operators.GetItemKinds.Get, -307131442))) {
													temp = PHP.Core.PhpVariable.Copy(this.ComposeWatermark(context, Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), Operators.GetVariable(context, locals, "def4523429f03833b59defa5d240f8732f4"), Operators.GetVariable(context, locals, "def8d545f2edda8a203bc8489185c343f1c"), Operators.GetItemExact(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "wtrmrk", Operators.GetItemKinds.Get, 470668221), "initPicFill", Operators.GetItemKinds.Get, -1668759035), Operators.GetItemExact(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "wtrmrk", Operators.GetItemKinds.Get, 470668221), "initPicFile", Operators.GetItemKinds.Get, 1416354680), Operators.GetItemExact(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "wtrmrk", Operators.GetItemKinds.Get, 470668221), "initPicStretch", Operators.GetItemKinds.Get, -1513611757)), PHP.Core.CopyReason.PassedByCopy);
													Operators.SetVariable(context, locals, "def235cbd54f491ef33da7fd4808cfde6e6", Operators.Append(Operators.GetVariable(context, locals, "def235cbd54f491ef33da7fd4808cfde6e6"), temp));
													Operators.SetVariable(context, locals, "defcb427738a5c5903f5f88cfcd91b8ffe3", PHP.Core.PhpVariable.Copy(this.BuildLimitArgs(context, Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "imLimit", Operators.GetItemKinds.Get, 743746258), new PhpArray(0, 0)), PHP.Core.CopyReason.PassedByCopy));
													Operators.SetVariable(context, locals, "def8d6dbf5763515687d1f643c934f7eb20", Operators.Concat(new object[]{ PHP.Core.PhpVariable.Copy(this.whichConvert(context, Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "imPath", Operators.GetItemKinds.Get, 1399084899)), PHP.Core.CopyReason.PassedByCopy), " ", Operators.GetVariable(context, locals, "defcb427738a5c5903f5f88cfcd91b8ffe3"), " '", Operators.GetVariable(context, locals, "def5a5dd4fd29235b1438d822b2a353c386"), Operators.GetVariable(context, locals, "deff6d7022d02ebecf3d3b12aacad4ef7a3"), "' ", Operators.GetVariable(context, locals, "def25bf82befa1e206e48ffead30462ff19"), " -crop ", Convert.ObjectToInteger(Operators.GetVariable(context, locals, "defeaae26a6fb20ed3ef54fb23bfa0b1fcc")), "x", Convert.ObjectToInteger(Operators.GetVariable(context, locals, "defb435e227d5dd201e1768b2bcb2e0aa81")), "+", Convert.ObjectToInteger(Operators.GetVariable(context, locals, "def6dbf9ac2da09ee1d3debf5a51873ec6d")), "+", Convert.ObjectToInteger(Operators.GetVariable(context, locals, "def29361885c98c7f19165aa53829149ae4")), " +repage ", Operators.GetVariable(context, locals, "def235cbd54f491ef33da7fd4808cfde6e6"), " ", Operators.GetVariable(context, locals, "defd66636b253cb346dbb6240e30def3618"), " '", Operators.GetVariable(context, locals, "def87f85f26c826cf7ccb2ae98bfde24d56"), "'" }));
													Operators.SetVariable(context, locals, "def8d6dbf5763515687d1f643c934f7eb20", PHP.Core.PhpVariable.Copy(this.NormalizeQuotes(context, Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), Operators.GetVariable(context, locals, "def8d6dbf5763515687d1f643c934f7eb20")), PHP.Core.CopyReason.PassedByCopy));
													PHP.Library.Shell.Exec(Convert.ObjectToString(Operators.GetVariable(context, locals, "def8d6dbf5763515687d1f643c934f7eb20")));
												}
												else {
													// Unstitched result without watermark: quality comes
													// before the crop. "-size" and "-resize" use the
													// output size, for example 400x300, followed by the
													// strip option and the temp path.
													Operators.SetVariable(context, locals, "defcb427738a5c5903f5f88cfcd91b8ffe3", PHP.Core.PhpVariable.Copy(this.BuildLimitArgs(context, Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "imLimit", Operators.GetItemKinds.Get, 743746258), new PhpArray(0, 0)), PHP.Core.CopyReason.PassedByCopy));
													Operators.SetVariable(context, locals, "def8d6dbf5763515687d1f643c934f7eb20", Operators.Concat(new object[]{ PHP.Core.PhpVariable.Copy(this.whichConvert(context, Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "imPath", Operators.GetItemKinds.Get, 1399084899)), PHP.Core.CopyReason.PassedByCopy), " ", Operators.GetVariable(context, locals, "defcb427738a5c5903f5f88cfcd91b8ffe3"), " '", Operators.GetVariable(context, locals, "def5a5dd4fd29235b1438d822b2a353c386"), Operators.GetVariable(context, locals, "deff6d7022d02ebecf3d3b12aacad4ef7a3"), "' ", Operators.GetVariable(context, locals, "def25bf82befa1e206e48ffead30462ff19"), " ", Operators.GetVariable(context, locals, "defd66636b253cb346dbb6240e30def3618"), " -crop ", Convert.ObjectToInteger(Operators.GetVariable(context, locals, "defeaae26a6fb20ed3ef54fb23bfa0b1fcc")), "x", Convert.ObjectToInteger(Operators.GetVariable(context, locals, "defb435e227d5dd201e1768b2bcb2e0aa81")), "+", Convert.ObjectToInteger(Operators.GetVariable(context, locals, "def6dbf9ac2da09ee1d3debf5a51873ec6d")), "+", Convert.ObjectToInteger(Operators.GetVariable(context, locals, "def29361885c98c7f19165aa53829149ae4")), " -size ", Operators.GetVariable(context, locals, "def4523429f03833b59defa5d240f8732f4"), "x", Operators.GetVariable(context, locals, "def8d545f2edda8a203bc8489185c343f1c"), " -resize ", Operators.GetVariable(context, locals, "def4523429f03833b59defa5d240f8732f4"), "x", Operators.GetVariable(context, locals, "def8d545f2edda8a203bc8489185c343f1c"), " ", PHP.Core.PhpVariable.Copy(this.GetStripOption(context, Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1")), PHP.Core.CopyReason.PassedByCopy), " '", Operators.GetVariable(context, locals, "def87f85f26c826cf7ccb2ae98bfde24d56"), "'" }));
													Operators.SetVariable(context, locals, "def8d6dbf5763515687d1f643c934f7eb20", PHP.Core.PhpVariable.Copy(this.NormalizeQuotes(context, Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), Operators.GetVariable(context, locals, "def8d6dbf5763515687d1f643c934f7eb20")), PHP.Core.CopyReason.PassedByCopy));
													PHP.Library.Shell.Exec(Convert.ObjectToString(Operators.GetVariable(context, locals, "def8d6dbf5763515687d1f643c934f7eb20")));
												}

											}

										}
										else {
											// GD route: only an unstitched result is drawn here.
											// The source is loaded through LoadGdImage using the
											// extension, the source path and zoom.
											if (!Convert.ObjectToBoolean(Operators.GetVariable(context, locals, "defb7549331e3116a1693c1df3fbbce82a1"))) {
												Operators.SetVariable(context, locals, "def22edae23a35f4d83e23fd5366dccaa11", PHP.Core.PhpVariable.Copy(this.LoadGdImage(context, Operators.GetVariable(context, locals, "def32b4ce08167921f74401a56b34c2e022"), Operators.GetVariable(context, locals, "def5a5dd4fd29235b1438d822b2a353c386"), Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1")), PHP.Core.CopyReason.PassedByCopy));
												// Frame holding references to the output width and
												// height, consumed by imagecreatetruecolor. The new
												// canvas then goes through PrepareTransparency with
												// the source, size, extension and path.
												context.Stack.AddFrame(Operators.GetVariableRef(context, locals, "def4523429f03833b59defa5d240f8732f4"), Operators.GetVariableRef(context, locals, "def8d545f2edda8a203bc8489185c343f1c"));
												Operators.SetVariable(context, locals, "defa2efc9b157636c14fd702f30b2bbc6e6", ScriptContext.CallValue(locals, null, "imagecreatetruecolor", null, ref RoutineDesc160, context));
												Operators.SetVariable(context, locals, "defa2efc9b157636c14fd702f30b2bbc6e6", PHP.Core.PhpVariable.Copy(this.PrepareTransparency(context, Operators.GetVariable(context, locals, "def22edae23a35f4d83e23fd5366dccaa11"), Operators.GetVariable(context, locals, "defa2efc9b157636c14fd702f30b2bbc6e6"), Operators.GetVariable(context, locals, "def4523429f03833b59defa5d240f8732f4"), Operators.GetVariable(context, locals, "def8d545f2edda8a203bc8489185c343f1c"), Operators.GetVariable(context, locals, "def32b4ce08167921f74401a56b34c2e022"), Operators.GetVariable(context, locals, "def5a5dd4fd29235b1438d822b2a353c386"), Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), Arg.Default), PHP.Core.CopyReason.PassedByCopy));
												// imagecopyresampled takes destination, source, 0,
												// 0, crop x, crop y, output width, output height,
												// crop width, crop height. The crop rectangle is
												// scaled into the whole canvas. For example, an
												// 800x600 region at 100,50 becomes 400x300.
												context.Stack.AddFrame(new object[]{ Operators.GetVariableRef(context, locals, "defa2efc9b157636c14fd702f30b2bbc6e6"), Operators.GetVariableRef(context, locals, "def22edae23a35f4d83e23fd5366dccaa11"), 0, 0, Operators.GetVariableRef(context, locals, "def6dbf9ac2da09ee1d3debf5a51873ec6d"), Operators.GetVariableRef(context, locals, "def29361885c98c7f19165aa53829149ae4"), Operators.GetVariableRef(context, locals, "def4523429f03833b59defa5d240f8732f4"), Operators.GetVariableRef(context, locals, "def8d545f2edda8a203bc8489185c343f1c"), Operators.GetVariableRef(context, locals, "defeaae26a6fb20ed3ef54fb23bfa0b1fcc"), Operators.GetVariableRef(context, locals, "defb435e227d5dd201e1768b2bcb2e0aa81") });
												ScriptContext.CallVoid(locals, null, "imagecopyresampled", null, ref RoutineDesc161, context);
												// The source image is destroyed only when it is a
												// resource, after the copy has been made.
												if (Operators.GetVariableUnchecked(context, locals, "def22edae23a35f4d83e23fd5366dccaa11") != null && PHP.Library.PhpVariables.IsResource(Operators.GetVariable(context, locals, "def22edae23a35f4d83e23fd5366dccaa11"))) {
													context.Stack.AddFrame(Operators.GetVariableRef(context, locals, "def22edae23a35f4d83e23fd5366dccaa11"));
													ScriptContext.CallVoid(locals, null, "imagedestroy", null, ref RoutineDesc162, context);
												}

											}

											// Grouping follows && before ||: (wtrmrk.file &&
											// watermark) || text. ComposeWatermark then receives
											// the canvas, the temp path and the stitched flag, and
											// its result replaces the canvas.
											if (Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "wtrmrk", Operators.GetItemKinds.Get, 470668221), "file", Operators.GetItemKinds.Get, 1629333464)) && Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "watermark", Operators.GetItemKinds.Get, -199701870)) || Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "text", Operators.GetItemKinds.Get, -307131442))) {
												Operators.SetVariable(context, locals, "defa2efc9b157636c14fd702f30b2bbc6e6", PHP.Core.PhpVariable.Copy(this.ComposeWatermark(context, Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), Operators.GetVariable(context, locals, "defa2efc9b157636c14fd702f30b2bbc6e6"), Operators.GetVariable(context, locals, "def87f85f26c826cf7ccb2ae98bfde24d56"), Operators.GetVariable(context, locals, "defb7549331e3116a1693c1df3fbbce82a1"), false, Arg.Default, Arg.Default), PHP.Core.CopyReason.PassedByCopy));
											}

											// The canvas is saved when the result was not
											// stitched, or was stitched but watermarked. Quality
											// is qualPng for png output, otherwise qual. The
											// canvas is destroyed only when it is a resource.
											if (!Convert.ObjectToBoolean(Operators.GetVariable(context, locals, "defb7549331e3116a1693c1df3fbbce82a1")) || Convert.ObjectToBoolean(Operators.GetVariable(context, locals, "defb7549331e3116a1693c1df3fbbce82a1")) && (Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "watermark", Operators.GetItemKinds.Get, -199701870)) || Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "text", Operators.GetItemKinds.Get, -307131442)))) {
												Operators.SetVariable(context, locals, "def1637d6c2e50b79ae5dd62e6a5f6ba3e5", PHP.Core.PhpVariable.Copy(!PhpComparer.CompareEq(Operators.GetVariable(context, locals, "defe3e891a648dafa91f652674a94d7e8d0"), "png") ? Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "qual", Operators.GetItemKinds.Get, 1962143476) : Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "qualPng", Operators.GetItemKinds.Get, 260934275), PHP.Core.CopyReason.Unknown));
												this.SaveImage(context, Operators.GetVariable(context, locals, "defa2efc9b157636c14fd702f30b2bbc6e6"), Operators.GetVariable(context, locals, "def87f85f26c826cf7ccb2ae98bfde24d56"), Operators.GetVariable(context, locals, "defe3e891a648dafa91f652674a94d7e8d0"), Operators.GetVariable(context, locals, "def1637d6c2e50b79ae5dd62e6a5f6ba3e5"), Arg.Default);
												if (Operators.GetVariableUnchecked(context, locals, "defa2efc9b157636c14fd702f30b2bbc6e6") != null && PHP.Library.PhpVariables.IsResource(Operators.GetVariable(context, locals, "defa2efc9b157636c14fd702f30b2bbc6e6"))) {
													context.Stack.AddFrame(Operators.GetVariableRef(context, locals, "defa2efc9b157636c14fd702f30b2bbc6e6"));
													ScriptContext.CallVoid(locals, null, "imagedestroy", null, ref RoutineDesc163, context);
												}

											}

										}

										// Records the rendered file name under the same session
										// key the cache lookup used, so an identical crop of the
										// same source is reused next time.
										target = Operators.EnsureVariableIsArray(ref context.AutoGlobals.Session.value);
										if (target != null) {
											target = target.EnsureItemIsArray("imageZoom");
											if (target != null) {
												target = target.EnsureItemIsArray("cache");
												if (target != null) {
													target = target.EnsureItemIsArray(Operators.GetVariable(context, locals, "defd560df1ee6ac90170138f61d7e9fec38"));
													target?.SetArrayItem(Operators.Concat(new object[]{ Operators.GetVariable(context, locals, "defeaae26a6fb20ed3ef54fb23bfa0b1fcc"), "|", Operators.GetVariable(context, locals, "defb435e227d5dd201e1768b2bcb2e0aa81"), "|", Operators.GetVariable(context, locals, "def6dbf9ac2da09ee1d3debf5a51873ec6d"), "|", Operators.GetVariable(context, locals, "def29361885c98c7f19165aa53829149ae4") }), PHP.Core.PhpVariable.Copy(Operators.GetVariable(context, locals, "defc9db0d9cdbf3dab7ae304d2b8fe6f5d8"), PHP.Core.CopyReason.Unknown));
												}
											}
										}

										Operators.SetVariable(context, locals, "def50715bff4e21b70cb54c15480ed8f774", Operators.Concat(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "temp", Operators.GetItemKinds.Get, 1929518213), Operators.GetVariable(context, locals, "defc9db0d9cdbf3dab7ae304d2b8fe6f5d8")));
										// GetSize returning -1 is stored as false. Adding false to
										// imageTraffic adds nothing, while a real size is added.
										// For example, 150000 + 48213 = 198213.
										// FormatFileSize(total, 2) gives the displayed figure.
										int fileSize = PHP.Library.PhpFile.GetSize(Convert.ObjectToString(Operators.GetVariable(context, locals, "def87f85f26c826cf7ccb2ae98bfde24d56")));
										object fileSizeValue = false;
										if (fileSize != -1) {
											fileSizeValue = fileSize;
										}
										Operators.SetVariable(context, locals, "def44b8e8e90619fdfc96575ac6f45e800e", fileSizeValue);
										temp = Operators.GetVariable(context, locals, "def44b8e8e90619fdfc96575ac6f45e800e");
										Operators.SetItemExact(Operators.Add(Operators.GetItemExact(context.AutoGlobals.Session.value, "imageTraffic", Operators.GetItemKinds.Get, -2087656542), temp), "imageTraffic", ref context.AutoGlobals.Session.value, -2087656542);
										Operators.SetVariable(context, locals, "def7c116ff7719dad10be0a5263590108e4", PHP.Core.PhpVariable.Copy(this.FormatFileSize(context, Operators.GetItemExact(context.AutoGlobals.Session.value, "imageTraffic", Operators.GetItemKinds.Get, -2087656542), 2), PHP.Core.CopyReason.PassedByCopy));
									}
									else {
										// A cache hit adds no traffic; only the current total is
										// formatted.
										Operators.SetVariable(context, locals, "def7c116ff7719dad10be0a5263590108e4", PHP.Core.PhpVariable.Copy(this.FormatFileSize(context, Operators.GetItemExact(context.AutoGlobals.Session.value, "imageTraffic", Operators.GetItemKinds.Get, -2087656542), 2), PHP.Core.CopyReason.PassedByCopy));
									}

									// The file actually written is measured with
									// imageSize(tempPath, im, true). Its width and height replace
									// the output size, so the values sent to the client match the
									// file.
									Operators.SetVariable(context, locals, "def304c0aa9a4345eabcfb6911ac6ede01f", PHP.Core.PhpVariable.Copy(this.imageSize(context, Operators.GetVariable(context, locals, "def87f85f26c826cf7ccb2ae98bfde24d56"), Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "im", Operators.GetItemKinds.Get, -840058937), true), PHP.Core.CopyReason.PassedByCopy));
									Operators.SetVariable(context, locals, "def4523429f03833b59defa5d240f8732f4", PHP.Core.PhpVariable.Copy(Operators.GetItem(Operators.GetVariable(context, locals, "def304c0aa9a4345eabcfb6911ac6ede01f"), 0, Operators.GetItemKinds.Get), PHP.Core.CopyReason.Unknown));
									Operators.SetVariable(context, locals, "def8d545f2edda8a203bc8489185c343f1c", PHP.Core.PhpVariable.Copy(Operators.GetItem(Operators.GetVariable(context, locals, "def304c0aa9a4345eabcfb6911ac6ede01f"), 1, Operators.GetItemKinds.Get), PHP.Core.CopyReason.Unknown));
								}
								else {
									Operators.SetVariable(context, locals, "def50715bff4e21b70cb54c15480ed8f774", Operators.Concat(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "icon", Operators.GetItemKinds.Get, 416089526), "empty.gif"));
								}

								// The crop locals are reloaded from the clamped session selection
								// as floats. These values, not the integer render crop, feed the
								// zoom-level and button tests below.
								Operators.SetVariable(context, locals, "defeaae26a6fb20ed3ef54fb23bfa0b1fcc", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(context.AutoGlobals.Session.value, "imageZoom", Operators.GetItemKinds.Get, -1980159262), "width", Operators.GetItemKinds.Get, 1910834845), PHP.Core.CopyReason.Unknown));
								Operators.SetVariable(context, locals, "defb435e227d5dd201e1768b2bcb2e0aa81", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(context.AutoGlobals.Session.value, "imageZoom", Operators.GetItemKinds.Get, -1980159262), "height", Operators.GetItemKinds.Get, 452723731), PHP.Core.CopyReason.Unknown));
								Operators.SetVariable(context, locals, "def6dbf9ac2da09ee1d3debf5a51873ec6d", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(context.AutoGlobals.Session.value, "imageZoom", Operators.GetItemKinds.Get, -1980159262), "x1", Operators.GetItemKinds.Get, -843466792), PHP.Core.CopyReason.Unknown));
								Operators.SetVariable(context, locals, "def29361885c98c7f19165aa53829149ae4", PHP.Core.PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(context.AutoGlobals.Session.value, "imageZoom", Operators.GetItemKinds.Get, -1980159262), "y1", Operators.GetItemKinds.Get, -843466793), PHP.Core.CopyReason.Unknown));
								// The output size is kept as session crpWidth and crpHeight. A
								// later request with keepBox reads them when recomputing scales.
								target = Operators.EnsureVariableIsArray(ref context.AutoGlobals.Session.value);
								if (target != null) {
									target = target.EnsureItemIsArray("imageZoom");
									target?.SetArrayItemExact("crpWidth", PHP.Core.PhpVariable.Copy(Operators.GetVariable(context, locals, "def4523429f03833b59defa5d240f8732f4"), PHP.Core.CopyReason.Unknown), -2101491984);
								}

								target = Operators.EnsureVariableIsArray(ref context.AutoGlobals.Session.value);
								if (target != null) {
									target = target.EnsureItemIsArray("imageZoom");
									target?.SetArrayItemExact("crpHeight", PHP.Core.PhpVariable.Copy(Operators.GetVariable(context, locals, "def8d545f2edda8a203bc8489185c343f1c"), PHP.Core.CopyReason.Unknown), -1552717845);
								}

								// Elapsed time is formatted with "%." + timeDecimals + "f". For
								// example, with 2 decimals, 0.237 s gives "0.24". A result of
								// "0.00" equals 0 and is reported as 0.01.
								Operators.SetVariable(context, locals, "defc5b5790b8b74a68d0cde09c8f1080fc5", PHP.Library.PhpDateTime.MicroTime(true));
								Operators.SetVariable(context, locals, "defa3c149391ffc055dbab3d968689307d6", PHP.Library.PhpStrings.Format(Convert.ObjectToString(Operators.Concat(new object[]{ "%.", Operators.GetObjectFieldDirect(this, timeDecimals, "defa2aacbd15b619a9b9e5581a6c33bd2b1", TypeDesc, false), "f" })), new object[] { Operators.Subtract(Operators.GetVariable(context, locals, "defc5b5790b8b74a68d0cde09c8f1080fc5"), Operators.GetVariable(context, locals, "def5b2a579f62087d17d79ce59f3de5f6d1")) }) ?? (object)false);
								if (PhpComparer.CompareEq(Operators.GetVariable(context, locals, "defa3c149391ffc055dbab3d968689307d6"), 0)) {
									Operators.SetVariable(context, locals, "defa3c149391ffc055dbab3d968689307d6", 0.01);
								}

								// Outside tile loading, or with the flag still set, the client
								// receives the image URLs, the session selection, the crop output
								// size and the file size.
								if (!Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "pyrLoadTiles", Operators.GetItemKinds.Get, -65281423)) || Convert.ObjectToBoolean(Operators.GetVariable(context, locals, "def0184452ddfe8ed696315416009e70618"))) {
									Operators.SetVariable(context, locals, "def243e89bfcd6c8835f0b91f322bb2487e", Operators.Concat(new object[]{ " jQuery.axZm.zoomedImage='", Operators.GetVariable(context, locals, "def50715bff4e21b70cb54c15480ed8f774"), "';jQuery.axZm.returnedImage='", Operators.GetVariable(context, locals, "def50715bff4e21b70cb54c15480ed8f774"), "';jQuery.axZm.zoomX1=", Operators.GetItemExact(Operators.GetItemExact(context.AutoGlobals.Session.value, "imageZoom", Operators.GetItemKinds.Get, -1980159262), "x1", Operators.GetItemKinds.Get, -843466792), ";jQuery.axZm.zoomY1=", Operators.GetItemExact(Operators.GetItemExact(context.AutoGlobals.Session.value, "imageZoom", Operators.GetItemKinds.Get, -1980159262), "y1", Operators.GetItemKinds.Get, -843466793), ";jQuery.axZm.zoomWIDTH=", Operators.GetItemExact(Operators.GetItemExact(context.AutoGlobals.Session.value, "imageZoom", Operators.GetItemKinds.Get, -1980159262), "width", Operators.GetItemKinds.Get, 1910834845), ";jQuery.axZm.zoomHEIGHT=", Operators.GetItemExact(Operators.GetItemExact(context.AutoGlobals.Session.value, "imageZoom", Operators.GetItemKinds.Get, -1980159262), "height", Operators.GetItemKinds.Get, 452723731), ";jQuery.axZm.crpWIDTH=", Operators.GetVariable(context, locals, "def4523429f03833b59defa5d240f8732f4"), ";jQuery.axZm.crpHEIGHT=", Operators.GetVariable(context, locals, "def8d545f2edda8a203bc8489185c343f1c"), ";jQuery.axZm.smallFileSize='", Operators.GetVariable(context, locals, "def44b8e8e90619fdfc96575ac6f45e800e"), "';" }));
								}

								// Opens the callback body with the demo notice, watermark and
								// extra script; it is closed after the button logic.
								Operators.SetVariable(context, locals, "def243e89bfcd6c8835f0b91f322bb2487e", Operators.Append(Operators.GetVariable(context, locals, "def243e89bfcd6c8835f0b91f322bb2487e"), Operators.Concat(new object[]{ " ;window.axZm_clbZoom=function(){", PHP.Core.PhpVariable.Copy(this.RenderDemoNotice(context, Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1")), PHP.Core.CopyReason.PassedByCopy), " ", PHP.Core.PhpVariable.Copy(this.RenderWatermark(context, Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1")), PHP.Core.CopyReason.PassedByCopy), " ", PHP.Core.PhpVariable.Copy(this.RenderExtraScript(context, Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1")), PHP.Core.CopyReason.PassedByCopy), " " })));
								// Tile loading with the flag set asks the client to reset tiles
								// using the raw query values: X1 and Y1 as floats, W = x2 - x1 and
								// H = y2 - y1.
								if (Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "pyrLoadTiles", Operators.GetItemKinds.Get, -65281423)) && Convert.ObjectToBoolean(Operators.GetVariable(context, locals, "def0184452ddfe8ed696315416009e70618"))) {
									Operators.SetVariable(context, locals, "def243e89bfcd6c8835f0b91f322bb2487e", Operators.Append(Operators.GetVariable(context, locals, "def243e89bfcd6c8835f0b91f322bb2487e"), Operators.Concat(new object[]{ " jQuery.fn.axZm.resetTiles({X1: ", PHP.Library.PhpVariables.FloatVal(Operators.GetItemExact(context.AutoGlobals.Get.value, "x1", Operators.GetItemKinds.Get, -843466792)), ",Y1: ", PHP.Library.PhpVariables.FloatVal(Operators.GetItemExact(context.AutoGlobals.Get.value, "y1", Operators.GetItemKinds.Get, -843466793)), ",W: ", Operators.Subtract(Operators.GetItemExact(context.AutoGlobals.Get.value, "x2", Operators.GetItemKinds.Get, -843532328), Operators.GetItemExact(context.AutoGlobals.Get.value, "x1", Operators.GetItemKinds.Get, -843466792)), ",H: ", Operators.Subtract(Operators.GetItemExact(context.AutoGlobals.Get.value, "y2", Operators.GetItemKinds.Get, -843532329), Operators.GetItemExact(context.AutoGlobals.Get.value, "y1", Operators.GetItemKinds.Get, -843466793)), "});" })));
								}

								if (!Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "pyrLoadTiles", Operators.GetItemKinds.Get, -65281423)) || Convert.ObjectToBoolean(Operators.GetVariable(context, locals, "def0184452ddfe8ed696315416009e70618"))) {
									if (Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "zoomLogInfo", Operators.GetItemKinds.Get, -1291651153)) || Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "zoomLogJustLevel", Operators.GetItemKinds.Get, 634018332))) {
										if (Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "zoomLogInfo", Operators.GetItemKinds.Get, -1291651153))) {
											// zoomLogInfo shows the time ("0.00" when the elapsed
											// value is falsy), the ComputeThumbSize result
											// followed by '%', and the traffic total.
											// zoomLogJustLevel shows only the level.
											Operators.SetVariable(context, locals, "def243e89bfcd6c8835f0b91f322bb2487e", Operators.Append(Operators.GetVariable(context, locals, "def243e89bfcd6c8835f0b91f322bb2487e"), Operators.Concat(new object[]{ " jQuery('#axZm_zoomTime').fadeTo(100,0,function(){jQuery('#axZm_zoomTime').html(jQuery.axZm['zoomLogTime'] + ' ' + ", !Convert.ObjectToBoolean(Operators.GetVariable(context, locals, "defa3c149391ffc055dbab3d968689307d6")) ? "0.00" : Operators.GetVariable(context, locals, "defa3c149391ffc055dbab3d968689307d6"), " + ' ' + jQuery.axZm['zoomLogSeconds']);jQuery('#axZm_zoomLevel').html(jQuery.axZm['zoomLogLevel'] + ' ' + ", PHP.Core.PhpVariable.Copy(this.ComputeThumbSize(context, Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), Operators.GetVariable(context, locals, "defeaae26a6fb20ed3ef54fb23bfa0b1fcc"), Operators.GetVariable(context, locals, "defb435e227d5dd201e1768b2bcb2e0aa81")), PHP.Core.CopyReason.PassedByCopy), " + '%');jQuery('#axZm_zoomTraffic').html(jQuery.axZm['zoomLogTraffic']+' ", Operators.GetVariable(context, locals, "def7c116ff7719dad10be0a5263590108e4"), "');jQuery('#axZm_zoomTime').fadeTo('fast',1);jQuery('#axZm_zoomLevel').fadeTo('fast',1);jQuery('#axZm_zoomTraffic').fadeTo('fast',1);});" })));
										}
										else if (Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), "config", Operators.GetItemKinds.Get, -739161696), "zoomLogJustLevel", Operators.GetItemKinds.Get, 634018332))) {
											Operators.SetVariable(context, locals, "def243e89bfcd6c8835f0b91f322bb2487e", Operators.Append(Operators.GetVariable(context, locals, "def243e89bfcd6c8835f0b91f322bb2487e"), Operators.Concat(new object[]{ " jQuery('#axZm_zoomLevel').html(", PHP.Core.PhpVariable.Copy(this.ComputeThumbSize(context, Operators.GetVariable(context, locals, "dec04df646cc7e39f2acb1f0f244c7b72d1"), Operators.GetVariable(context, locals, "defeaae26a6fb20ed3ef54fb23bfa0b1fcc"), Operators.GetVariable(context, locals, "defb435e227d5dd201e1768b2bcb2e0aa81")), PHP.Core.CopyReason.PassedByCopy), " + '%');jQuery('#axZm_zoomLevel').fadeTo('fast',1);" })));
										}

									}

									// Zoom-in is disabled when either crop side is within 2 pixels
									// of the thumbnail size. For example, thumbnail 400x300 and
									// crop 401x900 give 401 <= 402, so zoom-in is disabled.
									if (PhpComparer.CompareOp(Operators.GetVariable(context, locals, "defeaae26a6fb20ed3ef54fb23bfa0b1fcc"), Operators.Add(Operators.GetItem(Operators.GetVariable(context, locals, "defe495173587fb4dcd329f0a4f6dcbac43"), 0, Operators.GetItemKinds.Get), 2), false) <= 0 || PhpComparer.CompareOp(Operators.GetVariable(context, locals, "defb435e227d5dd201e1768b2bcb2e0aa81"), Operators.Add(Operators.GetItem(Operators.GetVariable(context, locals, "defe495173587fb4dcd329f0a4f6dcbac43"), 1, Operators.GetItemKinds.Get), 2), false) <= 0) {
										Operators.SetVariable(context, locals, "def243e89bfcd6c8835f0b91f322bb2487e", Operators.Append(Operators.GetVariable(context, locals, "def243e89bfcd6c8835f0b91f322bb2487e"), " jQuery.fn.axZm.deaktZoomIn();"));
									}
									else {
										Operators.SetVariable(context, locals, "def243e89bfcd6c8835f0b91f322bb2487e", Operators.Append(Operators.GetVariable(context, locals, "def243e89bfcd6c8835f0b91f322bb2487e"), " jQuery.fn.axZm.aktZoomIn();jQuery.fn.axZm.aktCrop();"));
									}

									// A crop more than 2 pixels larger than the box on either axis
									// enables move and zoom-out and restores the forced switch.
									// Otherwise move and zoom-out are enabled, and with forceToPan
									// the client switches from crop or spin to pan and drag.
									if (PhpComparer.CompareOp(Operators.GetVariable(context, locals, "defeaae26a6fb20ed3ef54fb23bfa0b1fcc"), Operators.Add(Operators.GetVariable(context, locals, "def96509234dfb823faf9764adb959368d0"), 2), false) > 0 || PhpComparer.CompareOp(Operators.GetVariable(context, locals, "defb435e227d5dd201e1768b2bcb2e0aa81"), Operators.Add(Operators.GetVariable(context, locals, "def740eb4a92916e56b704950b0c58cef85"), 2), false) > 0) {
										Operators.SetVariable(context, locals, "def243e89bfcd6c8835f0b91f322bb2487e", Operators.Append(Operators.GetVariable(context, locals, "def243e89bfcd6c8835f0b91f322bb2487e"), " jQuery.fn.axZm.restoreForcedSwitch();jQuery.fn.axZm.aktMove();jQuery.fn.axZm.aktZoomOut();"));
									}
									else {
										Operators.SetVariable(context, locals, "def243e89bfcd6c8835f0b91f322bb2487e", Operators.Append(Operators.GetVariable(context, locals, "def243e89bfcd6c8835f0b91f322bb2487e"), " jQuery.fn.axZm.aktMove();jQuery.fn.axZm.aktZoomOut();if(jQuery.axZm.forceToPan){jQuery.fn.axZm.deaktCrop();if(!jQuery.axZm.forcedSwitch && (!jQuery.axZm.panSwitched || jQuery.axZm.panSwitched==undefined)){jQuery.axZm.forcedSwitch=true;if(jQuery.axZm.spinSwitched){jQuery.axZm.forcedSwitchFrom='spin';jQuery.fn.axZm.aktSpin(true);}else{jQuery.axZm.forcedSwitchFrom='crop';}}jQuery.fn.axZm.switchPan();jQuery.fn.axZm.aktDrag();}"));
									}

									Operators.SetVariable(context, locals, "def243e89bfcd6c8835f0b91f322bb2487e", Operators.Append(Operators.GetVariable(context, locals, "def243e89bfcd6c8835f0b91f322bb2487e"), " if(jQuery.axZm.cropSwitched){jQuery.fn.axZm.areaRestart();}else if(jQuery.axZm.panSwitched){jQuery.fn.axZm.aktDrag();}"));
								}

								// Closes the callback function, appends it to the accumulator, and
								// returns the value obtained through the cached call site on a new
								// JavaScriptPacker built from the accumulated script.
								Operators.SetVariable(context, locals, "def243e89bfcd6c8835f0b91f322bb2487e", Operators.Append(Operators.GetVariable(context, locals, "def243e89bfcd6c8835f0b91f322bb2487e"), "};"));
								Operators.SetVariable(context, locals, "defdfcc8543a0c1211e665c53c48dff44e9", Operators.Append(Operators.GetVariable(context, locals, "defdfcc8543a0c1211e665c53c48dff44e9"), Operators.GetVariable(context, locals, "def243e89bfcd6c8835f0b91f322bb2487e")));
								context.Stack.AddFrame(Operators.GetVariableRef(context, locals, "defdfcc8543a0c1211e665c53c48dff44e9"), "Normal", true, false);
								Operators.SetVariable(context, locals, "defc13350cb0e0fe9c68259b42fd548c945", Operators.New(Convert.StringToTypeDesc("JavaScriptPacker", ResolveTypeFlags.UseAutoload | ResolveTypeFlags.ThrowErrors, TypeDesc, context, null, null), TypeDesc, context, null));
								Operators.SetVariable(context, locals, "defdfcc8543a0c1211e665c53c48dff44e9", CallSiteCache.ir.Target.Invoke(CallSiteCache.ir, Operators.GetVariable(context, locals, "defc13350cb0e0fe9c68259b42fd548c945"), context));
								result = Operators.GetVariable(context, locals, "defdfcc8543a0c1211e665c53c48dff44e9");
							}

						}

					}

				}

			}

			// null when the snapshot test failed, false after a rejected licence check, otherwise
			// the output of whichever error, size-limit, thumbnail or crop branch ran.
			return result;
		}

		#endregion
	}
}
