namespace a.@class.b;

using System.Collections;
using System.ComponentModel;
using PHP.Core;
using PHP.Library;

public sealed partial class AjaxZoomPlugin : PhpObject {
    /// <summary>
    /// Reached through the stack stub of the same name; zoom is a PHP array whose config sub-array
    /// is read and rewritten throughout.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public object checkConfig(ScriptContext context, object zoom) {
        // Takes a by-value copy first, so every write below goes to the local array that is
        // returned at the end.
        zoom = PhpVariable.Copy(zoom, CopyReason.PassedByCopy);
        object serverKey;
        object host;
        // Host matching runs only when config.licenses is set, is an array and is not empty;
        // otherwise the licence fields already in config stay as they are.
        if (Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.QuietGet, -739161696), "licenses", Operators.GetItemKinds.Isset, 1030328266) != null && PhpVariables.IsArray(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "licenses", Operators.GetItemKinds.Get, 1030328266)) && !PhpVariable.IsEmpty(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.QuietGet, -739161696), "licenses", Operators.GetItemKinds.Empty, 1030328266))) {
            // The three $_SERVER keys are tried in this order and the loop never breaks, so a
            // later key that matches overwrites fields copied for an earlier one; for example, a
            // match on SERVER_ADDR replaces values taken from an HTTP_HOST match.
            PhpArray serverKeys = new PhpArray(3, 0);
            serverKeys.AddToEnd("HTTP_HOST");
            serverKeys.AddToEnd("SERVER_NAME");
            serverKeys.AddToEnd("SERVER_ADDR");
            IDictionaryEnumerator enumerator = ((IPhpEnumerable)serverKeys).GetForeachEnumerator(true, false, TypeDesc);
            while (enumerator.MoveNext()) {
                serverKey = enumerator.Value;
                // Reads the host value for the current key from the request's server variables.
                host = PhpVariable.Copy(Operators.GetItem(context.AutoGlobals.Server.value, serverKey, Operators.GetItemKinds.Get), CopyReason.Assigned);
                if (PhpComparer.CompareEq((object)PhpStrings.Substring(host, 0, 4) ?? false, "www.")) {
                    host = (object)PhpStrings.Substring(host, 4) ?? false;
                }

                // The licences entry for this host must be a non-empty array; a scalar entry or a
                // missing host is skipped without touching config.
                if (Operators.GetItem(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.QuietGet, -739161696), "licenses", Operators.GetItemKinds.QuietGet, 1030328266), host, Operators.GetItemKinds.Isset) != null && PhpVariables.IsArray(Operators.GetItem(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "licenses", Operators.GetItemKinds.Get, 1030328266), host, Operators.GetItemKinds.Get)) && !PhpVariable.IsEmpty(Operators.GetItem(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.QuietGet, -739161696), "licenses", Operators.GetItemKinds.QuietGet, 1030328266), host, Operators.GetItemKinds.Empty))) {
                    // licenceType and licenceKey are copied from every matching entry without an
                    // isset check, unlike the optional fields below.
                    Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.SetArrayItemExact("licenceType", PhpVariable.Copy(Operators.GetItemExact(Operators.GetItem(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "licenses", Operators.GetItemKinds.Get, 1030328266), host, Operators.GetItemKinds.Get), "licenceType", Operators.GetItemKinds.Get, -894529934), CopyReason.Assigned), -894529934);
                    Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.SetArrayItemExact("licenceKey", PhpVariable.Copy(Operators.GetItemExact(Operators.GetItem(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "licenses", Operators.GetItemKinds.Get, 1030328266), host, Operators.GetItemKinds.Get), "licenceKey", Operators.GetItemKinds.Get, 621312468), CopyReason.Assigned), 621312468);
                    // Optional fields are copied only when set and of non-zero string length, so
                    // an empty string in the entry keeps whatever config already holds, while "0"
                    // (length 1) is still copied.
                    if (Operators.GetItemExact(Operators.GetItem(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.QuietGet, -739161696), "licenses", Operators.GetItemKinds.QuietGet, 1030328266), host, Operators.GetItemKinds.QuietGet), "error200", Operators.GetItemKinds.Isset, -444650895) != null && Convert.ObjectToBoolean(PhpStrings.Length(Operators.GetItemExact(Operators.GetItem(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "licenses", Operators.GetItemKinds.Get, 1030328266), host, Operators.GetItemKinds.Get), "error200", Operators.GetItemKinds.Get, -444650895)))) {
                        Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.SetArrayItemExact("error200", PhpVariable.Copy(Operators.GetItemExact(Operators.GetItem(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "licenses", Operators.GetItemKinds.Get, 1030328266), host, Operators.GetItemKinds.Get), "error200", Operators.GetItemKinds.Get, -444650895), CopyReason.Assigned), -444650895);
                    }

                    if (Operators.GetItemExact(Operators.GetItem(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.QuietGet, -739161696), "licenses", Operators.GetItemKinds.QuietGet, 1030328266), host, Operators.GetItemKinds.QuietGet), "error300", Operators.GetItemKinds.Isset, -444585359) != null && Convert.ObjectToBoolean(PhpStrings.Length(Operators.GetItemExact(Operators.GetItem(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "licenses", Operators.GetItemKinds.Get, 1030328266), host, Operators.GetItemKinds.Get), "error300", Operators.GetItemKinds.Get, -444585359)))) {
                        Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.SetArrayItemExact("error300", PhpVariable.Copy(Operators.GetItemExact(Operators.GetItem(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "licenses", Operators.GetItemKinds.Get, 1030328266), host, Operators.GetItemKinds.Get), "error300", Operators.GetItemKinds.Get, -444585359), CopyReason.Assigned), -444585359);
                    }

                    if (Operators.GetItemExact(Operators.GetItem(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.QuietGet, -739161696), "licenses", Operators.GetItemKinds.QuietGet, 1030328266), host, Operators.GetItemKinds.QuietGet), "iff", Operators.GetItemKinds.Isset, 133445107) != null && Convert.ObjectToBoolean(PhpStrings.Length(Operators.GetItemExact(Operators.GetItem(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "licenses", Operators.GetItemKinds.Get, 1030328266), host, Operators.GetItemKinds.Get), "iff", Operators.GetItemKinds.Get, 133445107)))) {
                        Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.SetArrayItemExact("iff", PhpVariable.Copy(Operators.GetItemExact(Operators.GetItem(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "licenses", Operators.GetItemKinds.Get, 1030328266), host, Operators.GetItemKinds.Get), "iff", Operators.GetItemKinds.Get, 133445107), CopyReason.Assigned), 133445107);
                    }

                    if (Operators.GetItemExact(Operators.GetItem(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.QuietGet, -739161696), "licenses", Operators.GetItemKinds.QuietGet, 1030328266), host, Operators.GetItemKinds.QuietGet), "ift", Operators.GetItemKinds.Isset, -1741815027) != null && Convert.ObjectToBoolean(PhpStrings.Length(Operators.GetItemExact(Operators.GetItem(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "licenses", Operators.GetItemKinds.Get, 1030328266), host, Operators.GetItemKinds.Get), "ift", Operators.GetItemKinds.Get, -1741815027)))) {
                        Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.SetArrayItemExact("ift", PhpVariable.Copy(Operators.GetItemExact(Operators.GetItem(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "licenses", Operators.GetItemKinds.Get, 1030328266), host, Operators.GetItemKinds.Get), "ift", Operators.GetItemKinds.Get, -1741815027), CopyReason.Assigned), -1741815027);
                    }

                    // The last optional field follows the same length check; the five checks are
                    // independent, so any subset of them can be copied.
                    if (Operators.GetItemExact(Operators.GetItem(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.QuietGet, -739161696), "licenses", Operators.GetItemKinds.QuietGet, 1030328266), host, Operators.GetItemKinds.QuietGet), "iftw", Operators.GetItemKinds.Isset, -346356979) != null && Convert.ObjectToBoolean(PhpStrings.Length(Operators.GetItemExact(Operators.GetItem(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "licenses", Operators.GetItemKinds.Get, 1030328266), host, Operators.GetItemKinds.Get), "iftw", Operators.GetItemKinds.Get, -346356979)))) {
                        Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.SetArrayItemExact("iftw", PhpVariable.Copy(Operators.GetItemExact(Operators.GetItem(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "licenses", Operators.GetItemKinds.Get, 1030328266), host, Operators.GetItemKinds.Get), "iftw", Operators.GetItemKinds.Get, -346356979), CopyReason.Assigned), -346356979);
                    }
                }
            }
        }

        // Any of three triggers switches every dialog, warning and error flag off: a truthy
        // config.disableAllMsg, or the mere presence of getFiles or disableAllMsg in the query
        // string, whose value is not inspected beyond isset failing for an absent or null entry.
        if (Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "disableAllMsg", Operators.GetItemKinds.Get, -1541105813)) || Operators.GetItemExact(context.AutoGlobals.Get.value, "getFiles", Operators.GetItemKinds.Isset, 519176155) != null || Operators.GetItemExact(context.AutoGlobals.Get.value, "disableAllMsg", Operators.GetItemKinds.Isset, -1541105813) != null) {
            Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.SetArrayItemExact("cTimeCompareDialog", false, -568282408);
            Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.SetArrayItemExact("firstImageDialog", false, -106171110);
            Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.SetArrayItemExact("galleryDialog", false, 1260819906);
            Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.SetArrayItemExact("pyrDialog", false, -860649224);
            Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.SetArrayItemExact("gPyramidDialog", false, -201651328);
            Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.SetArrayItemExact("warnings", false, -176871317);
            Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.SetArrayItemExact("errors", false, 102879635);
        }

        // Makes sure imgFileOpt exists before the merge below; an unset or null value becomes an
        // empty array, so the merge yields just the defaults.
        if (Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.QuietGet, -739161696), "imgFileOpt", Operators.GetItemKinds.Isset, 1429689129) == null) {
            Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.SetArrayItemExact("imgFileOpt", new PhpArray(0, 0), 1429689129);
        }

        // Defaults for all eight file options, each false.
        PhpArray defaultFileOptions = new PhpArray(0, 8);
        defaultFileOptions.SetArrayItemExact("noMakeFirstImage", false, -1411172279);
        defaultFileOptions.SetArrayItemExact("noMakeMapImage", false, 7371825);
        defaultFileOptions.SetArrayItemExact("noMakeAllThumbs", false, -746094204);
        defaultFileOptions.SetArrayItemExact("noMakeZoomTiles", false, 946686981);
        defaultFileOptions.SetArrayItemExact("noMakeGpyramid", false, -771610606);
        defaultFileOptions.SetArrayItemExact("sameAspectRatio", false, 1997448877);
        defaultFileOptions.SetArrayItemExact("sameSize", false, 981707067);
        defaultFileOptions.SetArrayItemExact("getFileSize", false, 1061742336);
        object fileOptions = Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "imgFileOpt", Operators.GetItemKinds.Get, 1429689129);
        PhpArray fileOptionsArray = fileOptions as PhpArray;
        PhpArray mergedFileOptions;
        // A non-array imgFileOpt, such as a string, raises the array_merge cast warning and leaves
        // the merged result null.
        if (fileOptions != null && fileOptionsArray == null) {
            PhpException.InvalidImplicitCast(fileOptions, "array", "array_merge");
            mergedFileOptions = null;
        }
        else {
            // With string keys, array_merge lets later arrays win, so user-set options override
            // the defaults and extra user keys are kept; e.g. {sameSize: true} gives all defaults
            // with sameSize true.
            mergedFileOptions = PhpArrays.Merge(new PhpArray[] { defaultFileOptions, fileOptionsArray });
        }

        Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.SetArrayItemExact("imgFileOpt", PhpVariable.Copy(mergedFileOptions, CopyReason.ReturnedByCopy), 1429689129);
        // simpleMode defaults to false when unset, before it seeds pyrByPass.
        if (Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.QuietGet, -739161696), "simpleMode", Operators.GetItemKinds.Isset, -1170002696) == null) {
            Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.SetArrayItemExact("simpleMode", false, -1170002696);
        }

        // pyrByPass starts as a copy of simpleMode, type included, so an integer simpleMode can
        // later become a tile count.
        Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.SetArrayItemExact("pyrByPass", PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "simpleMode", Operators.GetItemKinds.Get, -1170002696), CopyReason.Assigned), 777006339);
        // A simple licence forces pyrByPass on and re-enables zoom tile creation inside the merged
        // imgFileOpt, which is why the merge has to run first.
        if (Convert.ObjectToBoolean(PhpVariable.Copy(IsSimpleLicence(context, zoom), CopyReason.ReturnedByCopy))) {
            Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.SetArrayItemExact("pyrByPass", true, 777006339);
            Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.EnsureItemIsArray("imgFileOpt")?.SetArrayItemExact("noMakeZoomTiles", false, 946686981);
        }
        else if (Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "pyrByPass", Operators.GetItemKinds.Get, 777006339)) && !Convert.ObjectToBoolean(PhpVariable.Copy(IsLicenceTypeAllowed(context, zoom), CopyReason.ReturnedByCopy))) {
            // Otherwise a pyrByPass requested through simpleMode is withdrawn when the licence
            // type is not allowed for it.
            Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.SetArrayItemExact("pyrByPass", false, 777006339);
        }

        // pyrTiles is set only when pyrByPass survived the licence checks; otherwise it keeps
        // whatever config already had.
        if (Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "pyrByPass", Operators.GetItemKinds.Get, 777006339))) {
            // Only an integer pyrByPass under an unlimited licence passes through as a number:
            // simpleMode 256 gives pyrTiles 256. The true set by a simple licence is a boolean, so
            // that path, and any integer without an unlimited licence, gives pyrTiles true.
            if (PhpVariables.IsInt(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "pyrByPass", Operators.GetItemKinds.Get, 777006339)) && Convert.ObjectToBoolean(PhpVariable.Copy(IsUnlimitedLicence(context, zoom), CopyReason.ReturnedByCopy))) {
                Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.SetArrayItemExact("pyrTiles", Convert.ObjectToInteger(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "pyrByPass", Operators.GetItemKinds.Get, 777006339)), -1433780150);
            }
            else {
                Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.SetArrayItemExact("pyrTiles", true, -1433780150);
            }
        }

        // Any truthy pyrTiles, true or a number, turns gPyramid off; this must follow the pyrTiles
        // step above.
        if (Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "pyrTiles", Operators.GetItemKinds.Get, -1433780150))) {
            Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.SetArrayItemExact("gPyramid", false, 1309984168);
        }

        // A truthy iMagick sets im and selects the same tool value "IM" for pyramid, gallery
        // pyramid and stitching.
        if (Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "iMagick", Operators.GetItemKinds.Get, -187737088))) {
            Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.SetArrayItemExact("im", true, -840058937);
            Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.SetArrayItemExact("pyrProg", "IM", -354211429);
            Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.SetArrayItemExact("gPyramidProg", "IM", 1239660265);
            Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.SetArrayItemExact("pyrStitchProg", "IM", -956299970);
        }

        // Without tile loading every fullscreen control is turned off and the log branch is not
        // reached.
        if (!Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "pyrLoadTiles", Operators.GetItemKinds.Get, -65281423))) {
            Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.SetArrayItemExact("fullScreenEnable", false, -975447434);
            Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.SetArrayItemExact("fullScreenNaviButton", false, -1705869584);
            Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.SetArrayItemExact("fullScreenCornerButton", false, 1827838268);
        }
        else if (Operators.StrictEquality(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "zoomLogInfoDisabled", Operators.GetItemKinds.Get, 87856123), false) && Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "zoomLogInfo", Operators.GetItemKinds.Get, -1291651153))) {
            // Reached only when zoomLogInfoDisabled is strictly false, so a missing key (null) or
            // 0 does not count, and zoomLogInfo is truthy; zoomLogInfo is then switched off and
            // zoomLogJustLevel on.
            Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.SetArrayItemExact("zoomLogInfo", false, -1291651153);
            Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.SetArrayItemExact("zoomLogJustLevel", true, 634018332);
        }

        // A non-empty stepPicDim array gets a first step built from the base picture settings;
        // anything else, including a non-array value or an empty array, is replaced by an empty
        // array.
        if (Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.QuietGet, -739161696), "stepPicDim", Operators.GetItemKinds.Isset, 23386664) != null && PhpVariables.IsArray(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "stepPicDim", Operators.GetItemKinds.Get, 23386664)) && !PhpVariable.IsEmpty(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.QuietGet, -739161696), "stepPicDim", Operators.GetItemKinds.Empty, 23386664))) {
            PhpArray firstStep = new PhpArray(0, 3);
            // The step has keys w, h and q taken from picX, picY and initPicQual.
            firstStep.SetArrayItemExact("w", PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "picX", Operators.GetItemKinds.Get, 180541483), CopyReason.Assigned), -842352695);
            firstStep.SetArrayItemExact("h", PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "picY", Operators.GetItemKinds.Get, 2136856619), CopyReason.Assigned), -842352696);
            firstStep.SetArrayItemExact("q", PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "initPicQual", Operators.GetItemKinds.Get, 617529873), CopyReason.Assigned), -842352689);
            // Writes the step at index 0, replacing any entry already there.
            Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.EnsureItemIsArray("stepPicDim")?.SetArrayItem(0, firstStep);
            // Re-reads stepPicDim after the write so the sort acts on the updated array.
            object stepPicDim = Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "stepPicDim", Operators.GetItemKinds.Get, 23386664);
            PhpArray stepPicDimArray = stepPicDim as PhpArray;
            if (stepPicDim != null && stepPicDimArray == null) {
                PhpException.InvalidImplicitCast(stepPicDim, "array", "ksort");
            }
            else {
                // ksort moves key 0 to the front; e.g. steps keyed 1 and 2 plus the new 0 end up
                // ordered 0, 1, 2.
                PhpArrays.KeySort(stepPicDimArray);
            }
        }
        else {
            Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.SetArrayItemExact("stepPicDim", new PhpArray(0, 0), 23386664);
        }

        // A demo licence clears disableZoom last, after every other setting has been derived.
        if (Convert.ObjectToBoolean(PhpVariable.Copy(IsDemoLicence(context, zoom), CopyReason.ReturnedByCopy))) {
            Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.SetArrayItemExact("disableZoom", false, -27831524);
        }

        // Returns the adjusted copy; the caller must use this result for the changes to take
        // effect.
        return zoom;
    }
}
