/*
 * Loads, caches and queries per-image JSON metadata for a zoom plugin, using in-memory data
 * reached through the axZmH property and, when jsonInfo is enabled, a .json file per image under
 * the configured jsonDir. getJsonFileData validates the image name, then loads the image's entry
 * from its file, creates the file from newJsonFileData, or (with jsonInfo off) builds the entry in
 * memory only, and returns that entry or false. getValueJsonFileData and inArrayJsonFileData only
 * read the in-memory data and never fill it. Each static SpecialName method unpacks arguments from
 * a PhpStack frame and forwards them to the instance overload of the same name.
 */
namespace a.@class.b;
public sealed partial class AjaxZoomPlugin : PHP.Core.PhpObject
{
    /// <summary>
    /// Returns false when settings or imageName is falsy (so "", "0" and 0 are rejected), or when
    /// jsonInfo is on and imageName is not a plain file name. Otherwise it returns the image's
    /// entry, after loading or creating it. forceReload only counts when it is strictly true, so 1
    /// or "1" still use the cached entry.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public object getJsonFileData(PHP.Core.ScriptContext context, object settings, [System.Runtime.InteropServices.Optional]
object imageName, [System.Runtime.InteropServices.Optional]
object forceReload)
    {
        // Parameters are copied on entry to give PHP by-value semantics, so changes made here to
        // settings or imageName never reach the caller's values.
        settings = PHP.Core.PhpVariable.Copy(settings, PHP.Core.CopyReason.PassedByCopy);
        // A missing optional argument arrives as Arg.Default. imageName then becomes "", which the
        // guard below rejects, and forceReload becomes false.
        if (imageName != PHP.Core.Arg.Default)
        {
            imageName = PHP.Core.PhpVariable.Copy(imageName, PHP.Core.CopyReason.PassedByCopy);
        }
        else
        {
            imageName = "";
        }
        if (forceReload != PHP.Core.Arg.Default)
        {
            forceReload = PHP.Core.PhpVariable.Copy(forceReload, PHP.Core.CopyReason.PassedByCopy);
        }
        else
        {
            forceReload = false;
        }
        // subPath stays null unless the file path is built, and it is only read inside that same
        // branch.
        object subPath = null;
        object jsonDir;
        object jsonFile;
        object fileContents;
        object fileHandle;
        object jsonData;
        object result;
        // With jsonInfo on, imageName becomes part of a file path, so only names that pass
        // IsPlainFileName are accepted. With jsonInfo off, the name is only used as an array key
        // and is not checked.
        if (!PHP.Core.Convert.ObjectToBoolean(settings) || !PHP.Core.Convert.ObjectToBoolean(imageName) || (PHP.Core.Convert.ObjectToBoolean(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(settings, "config", PHP.Core.Operators.GetItemKinds.Get, -739161696), "jsonInfo", PHP.Core.Operators.GetItemKinds.Get, 2053861986)) && !IsPlainFileName(imageName)))
        {
            result = false;
        }
        else
        {
            object propertyValue;
            PHP.Core.Reflection.DObject dataObject;
            PHP.Core.PhpArray dataArray;
            // jsonInfo decides whether the entry is backed by a file on disk or built in memory
            // only.
            if (PHP.Core.Convert.ObjectToBoolean(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(settings, "config", PHP.Core.Operators.GetItemKinds.Get, -739161696), "jsonInfo", PHP.Core.Operators.GetItemKinds.Get, 2053861986)))
            {
                bool needsLoad;
                // The disk is consulted only when a reload is forced or the image has no isset
                // entry yet. An entry that holds null counts as missing, because isset is false
                // for null.
                if (!PHP.Core.Operators.StrictEquality(forceReload, true))
                {
                    propertyValue = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "axZmH", TypeDesc, true);
                    needsLoad = PHP.Core.Operators.GetItem(CallSiteCache.fw.Target(CallSiteCache.fw, propertyValue), imageName, PHP.Core.Operators.GetItemKinds.Isset) == null;
                }
                else
                {
                    needsLoad = true;
                }
                if (needsLoad)
                {
                    // Example: with config jsonDir "j/" and md5path returning "x/", jsonDir
                    // becomes "j/x/" and jsonFile becomes "j/x/shoe.jpg.json" for imageName
                    // "shoe.jpg". The concatenations add no separators, so jsonDir and subPath
                    // must carry their own trailing slashes.
                    subPath = PHP.Core.PhpVariable.Copy(this.md5path(context, imageName, "md5_2"), PHP.Core.CopyReason.ReturnedByCopy);
                    jsonDir = PHP.Core.Operators.Concat(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(settings, "config", PHP.Core.Operators.GetItemKinds.Get, -739161696), "jsonDir", PHP.Core.Operators.GetItemKinds.Get, -1451824733), subPath);
                    jsonFile = PHP.Core.Operators.Concat(new object[] { jsonDir, imageName, ".json" });
                    if (PHP.Library.PhpFile.Exists(PHP.Core.Convert.ObjectToString(jsonFile)))
                    {
                        // The file text is decoded with the associative flag set, so JSON objects
                        // become PHP arrays. The result is stored under imageName, replacing any
                        // earlier entry.
                        fileContents = PHP.Core.PhpVariable.Copy(this.readFileContents(context, jsonFile), PHP.Core.CopyReason.ReturnedByCopy);
                        // The data object comes from DataReference when that is set; otherwise
                        // axZmH is forced to be an object. EnsurePropertyIsArray then makes the
                        // long-named property an array, so the item can be stored in it.
                        dataObject = DataReference.IsSet ? PHP.Core.Operators.EnsureVariableIsObject(ref DataReference.value, context) : PHP.Core.Operators.EnsurePropertyIsObject(this, "axZmH", TypeDesc, context);
                        if ((object)dataObject != null)
                        {
                            dataArray = PHP.Core.Operators.EnsurePropertyIsArray(dataObject, "defbf2a3955e499ab8a6907133039a098c1", TypeDesc);
                            if ((object)dataArray != null)
                                dataArray.SetArrayItem(imageName, PHP.Library.PhpJson.Unserialize(PHP.Core.Convert.ObjectToPhpBytes(fileContents), true).value);
                        }

                        propertyValue = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "axZmH", TypeDesc, false);
                        // The file's pngMode is compared loosely (PHP ==) with the config pngMode,
                        // so 1, "1" and true all match. On a mismatch, the thumb, gallery, cache
                        // and map lists are emptied and writeJsonFileData rewrites the file, so
                        // the reset is saved to disk.
                        if (!PHP.Core.PhpComparer.CompareEq(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItem(CallSiteCache.fx.Target(CallSiteCache.fx, propertyValue), imageName, PHP.Core.Operators.GetItemKinds.Get), "pngMode", PHP.Core.Operators.GetItemKinds.Get, -698460671), PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(settings, "config", PHP.Core.Operators.GetItemKinds.Get, -739161696), "pngMode", PHP.Core.Operators.GetItemKinds.Get, -698460671)))
                        {
                            // The whole chain is fetched again before each write, because
                            // EnsureItemIsArray below replaces dataArray with the nested image
                            // array.
                            dataObject = DataReference.IsSet ? PHP.Core.Operators.EnsureVariableIsObject(ref DataReference.value, context) : PHP.Core.Operators.EnsurePropertyIsObject(this, "axZmH", TypeDesc, context);
                            if ((object)dataObject != null)
                            {
                                dataArray = PHP.Core.Operators.EnsurePropertyIsArray(dataObject, "defbf2a3955e499ab8a6907133039a098c1", TypeDesc);
                                if ((object)dataArray != null)
                                {
                                    // EnsureItemIsArray turns the image's entry into an array if
                                    // needed and returns it. thumb is therefore set inside that
                                    // entry, not at the top level.
                                    dataArray = dataArray.EnsureItemIsArray(imageName);
                                    if ((object)dataArray != null)
                                        dataArray.SetArrayItemExact("thumb", new PHP.Core.PhpArray(0, 0), 61420069);
                                }
                            }

                            dataObject = DataReference.IsSet ? PHP.Core.Operators.EnsureVariableIsObject(ref DataReference.value, context) : PHP.Core.Operators.EnsurePropertyIsObject(this, "axZmH", TypeDesc, context);
                            if ((object)dataObject != null)
                            {
                                dataArray = PHP.Core.Operators.EnsurePropertyIsArray(dataObject, "defbf2a3955e499ab8a6907133039a098c1", TypeDesc);
                                if ((object)dataArray != null)
                                {
                                    dataArray = dataArray.EnsureItemIsArray(imageName);
                                    if ((object)dataArray != null)
                                        dataArray.SetArrayItemExact("gallery", new PHP.Core.PhpArray(0, 0), -1529207925);
                                }
                            }

                            dataObject = DataReference.IsSet ? PHP.Core.Operators.EnsureVariableIsObject(ref DataReference.value, context) : PHP.Core.Operators.EnsurePropertyIsObject(this, "axZmH", TypeDesc, context);
                            if ((object)dataObject != null)
                            {
                                dataArray = PHP.Core.Operators.EnsurePropertyIsArray(dataObject, "defbf2a3955e499ab8a6907133039a098c1", TypeDesc);
                                if ((object)dataArray != null)
                                {
                                    dataArray = dataArray.EnsureItemIsArray(imageName);
                                    if ((object)dataArray != null)
                                        dataArray.SetArrayItemExact("cache", new PHP.Core.PhpArray(0, 0), -1600024397);
                                }
                            }

                            dataObject = DataReference.IsSet ? PHP.Core.Operators.EnsureVariableIsObject(ref DataReference.value, context) : PHP.Core.Operators.EnsurePropertyIsObject(this, "axZmH", TypeDesc, context);
                            if ((object)dataObject != null)
                            {
                                dataArray = PHP.Core.Operators.EnsurePropertyIsArray(dataObject, "defbf2a3955e499ab8a6907133039a098c1", TypeDesc);
                                if ((object)dataArray != null)
                                {
                                    dataArray = dataArray.EnsureItemIsArray(imageName);
                                    if ((object)dataArray != null)
                                        dataArray.SetArrayItemExact("map", new PHP.Core.PhpArray(0, 0), 227881117);
                                }
                            }

                            // Arg.Default passes no fourth argument, so writeJsonFileData uses its
                            // own default for it.
                            this.writeJsonFileData(context, settings, imageName, PHP.Core.Arg.Default);
                        }
                    }
                    else
                    {
                        // Substring with length -1 drops the trailing character, e.g. "j/x/"
                        // becomes "j/x", before the directory test. If the directory is missing,
                        // mkDirPath builds subPath under the configured jsonDir, using the
                        // subfolderStructureChmod value after it passes through
                        // FilterAllowedValue.
                        if (!PHP.Library.PhpFile.IsDirectory(PHP.Core.Convert.ObjectToString((object)PHP.Library.PhpStrings.Substring(jsonDir, 0, -1) ?? false)))
                        {
                            this.mkDirPath(context, PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(settings, "config", PHP.Core.Operators.GetItemKinds.Get, -739161696), "jsonDir", PHP.Core.Operators.GetItemKinds.Get, -1451824733), subPath, PHP.Core.PhpVariable.Copy(this.FilterAllowedValue(context, PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(settings, "config", PHP.Core.Operators.GetItemKinds.Get, -739161696), "subfolderStructureChmod", PHP.Core.Operators.GetItemKinds.Get, 1546090144)), PHP.Core.CopyReason.ReturnedByCopy), false);
                        }

                        // Error reporting is off only around the open, like PHP's @ operator, so a
                        // failed open yields false without a warning. Mode "w" creates the file or
                        // truncates an existing one.
                        context.DisableErrorReporting();
                        object openedHandle;
                        openedHandle = PHP.Library.PhpFile.Open(PHP.Core.Convert.ObjectToString(jsonFile), "w");
                        if (openedHandle == null)
                        {
                            openedHandle = false;
                        }

                        context.EnableErrorReporting();
                        fileHandle = openedHandle;
                        // A fresh newJsonFileData result is JSON-encoded and written to the file.
                        // If the open failed, nothing is written, but the entry is still built in
                        // memory below, so the call still returns data.
                        if (PHP.Core.Convert.ObjectToBoolean(fileHandle))
                        {
                            jsonData = PHP.Core.PhpVariable.Copy(this.newJsonFileData(context, settings), PHP.Core.CopyReason.ReturnedByCopy);
                            jsonData = PHP.Library.PhpJson.Serialize(jsonData);
                            PHP.Core.PhpResource fileResource = fileHandle as PHP.Core.PhpResource;
                            // A handle that is not a resource reports the implicit-cast error
                            // PHP's fwrite would raise, and nothing is written.
                            if (fileHandle != null && (object)fileResource == null)
                            {
                                PHP.Core.PhpException.InvalidImplicitCast(fileHandle, "resource", "fwrite");
                            }
                            else
                            {
                                PHP.Library.PhpFile.Write(fileResource, jsonData);
                            }

                            if (fileHandle != null && (object)fileResource == null)
                            {
                                PHP.Core.PhpException.InvalidImplicitCast(fileHandle, "resource", "fclose");
                            }
                            else
                            {
                                PHP.Library.PhpFile.Close(fileResource);
                            }
                        }

                        // newJsonFileData is called a second time here, so the cached entry is a
                        // separate result from the one written to the file.
                        dataObject = DataReference.IsSet ? PHP.Core.Operators.EnsureVariableIsObject(ref DataReference.value, context) : PHP.Core.Operators.EnsurePropertyIsObject(this, "axZmH", TypeDesc, context);
                        if ((object)dataObject != null)
                        {
                            dataArray = PHP.Core.Operators.EnsurePropertyIsArray(dataObject, "defbf2a3955e499ab8a6907133039a098c1", TypeDesc);
                            if ((object)dataArray != null)
                                dataArray.SetArrayItem(imageName, PHP.Core.PhpVariable.Copy(this.newJsonFileData(context, settings), PHP.Core.CopyReason.ReturnedByCopy));
                        }
                    }
                }
            }
            else
            {
                // Without jsonInfo nothing touches the disk: a default entry is created only when
                // the image has none, and forceReload has no effect.
                propertyValue = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "axZmH", TypeDesc, true);
                if (PHP.Core.Operators.GetItem(CallSiteCache.fy.Target(CallSiteCache.fy, propertyValue), imageName, PHP.Core.Operators.GetItemKinds.Isset) == null)
                {
                    dataObject = DataReference.IsSet ? PHP.Core.Operators.EnsureVariableIsObject(ref DataReference.value, context) : PHP.Core.Operators.EnsurePropertyIsObject(this, "axZmH", TypeDesc, context);
                    if ((object)dataObject != null)
                    {
                        dataArray = PHP.Core.Operators.EnsurePropertyIsArray(dataObject, "defbf2a3955e499ab8a6907133039a098c1", TypeDesc);
                        if ((object)dataArray != null)
                            dataArray.SetArrayItem(imageName, PHP.Core.PhpVariable.Copy(this.newJsonFileData(context, settings), PHP.Core.CopyReason.ReturnedByCopy));
                    }
                }
            }

            // The image's entry is read back and returned, whichever branch filled it.
            propertyValue = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "axZmH", TypeDesc, false);
            result = PHP.Core.Operators.GetItem(CallSiteCache.fz.Target(CallSiteCache.fz, propertyValue), imageName, PHP.Core.Operators.GetItemKinds.Get);
        }

        return result;
    }

    /// <summary>
    /// Accepts names that contain no '/', '\\' or NUL character and are not exactly "..". For
    /// example, "a.jpg" and "..jpg" pass, while "../a" and "a\\b" fail. A null name converts to ""
    /// and passes here, but the caller has already rejected falsy names.
    /// </summary>
    private static bool IsPlainFileName(object name)
    {
        string fileName = PHP.Core.Convert.ObjectToString(name);
        return fileName.IndexOfAny(new char[] { '/', '\\', '\0' }) < 0 && fileName != "..";
    }

    /// <summary>
    /// Entry point for dynamic calls. It records the callee name, reads up to two optional
    /// arguments from the frame, removes the frame, then calls the typed overload. The cast throws
    /// if instance is not an AjaxZoomPlugin.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    static public object getValueJsonFileData(object instance, PHP.Core.PhpStack stack)
    {
        stack.CalleeName = "getValueJsonFileData";
        AjaxZoomPlugin plugin;
        plugin = (AjaxZoomPlugin)instance;
        PHP.Core.ScriptContext context = stack.Context;
        object imageName = stack.PeekValueOptional(1);
        object key = stack.PeekValueOptional(2);
        stack.RemoveFrame();
        return plugin.getValueJsonFileData(context, imageName, key);
    }

    /// <summary>
    /// Returns the value stored under key for imageName. It returns null when key or imageName is
    /// falsy, when the data reached through axZmH is null or not an array, when the image's entry
    /// is not an array, or when the key is not set. A key of "0" or 0 is falsy, so such keys are
    /// never found, and a stored null looks the same as a missing key.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public object getValueJsonFileData(PHP.Core.ScriptContext context, [System.Runtime.InteropServices.Optional] object imageName, [System.Runtime.InteropServices.Optional] object key)
    {
        if (imageName != PHP.Core.Arg.Default)
        {
            imageName = PHP.Core.PhpVariable.Copy(imageName, PHP.Core.CopyReason.PassedByCopy);
        }
        else
        {
            imageName = "";
        }
        if (key != PHP.Core.Arg.Default)
        {
            key = PHP.Core.PhpVariable.Copy(key, PHP.Core.CopyReason.PassedByCopy);
        }
        else
        {
            key = "";
        }
        object propertyValue;
        bool hasImage;
        // Each flag is computed only when the previous one is true, so each lookup runs only after
        // the level above it is known to exist.
        if (PHP.Core.Convert.ObjectToBoolean(key) && PHP.Core.Convert.ObjectToBoolean(imageName) && CallSiteCache.ga.Target(CallSiteCache.ga, PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "axZmH", TypeDesc, true)) != null && PHP.Library.PhpVariables.IsArray(CallSiteCache.gb.Target(CallSiteCache.gb, PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "axZmH", TypeDesc, false))))
        {
            propertyValue = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "axZmH", TypeDesc, true);
            hasImage = PHP.Core.Operators.GetItem(CallSiteCache.gc.Target(CallSiteCache.gc, propertyValue), imageName, PHP.Core.Operators.GetItemKinds.Isset) != null;
        }
        else
        {
            hasImage = false;
        }
        bool imageIsArray;
        if (hasImage)
        {
            propertyValue = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "axZmH", TypeDesc, false);
            imageIsArray = PHP.Library.PhpVariables.IsArray(PHP.Core.Operators.GetItem(CallSiteCache.gd.Target(CallSiteCache.gd, propertyValue), imageName, PHP.Core.Operators.GetItemKinds.Get));
        }
        else
        {
            imageIsArray = false;
        }
        bool hasKey;
        if (imageIsArray)
        {
            propertyValue = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "axZmH", TypeDesc, true);
            // QuietGet reads the image's entry without raising a notice. The Isset lookup returns
            // null when the key is absent or holds null.
            hasKey = PHP.Core.Operators.GetItem(PHP.Core.Operators.GetItem(CallSiteCache.ge.Target(CallSiteCache.ge, propertyValue), imageName, PHP.Core.Operators.GetItemKinds.QuietGet), key, PHP.Core.Operators.GetItemKinds.Isset) != null;
        }
        else
        {
            hasKey = false;
        }
        object value;
        if (hasKey)
        {
            propertyValue = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "axZmH", TypeDesc, false);
            value = PHP.Core.Operators.GetItem(PHP.Core.Operators.GetItem(CallSiteCache.gf.Target(CallSiteCache.gf, propertyValue), imageName, PHP.Core.Operators.GetItemKinds.Get), key, PHP.Core.Operators.GetItemKinds.Get);
        }
        else
        {
            value = null;
        }

        return value;
    }

    /// <summary>
    /// Dynamic-call entry point that reads up to three optional arguments (imageName, key, value)
    /// and forwards them to the typed overload.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    static public object inArrayJsonFileData(object instance, PHP.Core.PhpStack stack)
    {
        stack.CalleeName = "inArrayJsonFileData";
        AjaxZoomPlugin plugin;
        plugin = (AjaxZoomPlugin)instance;
        PHP.Core.ScriptContext context = stack.Context;
        object imageName = stack.PeekValueOptional(1);
        object key = stack.PeekValueOptional(2);
        object value = stack.PeekValueOptional(3);
        stack.RemoveFrame();
        return plugin.inArrayJsonFileData(context, imageName, key, value);
    }

    /// <summary>
    /// Returns true when value is found, by loose in_array comparison, in the list stored under key
    /// for imageName, and false otherwise. Unlike getValueJsonFileData, imageName must be a string,
    /// so integer names fail. value must also be truthy, so a search for 0, "0" or "" always yields
    /// false.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public object inArrayJsonFileData(PHP.Core.ScriptContext context, [System.Runtime.InteropServices.Optional] object imageName, [System.Runtime.InteropServices.Optional] object key, [System.Runtime.InteropServices.Optional] object value)
    {
        if (imageName != PHP.Core.Arg.Default)
        {
            imageName = PHP.Core.PhpVariable.Copy(imageName, PHP.Core.CopyReason.PassedByCopy);
        }
        else
        {
            imageName = "";
        }
        if (key != PHP.Core.Arg.Default)
        {
            key = PHP.Core.PhpVariable.Copy(key, PHP.Core.CopyReason.PassedByCopy);
        }
        else
        {
            key = "";
        }
        if (value != PHP.Core.Arg.Default)
        {
            value = PHP.Core.PhpVariable.Copy(value, PHP.Core.CopyReason.PassedByCopy);
        }
        else
        {
            value = "";
        }
        object propertyValue;
        bool hasImage;
        if (PHP.Core.Convert.ObjectToBoolean(key) && PHP.Core.Convert.ObjectToBoolean(imageName) && PHP.Library.PhpVariables.IsString(imageName) && PHP.Core.Convert.ObjectToBoolean(value) && CallSiteCache.gg.Target(CallSiteCache.gg, PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "axZmH", TypeDesc, true)) != null && PHP.Library.PhpVariables.IsArray(CallSiteCache.gh.Target(CallSiteCache.gh, PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "axZmH", TypeDesc, false))))
        {
            propertyValue = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "axZmH", TypeDesc, true);
            hasImage = PHP.Core.Operators.GetItem(CallSiteCache.gi.Target(CallSiteCache.gi, propertyValue), imageName, PHP.Core.Operators.GetItemKinds.Isset) != null;
        }
        else
        {
            hasImage = false;
        }
        bool imageIsArray;
        if (hasImage)
        {
            propertyValue = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "axZmH", TypeDesc, false);
            imageIsArray = PHP.Library.PhpVariables.IsArray(PHP.Core.Operators.GetItem(CallSiteCache.gj.Target(CallSiteCache.gj, propertyValue), imageName, PHP.Core.Operators.GetItemKinds.Get));
        }
        else
        {
            imageIsArray = false;
        }
        bool hasKey;
        if (imageIsArray)
        {
            propertyValue = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "axZmH", TypeDesc, true);
            hasKey = PHP.Core.Operators.GetItem(PHP.Core.Operators.GetItem(CallSiteCache.gk.Target(CallSiteCache.gk, propertyValue), imageName, PHP.Core.Operators.GetItemKinds.QuietGet), key, PHP.Core.Operators.GetItemKinds.Isset) != null;
        }
        else
        {
            hasKey = false;
        }
        bool keyIsArray;
        if (hasKey)
        {
            propertyValue = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "axZmH", TypeDesc, false);
            // The search runs only when the stored item is itself an array. A scalar stored under
            // key gives false rather than a comparison.
            keyIsArray = PHP.Library.PhpVariables.IsArray(PHP.Core.Operators.GetItem(PHP.Core.Operators.GetItem(CallSiteCache.gl.Target(CallSiteCache.gl, propertyValue), imageName, PHP.Core.Operators.GetItemKinds.Get), key, PHP.Core.Operators.GetItemKinds.Get));
        }
        else
        {
            keyIsArray = false;
        }
        bool found;
        if (keyIsArray)
        {
            object needle = value;
            propertyValue = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "axZmH", TypeDesc, false);
            object list = PHP.Core.Operators.GetItem(PHP.Core.Operators.GetItem(CallSiteCache.gm.Target(CallSiteCache.gm, propertyValue), imageName, PHP.Core.Operators.GetItemKinds.Get), key, PHP.Core.Operators.GetItemKinds.Get);
            PHP.Core.PhpArray listArray = list as PHP.Core.PhpArray;
            // A list that is not an array reports the implicit-cast error PHP's in_array would
            // raise, and counts as not found.
            if (list != null && (object)listArray == null)
            {
                PHP.Core.PhpException.InvalidImplicitCast(list, "array", "in_array");
                found = false;
            }
            else
            {
                // The comparison is loose, so a needle of "5" matches a stored 5.
                found = PHP.Library.PhpArrays.InArray(needle, listArray);
            }
        }
        else
        {
            found = false;
        }
        object result;
        // The outcome is turned into a PHP boolean, so callers always receive true or false, never
        // null.
        if (found)
        {
            result = true;
        }
        else
        {
            result = false;
        }

        return result;
    }

    /// <summary>
    /// Unlike the other wrappers, this one reads its three arguments with PeekValue rather than
    /// PeekValueOptional, treating them as required, and passes them to the instance overload in
    /// stack order.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    static public object getArrayKeyValueJsonFileData(object instance, PHP.Core.PhpStack stack)
    {
        stack.CalleeName = "getArrayKeyValueJsonFileData";
        AjaxZoomPlugin plugin;
        plugin = (AjaxZoomPlugin)instance;
        PHP.Core.ScriptContext context = stack.Context;
        object firstArgument = stack.PeekValue(1);
        object secondArgument = stack.PeekValue(2);
        object thirdArgument = stack.PeekValue(3);
        stack.RemoveFrame();
        return plugin.getArrayKeyValueJsonFileData(context, firstArgument, secondArgument, thirdArgument);
    }
}
