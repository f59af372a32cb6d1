/*
 * Writes and deletes JSON data files kept under config.jsonDir, in a subfolder from md5path, and
 * supplies helpers that build command-line fragments (such as -quality and -strip), adjust
 * quoting, read a tool version and format elapsed time. Static entries take an instance and an
 * argument stack, read arguments by position, set CalleeName, pop the frame and forward to the
 * matching instance method with the stack's context. Instance methods copy their by-value
 * arguments first and replace an omitted optional argument (Arg.Default) with a default value. The
 * JSON write and delete paths build the same file path, and both need a truthy config.jsonInfo and
 * a file name that passes IsJsonBaseName.
 */
namespace a.@class.b {
    public sealed partial class AjaxZoomPlugin : PHP.Core.PhpObject {
        /// <summary>
        /// Returns true once the target file opens for writing, and false when it cannot be opened,
        /// when config.jsonInfo is falsy or when fileName fails IsJsonBaseName. The data written is
        /// the entry stored under fileName in sydaNiaH when selected, else the caller's jsonData
        /// when truthy, else newJsonFileData(zoom). Arrays are JSON-encoded first.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public object writeJsonFileData(PHP.Core.ScriptContext/*!*/ context, object zoom, object fileName, [System.Runtime.InteropServices.Optional] object jsonData) {
            unchecked {
                zoom = PHP.Core.PhpVariable.Copy(zoom, PHP.Core.CopyReason.PassedByCopy);
                fileName = PHP.Core.PhpVariable.Copy(fileName, PHP.Core.CopyReason.PassedByCopy);
                // An omitted jsonData arrives as Arg.Default and becomes null, which counts as
                // empty in the checks below.
                if (jsonData != (object)PHP.Core.Arg.Default)
                {
                    jsonData = PHP.Core.PhpVariable.Copy(jsonData, PHP.Core.CopyReason.PassedByCopy);
                }
                else
                {
                    jsonData = null;
                }
                object subPath, dirPath, filePath, handle, fieldValue, result;
                // IsJsonBaseName keeps fileName to a single path segment, so the file stays inside
                // the folder built from jsonDir and the subpath.
                if (PHP.Core.Convert.ObjectToBoolean(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(zoom, "config", PHP.Core.Operators.GetItemKinds.Get, -739161696), "jsonInfo", PHP.Core.Operators.GetItemKinds.Get, 2053861986)) && IsJsonBaseName(fileName))
                {
                    // True selects the stored entry; it is set on every branch before it is read.
                    bool useStored;
                    // Empty data (null, "", 0 or an empty array) means the caller passed nothing.
                    // The entry kept under fileName in the sydaNiaH field is then preferred, and
                    // data passed by the caller always skips that lookup.
                    if (!PHP.Core.Convert.ObjectToBoolean(jsonData))
                    {
                        fieldValue = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "sydaNiaH", TypeDesc, true);
                        // When the Isset lookup of fileName yields null, the choice rests on
                        // whether that entry is non-empty; any other Isset result selects the
                        // stored entry outright.
                        if (PHP.Core.Operators.GetItem(CallSiteCache.ic.Target(CallSiteCache.ic, fieldValue), fileName, PHP.Core.Operators.GetItemKinds.Isset) == null)
                        {
                            fieldValue = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "sydaNiaH", TypeDesc, true);
                            useStored = !PHP.Core.PhpVariable.IsEmpty(PHP.Core.Operators.GetItem(CallSiteCache.id.Target(CallSiteCache.id, fieldValue), fileName, PHP.Core.Operators.GetItemKinds.Empty));
                        }
                        else
                        {
                            useStored = true;
                        }
                    }
                    else
                    {
                        useStored = false;
                    }
                    if (useStored)
                    {
                        // Reads the field without the flag passed in the two lookups above and
                        // takes a copy of the entry as the data to write.
                        fieldValue = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "sydaNiaH", TypeDesc, false);
                        jsonData = PHP.Core.PhpVariable.Copy(PHP.Core.Operators.GetItem(CallSiteCache.ie.Target(CallSiteCache.ie, fieldValue), fileName, PHP.Core.Operators.GetItemKinds.Get), PHP.Core.CopyReason.Assigned);
                    }
                    else if (!PHP.Core.Convert.ObjectToBoolean(jsonData))
                    {
                        jsonData = PHP.Core.PhpVariable.Copy(this.newJsonFileData(context, zoom), PHP.Core.CopyReason.ReturnedByCopy);
                    }
                    // Non-array values, such as a string that already holds JSON, are written
                    // unchanged.
                    if (PHP.Library.PhpVariables.IsArray(jsonData))
                    {
                        jsonData = PHP.Library.PhpJson.Serialize(jsonData);
                    }
                    // Path example: with jsonDir "/data/json/" and a subpath of "ab/", fileName
                    // "item" gives dirPath "/data/json/ab/" and filePath
                    // "/data/json/ab/item.json".
                    subPath = PHP.Core.PhpVariable.Copy(this.md5path(context, fileName, "md5_2"), PHP.Core.CopyReason.ReturnedByCopy);
                    dirPath = PHP.Core.Operators.Concat(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(zoom, "config", PHP.Core.Operators.GetItemKinds.Get, -739161696), "jsonDir", PHP.Core.Operators.GetItemKinds.Get, -1451824733), subPath);
                    filePath = PHP.Core.Operators.Concat(new object[] { dirPath, fileName, ".json" });
                    // The directory is checked only when the file is missing, because an existing
                    // file proves the folder is there.
                    if (!PHP.Library.PhpFile.Exists(PHP.Core.Convert.ObjectToString(filePath)))
                    {
                        // Dropping the last character strips the trailing separator, so
                        // "/data/json/ab/" is checked as "/data/json/ab". mkDirPath gets jsonDir
                        // and subPath separately, along with the subfolderStructureChmod value
                        // after FilterAllowedValue.
                        if (!PHP.Library.PhpFile.IsDirectory(PHP.Core.Convert.ObjectToString((object)PHP.Library.PhpStrings.Substring(dirPath, 0, -1) ?? (object)false)))
                        {
                            this.mkDirPath(context, PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(zoom, "config", PHP.Core.Operators.GetItemKinds.Get, -739161696), "jsonDir", PHP.Core.Operators.GetItemKinds.Get, -1451824733), subPath, PHP.Core.PhpVariable.Copy(this.FilterAllowedValue(context, PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(zoom, "config", PHP.Core.Operators.GetItemKinds.Get, -739161696), "subfolderStructureChmod", PHP.Core.Operators.GetItemKinds.Get, 1546090144)), PHP.Core.CopyReason.ReturnedByCopy), false);
                        }
                    }
                    // Warnings from a failed open are silenced. The failure shows as a null handle
                    // instead, which becomes false so the method returns false.
                    context.DisableErrorReporting();
                    object opened = PHP.Library.PhpFile.Open(PHP.Core.Convert.ObjectToString(filePath), "w");
                    if (opened == null)
                    {
                        opened = false;
                    }
                    // Reporting is turned back on straight after the open, so later warnings still
                    // appear.
                    context.EnableErrorReporting();
                    handle = opened;
                    // Mode "w" truncates an existing file, so old content is replaced rather than
                    // appended to.
                    if (PHP.Core.Convert.ObjectToBoolean(handle))
                    {
                        PHP.Core.PhpResource stream = handle as PHP.Core.PhpResource;
                        if (stream == null)
                        {
                            PHP.Core.PhpException.InvalidImplicitCast(handle, "resource", "fwrite");
                            PHP.Core.PhpException.InvalidImplicitCast(handle, "resource", "fclose");
                        }
                        else
                        {
                            // The whole value goes out in one write, and the handle is closed
                            // right after so it is not held past this call.
                            PHP.Library.PhpFile.Write(stream, jsonData);
                            PHP.Library.PhpFile.Close(stream);
                        }
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
                return result;
            }
        }
        
        /// <summary>
        /// Reads zoom at position 1 and the optional fileName at position 2, and removes the frame
        /// before the instance call runs.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public static object deleteJsonFileData(object instance, PHP.Core.PhpStack/*!*/ stack){
            stack.CalleeName = "deleteJsonFileData";
            AjaxZoomPlugin @this = (AjaxZoomPlugin)instance;
            PHP.Core.ScriptContext context = stack.Context;
            object zoom = stack.PeekValue(1);
            object fileName = stack.PeekValueOptional(2);
            stack.RemoveFrame();
            return @this.deleteJsonFileData(context, zoom, fileName);
        }
        /// <summary>
        /// Deletes the JSON file built from jsonDir, the md5path subpath and fileName. Returns true
        /// after deleting a file that exists, and false for a falsy zoom or fileName, a falsy
        /// config.jsonInfo, a name failing IsJsonBaseName, or a missing file.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public object deleteJsonFileData(PHP.Core.ScriptContext context, object zoom, [System.Runtime.InteropServices.Optional] object fileName) {
            zoom = PHP.Core.PhpVariable.Copy(zoom, PHP.Core.CopyReason.PassedByCopy);
            if (fileName != (object)PHP.Core.Arg.Default)
            {
                fileName = PHP.Core.PhpVariable.Copy(fileName, PHP.Core.CopyReason.PassedByCopy);
            }
            else
            {
                // An omitted fileName becomes "", which the next check turns away.
                fileName = "";
            }
            object subPath, dirPath, filePath, result;
            // Checked first, so config is never read from an empty zoom.
            if (!PHP.Core.Convert.ObjectToBoolean(zoom) ? true : !PHP.Core.Convert.ObjectToBoolean(fileName))
            {
                result = false;
            }
            else if (PHP.Core.Convert.ObjectToBoolean(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(zoom, "config", PHP.Core.Operators.GetItemKinds.Get, -739161696), "jsonInfo", PHP.Core.Operators.GetItemKinds.Get, 2053861986)) && IsJsonBaseName(fileName))
            {
                // These are the same path steps as in writeJsonFileData, so the same zoom and
                // fileName reach the file written there.
                subPath = PHP.Core.PhpVariable.Copy(this.md5path(context, fileName, "md5_2"), PHP.Core.CopyReason.ReturnedByCopy);
                dirPath = PHP.Core.Operators.Concat(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(zoom, "config", PHP.Core.Operators.GetItemKinds.Get, -739161696), "jsonDir", PHP.Core.Operators.GetItemKinds.Get, -1451824733), subPath);
                filePath = PHP.Core.Operators.Concat(new object[] { dirPath, fileName, ".json" });
                if (PHP.Library.PhpFile.Exists(PHP.Core.Convert.ObjectToString(filePath)))
                {
                    PHP.Library.PhpFile.Delete(PHP.Core.Convert.ObjectToString(filePath));
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }
            return result;
        }
        
        /// <summary>
        /// Accepts only names with no '/', '\\' or NUL character: "item" passes, while "../item"
        /// and "a\\b" fail. The value is first turned into a string, so a number is checked by its
        /// digits.
        /// </summary>
        private static bool IsJsonBaseName(object fileName) {
            string name = PHP.Core.Convert.ObjectToString(fileName);
            return name.IndexOf('/') < 0 && name.IndexOf('\\') < 0 && name.IndexOf('\0') < 0;
        }
        
        /// <summary>
        /// Reads startTime at position 1 and forwards it after removing the frame.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        private static object endTimeDiff(object instance, PHP.Core.PhpStack/*!*/ stack){
            stack.CalleeName = "endTimeDiff";
            AjaxZoomPlugin @this = (AjaxZoomPlugin)instance;
            PHP.Core.ScriptContext context = stack.Context;
            object startTime = stack.PeekValue(1);
            stack.RemoveFrame();
            return @this.endTimeDiff(context, startTime);
        }
        /// <summary>
        /// Gives the seconds since startTime to four decimals: startTime 100.0 with a microtime of
        /// 101.23456 yields "1.2346". A falsy startTime (null, 0, "") yields "undefined". startTime
        /// is taken in the same float-seconds form as microtime(true).
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private object endTimeDiff(PHP.Core.ScriptContext/*!*/ context, object startTime) {
            unchecked {
                startTime = PHP.Core.PhpVariable.Copy(startTime, PHP.Core.CopyReason.PassedByCopy);
                object result;
                if (!PHP.Core.Convert.ObjectToBoolean(startTime))
                {
                    result = "undefined";
                }
                else
                {
                    string format = "%.4f";
                    object[] args = new object[1];
                    object elapsed = PHP.Core.Operators.Subtract(PHP.Library.PhpDateTime.MicroTime(true), startTime);
                    args[0] = elapsed;
                    // A null from the format call is returned as false.
                    result = ((object)PHP.Library.PhpStrings.Format(format, args) ?? (object)false);
                }
                return result;
            }
        }
        
        /// <summary>
        /// Reads zoom at position 1. CalleeName is set to the string as it stands.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        private static object EmptyResult(object instance, PHP.Core.PhpStack/*!*/ stack){
            stack.CalleeName = "def470cea676a1c3d1793cfb61b4fb521be";
            AjaxZoomPlugin @this = (AjaxZoomPlugin)instance;
            PHP.Core.ScriptContext context = stack.Context;
            object zoom = stack.PeekValue(1);
            stack.RemoveFrame();
            return @this.EmptyResult(context, zoom);
        }
        /// <summary>
        /// Always returns "", and zoom is never read.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private object EmptyResult(PHP.Core.ScriptContext/*!*/ context, object zoom) {
            unchecked {
                object result = "";
                return result;
            }
        }
        
        /// <summary>
        /// Reads zoom at position 1 and the optional asArray at position 2.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        private static object GetToolVersion(object instance, PHP.Core.PhpStack/*!*/ stack){
            stack.CalleeName = "def923764b1f54f58c5fa6f11a220dabb8e";
            AjaxZoomPlugin @this = (AjaxZoomPlugin)instance;
            PHP.Core.ScriptContext context = stack.Context;
            object zoom = stack.PeekValue(1);
            object asArray = stack.PeekValueOptional(2);
            stack.RemoveFrame();
            return @this.GetToolVersion(context, zoom, asArray);
        }
        /// <summary>
        /// Runs the command from whichConvert for config.imPath with " -version" and takes tokens 2
        /// and 4 of the first output line. For example, "A  B C D E F" becomes tokens A…F and gives
        /// "C (E)", or the array [C, E] when asArray is truthy.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private object GetToolVersion(PHP.Core.ScriptContext/*!*/ context, object zoom, [System.Runtime.InteropServices.Optional] object asArray) {
            unchecked {
                // Variables live in a named table because the regex replace below receives this
                // table.
                System.Collections.Generic.Dictionary<string, object> locals = new System.Collections.Generic.Dictionary<string, object>(7);
                zoom = PHP.Core.PhpVariable.Copy(zoom, PHP.Core.CopyReason.PassedByCopy);
                locals["def15913c103a5238e5a80ac2f498ee090d"] = zoom;
                if (asArray != (object)PHP.Core.Arg.Default)
                {
                    asArray = PHP.Core.PhpVariable.Copy(asArray, PHP.Core.CopyReason.PassedByCopy);
                }
                else
                {
                    // An omitted asArray defaults to false, which gives the string form.
                    asArray = false;
                }
                locals["def47c80780ab608cc046f2a6e6f071feb6"] = asArray;
                string command = PHP.Core.Convert.ObjectToString(PHP.Core.Operators.Concat(PHP.Core.PhpVariable.Copy(this.whichConvert(context, PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetVariable(context, locals, "def15913c103a5238e5a80ac2f498ee090d"), "config", PHP.Core.Operators.GetItemKinds.Get, -739161696), "imPath", PHP.Core.Operators.GetItemKinds.Get, 1399084899)), PHP.Core.CopyReason.ReturnedByCopy), " -version"));
                // References into the table let Shell.Exec fill in the output lines and exit
                // status. These are written back so later reads through the table see them.
                PHP.Core.PhpReference outputRef = PHP.Core.Operators.GetVariableRef(context, locals, "defc68271a63ddbc431c307beb7d2918275");
                PHP.Core.PhpArray outputLines = outputRef.value as PHP.Core.PhpArray;
                PHP.Core.PhpReference statusRef = PHP.Core.Operators.GetVariableRef(context, locals, "def4b3f0c812eeb04ac1f66201239f1347b");
                int status;
                string lastLine = PHP.Library.Shell.Exec(command, ref outputLines, out status);
                outputRef.value = outputLines;
                statusRef.value = status;
                context.EvalLine = 1;
                context.EvalColumn = 41019;
                context.EvalId = -1;
                context.EvalRelativeSourcePath = "sydaNia\\sydaNia.class.php";
                // Collapses each run of whitespace to one space and trims the ends, so tokens
                // split on single spaces keep fixed positions whatever the spacing.
                PHP.Core.Operators.SetVariable(context, locals, "def07cfc6b021d02dc776f34cafcf55b483", PHP.Library.PhpStrings.Trim(PHP.Core.Convert.ObjectToString(PHP.Library.PerlRegExp.Replace(context, this, locals, "/\\s+/", " ", PHP.Core.Operators.GetItem(PHP.Core.Operators.GetVariable(context, locals, "defc68271a63ddbc431c307beb7d2918275"), 0, PHP.Core.Operators.GetItemKinds.Get)))));
                PHP.Core.Operators.SetVariable(context, locals, "def923764b1f54f58c5fa6f11a220dabb8e", (object)PHP.Library.PhpStrings.Explode(" ", PHP.Core.Convert.ObjectToString(PHP.Core.Operators.GetVariable(context, locals, "def07cfc6b021d02dc776f34cafcf55b483"))) ?? (object)false);
                object version;
                if (PHP.Core.Convert.ObjectToBoolean(PHP.Core.Operators.GetVariable(context, locals, "def47c80780ab608cc046f2a6e6f071feb6")))
                {
                    PHP.Core.PhpArray parts = new PHP.Core.PhpArray(2, 0);
                    parts.AddToEnd(PHP.Core.PhpVariable.Copy(PHP.Core.Operators.GetItem(PHP.Core.Operators.GetVariable(context, locals, "def923764b1f54f58c5fa6f11a220dabb8e"), 2, PHP.Core.Operators.GetItemKinds.Get), PHP.Core.CopyReason.Assigned));
                    parts.AddToEnd(PHP.Core.PhpVariable.Copy(PHP.Core.Operators.GetItem(PHP.Core.Operators.GetVariable(context, locals, "def923764b1f54f58c5fa6f11a220dabb8e"), 4, PHP.Core.Operators.GetItemKinds.Get), PHP.Core.CopyReason.Assigned));
                    parts.InplaceCopyOnReturn = true;
                    version = parts;
                }
                else
                {
                    // String form: token 2 followed by token 4 in brackets.
                    version = PHP.Core.Operators.Concat(new object[] { PHP.Core.Operators.GetItem(PHP.Core.Operators.GetVariable(context, locals, "def923764b1f54f58c5fa6f11a220dabb8e"), 2, PHP.Core.Operators.GetItemKinds.Get), " (", PHP.Core.Operators.GetItem(PHP.Core.Operators.GetVariable(context, locals, "def923764b1f54f58c5fa6f11a220dabb8e"), 4, PHP.Core.Operators.GetItemKinds.Get), ")" });
                }
                return version;
            }
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        private static object NormalizeQuotes(object instance, PHP.Core.PhpStack/*!*/ stack){
            stack.CalleeName = "def1cd00b0b7590319f3a8868cb300f17e7";
            AjaxZoomPlugin @this = (AjaxZoomPlugin)instance;
            PHP.Core.ScriptContext context = stack.Context;
            object zoom = stack.PeekValue(1);
            object command = stack.PeekValue(2);
            stack.RemoveFrame();
            return @this.NormalizeQuotes(context, zoom, command);
        }
        /// <summary>
        /// Changes the single quotes in command according to config.imQuotes: "remove" deletes
        /// them, "replace" turns each into a double quote, and any other value leaves command as
        /// is. For example, with "replace", 'in.jpg' becomes "in.jpg".
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private object NormalizeQuotes(PHP.Core.ScriptContext/*!*/ context, object zoom, object command) {
            unchecked {
                zoom = PHP.Core.PhpVariable.Copy(zoom, PHP.Core.CopyReason.PassedByCopy);
                command = PHP.Core.PhpVariable.Copy(command, PHP.Core.CopyReason.PassedByCopy);
                PHP.Core.PhpArray configArray;
                // When PHP_OS contains "win" in any letter case and imQuotes is falsy, imQuotes is
                // set to "replace" in zoom, so the branch below converts the quotes.
                if (PHP.Core.Convert.ObjectToBoolean((object)PHP.Library.PhpStrings.Stristr(PHP.Core.Convert.ObjectToString(context.GetConstantValue("PHP_OS", null)), "win") ?? (object)false) ? !PHP.Core.Convert.ObjectToBoolean(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(zoom, "config", PHP.Core.Operators.GetItemKinds.Get, -739161696), "imQuotes", PHP.Core.Operators.GetItemKinds.Get, 176596536)) : false)
                {
                    // Creates zoom and its config entry as arrays where needed. The null checks
                    // skip the write when either cannot be made an array.
                    configArray = PHP.Core.Operators.EnsureVariableIsArray(ref zoom);
                    if (configArray != null)
                    {
                        configArray = configArray.EnsureItemIsArray("config");
                        configArray?.SetArrayItemExact("imQuotes", "replace", 176596536);
                    }
                }
                // Loose comparison against the two mode strings, checked in this order.
                if (PHP.Core.PhpComparer.CompareEq(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(zoom, "config", PHP.Core.Operators.GetItemKinds.Get, -739161696), "imQuotes", PHP.Core.Operators.GetItemKinds.Get, 176596536), "remove"))
                {
                    command = PHP.Library.PhpStrings.Replace("'", "", command);
                }
                else if (PHP.Core.PhpComparer.CompareEq(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(zoom, "config", PHP.Core.Operators.GetItemKinds.Get, -739161696), "imQuotes", PHP.Core.Operators.GetItemKinds.Get, 176596536), "replace"))
                {
                    command = PHP.Library.PhpStrings.Replace("'", "\"", command);
                }
                object result = command;
                return result;
            }
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        private static object BuildQualityArg(object instance, PHP.Core.PhpStack/*!*/ stack){
            stack.CalleeName = "defdd6258562c8eaa005f3e2b33034b8a06";
            AjaxZoomPlugin @this = (AjaxZoomPlugin)instance;
            PHP.Core.ScriptContext context = stack.Context;
            object format = stack.PeekValue(1);
            object quality = stack.PeekValue(2);
            stack.RemoveFrame();
            return @this.BuildQualityArg(context, format, quality);
        }
        /// <summary>
        /// Returns "-quality N" or "". For format true or "png", N joins the integer values of
        /// quality['qual'] and quality['filtering']: qual 9 and filtering 5 give "-quality 95". For
        /// other formats N is intval(quality) capped at 100: 120 gives "-quality 100", and 0 gives
        /// "".
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private object BuildQualityArg(PHP.Core.ScriptContext/*!*/ context, object format, object quality) {
            unchecked {
                format = PHP.Core.PhpVariable.Copy(format, PHP.Core.CopyReason.PassedByCopy);
                quality = PHP.Core.PhpVariable.Copy(quality, PHP.Core.CopyReason.PassedByCopy);
                object qualityValue = "";
                // format is matched strictly against true but loosely against "png".
                if (PHP.Core.Operators.StrictEquality(format, true) ? true : PHP.Core.PhpComparer.CompareEq(format, "png"))
                {
                    // A non-array quality in the png case leaves the value as "", so the result is
                    // "".
                    if (PHP.Library.PhpVariables.IsArray(quality))
                    {
                        // Skipped only when qual and filtering are both strictly false. Otherwise
                        // both must compare at least 0 before the value is built.
                        if (!(!PHP.Core.Operators.StrictEquality(PHP.Core.Operators.GetItemExact(quality, "qual", PHP.Core.Operators.GetItemKinds.Get, 1962143476), false) ? false : PHP.Core.Operators.StrictEquality(PHP.Core.Operators.GetItemExact(quality, "filtering", PHP.Core.Operators.GetItemKinds.Get, -632216832), false)))
                        {
                            if (PHP.Core.PhpComparer.CompareOp(PHP.Core.Operators.GetItemExact(quality, "qual", PHP.Core.Operators.GetItemKinds.Get, 1962143476), 0, false) < 0 ? false : PHP.Core.PhpComparer.CompareOp(PHP.Core.Operators.GetItemExact(quality, "filtering", PHP.Core.Operators.GetItemKinds.Get, -632216832), 0, false) >= 0)
                            {
                                qualityValue = PHP.Core.Convert.ObjectToString(PHP.Library.PhpVariables.IntVal(PHP.Core.Operators.GetItemExact(quality, "qual", PHP.Core.Operators.GetItemKinds.Get, 1962143476))) + PHP.Core.Convert.ObjectToString(PHP.Library.PhpVariables.IntVal(PHP.Core.Operators.GetItemExact(quality, "filtering", PHP.Core.Operators.GetItemKinds.Get, -632216832)));
                            }
                        }
                    }
                }
                else
                {
                    qualityValue = PHP.Library.PhpVariables.IntVal(quality);
                    if (PHP.Core.PhpComparer.CompareOp(qualityValue, 100, false) > 0)
                    {
                        qualityValue = 100;
                    }
                }
                object result;
                // A falsy value, such as 0 or an empty string, gives "", so no option is added.
                if (PHP.Core.Convert.ObjectToBoolean(qualityValue))
                {
                    result = PHP.Core.Operators.Concat("-quality ", qualityValue);
                }
                else
                {
                    result = "";
                }
                return result;
            }
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        private static object GetStripOption(object instance, PHP.Core.PhpStack/*!*/ stack){
            stack.CalleeName = "defa49401ff6e2c282f50bc7b11c5557b8f";
            AjaxZoomPlugin @this = (AjaxZoomPlugin)instance;
            PHP.Core.ScriptContext context = stack.Context;
            object zoom = stack.PeekValue(1);
            stack.RemoveFrame();
            return @this.GetStripOption(context, zoom);
        }
        /// <summary>
        /// Returns "" only when zoom is an array whose config.imKeepProfiles is strictly true. Any
        /// other case, including a non-array zoom or imKeepProfiles of 1, gives "-strip".
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private object GetStripOption(PHP.Core.ScriptContext/*!*/ context, object zoom) {
            unchecked {
                zoom = PHP.Core.PhpVariable.Copy(zoom, PHP.Core.CopyReason.PassedByCopy);
                object result;
                if (!PHP.Library.PhpVariables.IsArray(zoom) ? false : PHP.Core.Operators.StrictEquality(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(zoom, "config", PHP.Core.Operators.GetItemKinds.Get, -739161696), "imKeepProfiles", PHP.Core.Operators.GetItemKinds.Get, 1701023895), true))
                {
                    result = "";
                }
                else
                {
                    result = "-strip";
                }
                return result;
            }
        }
        
        /// <summary>
        /// Reads zoom at position 1 and the optional asArray and options at positions 2 and 3,
        /// removes the frame, then forwards all three with the stack's context.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public static object pngMod(object instance, PHP.Core.PhpStack/*!*/ stack){
            stack.CalleeName = "pngMod";
            AjaxZoomPlugin @this = (AjaxZoomPlugin)instance;
            PHP.Core.ScriptContext context = stack.Context;
            object zoom = stack.PeekValue(1);
            object asArray = stack.PeekValueOptional(2);
            object options = stack.PeekValueOptional(3);
            stack.RemoveFrame();
            return @this.pngMod(context, zoom, asArray, options);
        }
    }
}
