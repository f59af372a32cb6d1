/*
 * Loads GD images from files, writes them back as PNG or JPEG, works out image dimensions, reads
 * whole files and builds a default settings array for a JSON data file. All image and size work
 * goes through PHP routines called by name: each call first pushes its arguments with
 * context.Stack.AddFrame and then makes the call, so a frame and its call must stay next to each
 * other. Parameters are copied on entry so that changes inside a method do not reach the caller's
 * values. imageSize uses readFileContents to read its cached size file, and LoadGdImage and
 * imageSize split paths at their last dot with helper methods of the same class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using PHP.Core;
using PHP.Core.Reflection;
using PHP.Library;

namespace a.@class.b;
public sealed partial class AjaxZoomPlugin : PhpObject
{
    /// <summary>
    /// Returns a GD image, or null for an unsupported type. The extension comes from the argument,
    /// or from the text after the last dot of the path when the argument is falsy. It is
    /// lowercased, and the type that getimagesize reports then overrides it, so "photo.png" holding
    /// JPEG data is loaded with imagecreatefromjpeg.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private object LoadGdImage(ScriptContext context, object extension, object path, object settings)
    {
        extension = PhpVariable.Copy(extension, CopyReason.PassedByCopy);
        path = PhpVariable.Copy(path, CopyReason.PassedByCopy);
        object imageType;
        PhpReference pathRef = new PhpReference(path);
        if (!PHP.Core.Convert.ObjectToBoolean(extension))
        {
            extension = PhpVariable.Copy(this.GetTextAfterLast(context, ".", pathRef.value), CopyReason.ReturnedByCopy);
        }
        extension = PhpStrings.ToLower(PHP.Core.Convert.ObjectToString(extension));
        // getimagesize returns false for a file it cannot read as an image, so info is null and
        // the extension taken from the name stays in use.
        context.Stack.AddFrame(pathRef);
        PhpArray info = ScriptContext.CallValue(null, null, "getimagesize", null, ref RoutineDesc003, context) as PhpArray;
        if (info == null)
        {
            imageType = null;
        }
        else
        {
            // Index 2 of the getimagesize result holds the IMAGETYPE_* constant.
            imageType = PhpVariable.Copy(info.GetArrayItem(2, false), CopyReason.Assigned);
        }
        if (PhpComparer.CompareEq(imageType, context.GetConstantValue("IMAGETYPE_PNG", null)))
        {
            extension = "png";
        }
        else if (PhpComparer.CompareEq(imageType, context.GetConstantValue("IMAGETYPE_JPEG", null)))
        {
            extension = "jpg";
        }
        else if (PhpComparer.CompareEq(imageType, context.GetConstantValue("IMAGETYPE_GIF", null)))
        {
            extension = "gif";
        }
        object image;
        // Both spellings are accepted because an extension given by the caller or taken from the
        // name may be "jpeg".
        if (PhpComparer.CompareEq(extension, "jpg") || PhpComparer.CompareEq(extension, "jpeg"))
        {
            context.Stack.AddFrame(pathRef);
            image = ScriptContext.CallValue(null, null, "imagecreatefromjpeg", null, ref RoutineDesc004, context);
        }
        else if (PhpComparer.CompareEq(extension, "png"))
        {
            context.Stack.AddFrame(pathRef);
            image = ScriptContext.CallValue(null, null, "imagecreatefrompng", null, ref ImageCreateFromPngDesc, context);
        }
        else if (PhpComparer.CompareEq(extension, "gif"))
        {
            context.Stack.AddFrame(pathRef);
            image = ScriptContext.CallValue(null, null, "imagecreatefromgif", null, ref RoutineDesc006, context);
        }
        else if (PhpComparer.CompareEq(extension, "bmp"))
        {
            context.Stack.AddFrame(pathRef);
            image = ScriptContext.CallValue(null, null, "imagecreatefromwbmp", null, ref RoutineDesc007, context);
        }
        else
        {
            // Any other extension returns null without touching the file.
            return null;
        }
        return image;
    }

    /// <summary>
    /// Writes the image as PNG when type is "png" and as JPEG for any other value. The method
    /// always returns null.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private object SaveImage(ScriptContext context, object image, object path, object type, object quality, [Optional] object interlace)
    {
        image = PhpVariable.Copy(image, CopyReason.PassedByCopy);
        PhpReference imageRef = new PhpReference(image);
        path = PhpVariable.Copy(path, CopyReason.PassedByCopy);
        PhpReference pathRef = new PhpReference(path);
        type = PhpVariable.Copy(type, CopyReason.PassedByCopy);
        quality = PhpVariable.Copy(quality, CopyReason.PassedByCopy);
        PhpReference qualityRef = new PhpReference(quality);
        // When no interlace argument is given it defaults to false, so no imageinterlace call is
        // made.
        if (interlace != Arg.Default)
        {
            interlace = PhpVariable.Copy(interlace, CopyReason.PassedByCopy);
        }
        else
        {
            interlace = false;
        }
        if (PhpComparer.CompareEq(type, "png"))
        {
            if (PhpVariables.IsArray(qualityRef.value))
            {
                // For PNG, quality may be an array such as ['qual' => 6], in which case the
                // integer 6 becomes the compression argument.
                qualityRef.value = PhpVariables.IntVal(Operators.GetItemExact(qualityRef.value, "qual", Operators.GetItemKinds.Get, 1962143476));
            }
            if (PHP.Core.Convert.ObjectToBoolean(interlace))
            {
                // The literal 1 is the interlace flag passed to imageinterlace.
                context.Stack.AddFrame(imageRef, 1);
                ScriptContext.CallVoid(null, null, "imageinterlace", null, ref PngInterlaceDesc, context);
            }
            // A falsy quality, such as 0, null or an empty string, calls imagepng with only image
            // and path, which leaves the compression level to the library.
            if (!PHP.Core.Convert.ObjectToBoolean(qualityRef.value))
            {
                context.Stack.AddFrame(imageRef, pathRef);
                ScriptContext.CallVoid(null, null, "imagepng", null, ref ImagePngDesc, context);
            }
            else
            {
                context.Stack.AddFrame(imageRef, pathRef, qualityRef);
                ScriptContext.CallVoid(null, null, "imagepng", null, ref ImagePngQualityDesc, context);
            }
        }
        else
        {
            if (PHP.Core.Convert.ObjectToBoolean(interlace))
            {
                context.Stack.AddFrame(imageRef, 1);
                ScriptContext.CallVoid(null, null, "imageinterlace", null, ref JpegInterlaceDesc, context);
            }
            // The JPEG quality is always converted to an integer before it is passed to imagejpeg.
            context.Stack.AddFrame(imageRef, pathRef, new PhpReference(PhpVariables.IntVal(qualityRef.value)));
            ScriptContext.CallVoid(null, null, "imagejpeg", null, ref RoutineDesc012, context);
        }
        return null;
    }

    /// <summary>
    /// Returns a size array laid out like getimagesize's first four entries: width, height,
    /// 'width="W"' and 'height="H"'. It tries a cached text file first, then getimagesize, then the
    /// ImageMagick identify command when useIdentify is truthy.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public object imageSize(ScriptContext context, object file, [Optional] object useIdentify, [Optional] object skipSizeFile)
    {
        object parts;
        PhpReference output = new PhpReference();
        PhpReference exitCode = new PhpReference();
        file = PhpVariable.Copy(file, CopyReason.PassedByCopy);
        PhpReference fileRef = new PhpReference(file);
        if (useIdentify != Arg.Default)
        {
            useIdentify = PhpVariable.Copy(useIdentify, CopyReason.PassedByCopy);
        }
        else
        {
            useIdentify = false;
        }
        if (skipSizeFile != Arg.Default)
        {
            skipSizeFile = PhpVariable.Copy(skipSizeFile, CopyReason.PassedByCopy);
        }
        else
        {
            skipSizeFile = false;
        }
        if (!PHP.Core.Convert.ObjectToBoolean(skipSizeFile))
        {
            // The cache file sits next to the image with ".txt" in place of the extension, so
            // "img/photo.jpg" is looked up as "img/photo.txt".
            object sizeFile = Operators.Concat(PhpVariable.Copy(this.GetTextBeforeLast(context, ".", fileRef.value), CopyReason.ReturnedByCopy), ".txt");
            if (PhpFile.Exists(PHP.Core.Convert.ObjectToString(sizeFile)))
            {
                object sizeText = PhpVariable.Copy(this.readFileContents(context, sizeFile), CopyReason.ReturnedByCopy);
                // The file is expected to hold "WxH". If explode fails, parts is false, both
                // indexes read as null, IntVal gives 0 and the check below fails.
                parts = PhpStrings.Explode("x", PHP.Core.Convert.ObjectToString(sizeText)) ?? ((object)false);
                // Both values must be greater than 5. "800x600" passes and returns [800, 600,
                // 'width="800"', 'height="600"'], while "4x600" or text that is not a size falls
                // through to the next source.
                if ((PhpComparer.CompareOp(PhpVariables.IntVal(Operators.GetItem(parts, 0, Operators.GetItemKinds.Get)), 5) > 0) && (PhpComparer.CompareOp(PhpVariables.IntVal(Operators.GetItem(parts, 1, Operators.GetItemKinds.Get)), 5) > 0))
                {
                    PhpArray cachedSize = new PhpArray(4, 0);
                    cachedSize.AddToEnd(PhpVariables.IntVal(Operators.GetItem(parts, 0, Operators.GetItemKinds.Get)));
                    cachedSize.AddToEnd(PhpVariables.IntVal(Operators.GetItem(parts, 1, Operators.GetItemKinds.Get)));
                    // The attribute strings use the split text as read, while the first two
                    // entries use its integer values.
                    cachedSize.AddToEnd(Operators.Concat(new object[] { "width=\"", Operators.GetItem(parts, 0, Operators.GetItemKinds.Get), "\"" }));
                    cachedSize.AddToEnd(Operators.Concat(new object[] { "height=\"", Operators.GetItem(parts, 1, Operators.GetItemKinds.Get), "\"" }));
                    cachedSize.InplaceCopyOnReturn = true;
                    return cachedSize;
                }
            }
        }
        // When getimagesize exists, its result is returned as is, including false, so identify is
        // never tried in that case.
        if (PhpFunctions.Exists("getimagesize"))
        {
            context.Stack.AddFrame(fileRef);
            return ScriptContext.CallValue(null, null, "getimagesize", null, ref GetImageSizeDesc, context);
        }
        if (PHP.Core.Convert.ObjectToBoolean(useIdentify))
        {
            // Each single quote becomes '\'' so that the path stays one single-quoted shell
            // argument; for example it's becomes 'it'\''s'.
            string quotedPath = PHP.Core.Convert.ObjectToString(fileRef.value).Replace("'", "'\\''");
            // -ping reads only the header, and the '%G' format prints the geometry as WxH.
            string command = "identify -ping -format '%G' '" + quotedPath + "'";
            PhpArray lines = output.value as PhpArray;
            int status;
            Shell.Exec(command, ref lines, out status);
            output.value = lines;
            exitCode.value = status;
            // No output from identify returns null, and output that does not split into two
            // non-empty parts returns false.
            if (!PhpVariable.IsEmpty(output.value))
            {
                parts = PhpStrings.Explode("x", PHP.Core.Convert.ObjectToString(Operators.GetItem(output.value, 0, Operators.GetItemKinds.Get))) ?? ((object)false);
                if (PHP.Core.Convert.ObjectToBoolean(Operators.GetItem(parts, 0, Operators.GetItemKinds.Get)) && PHP.Core.Convert.ObjectToBoolean(Operators.GetItem(parts, 1, Operators.GetItemKinds.Get)))
                {
                    PhpArray identifiedSize = new PhpArray(4, 0);
                    identifiedSize.AddToEnd(PhpVariable.Copy(Operators.GetItem(parts, 0, Operators.GetItemKinds.Get), CopyReason.Assigned));
                    identifiedSize.AddToEnd(PhpVariable.Copy(Operators.GetItem(parts, 1, Operators.GetItemKinds.Get), CopyReason.Assigned));
                    identifiedSize.AddToEnd(Operators.Concat(new object[] { "width=\"", Operators.GetItem(parts, 0, Operators.GetItemKinds.Get), "\"" }));
                    identifiedSize.AddToEnd(Operators.Concat(new object[] { "height=\"", Operators.GetItem(parts, 1, Operators.GetItemKinds.Get), "\"" }));
                    identifiedSize.InplaceCopyOnReturn = true;
                    return identifiedSize;
                }
                return false;
            }
            return null;
        }
        // Reached when getimagesize is missing and identify is not requested.
        return false;
    }

    /// <summary>
    /// Returns the whole file as a string, or null when it cannot be opened. A failed open yields
    /// false rather than a resource, which raises an implicit-cast warning for both the read and
    /// the close. The read length comes from the file size, and a size of -1 becomes false, which
    /// converts to 0.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private object readFileContents(ScriptContext context, object path)
    {
        PhpResource readHandle = null, closeHandle = null;

        path = PhpVariable.Copy(path, CopyReason.PassedByCopy);
        object handle = PhpFile.Open(PHP.Core.Convert.ObjectToString(path), "r") ?? ((object)false);
        object contents;

        if (handle != null && (readHandle = (handle as PhpResource)) == null)
        {
            PhpException.InvalidImplicitCast(handle, "resource", "fread");
            contents = null;
        }
        else
        {
            int size = PhpFile.GetSize(PHP.Core.Convert.ObjectToString(path));
            object length;
            if (size == -1)
            {
                length = false;
            }
            else
            {
                length = size;
            }
            contents = PhpFile.Read(readHandle, PHP.Core.Convert.ObjectToInteger(length));
        }
        if (handle != null && (closeHandle = (handle as PhpResource)) == null)
        {
            PhpException.InvalidImplicitCast(handle, "resource", "fclose");
        }
        else
        {
            PhpFile.Close(closeHandle);
        }
        return contents;
    }

    /// <summary>
    /// Builds the initial data array for a JSON file. It copies subfolderStructure (stored under
    /// the key "sfS"), pngMode and tileSize from settings['config'], and it adds empty thumb,
    /// gallery, cache and map arrays with tiles set to false. Each integer argument is the
    /// precomputed hash of the string key next to it.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public object newJsonFileData(ScriptContext context, object settings)
    {
        settings = PhpVariable.Copy(settings, CopyReason.PassedByCopy);
        PhpArray data = new PhpArray(0, 8);
        data.SetArrayItemExact("sfS", PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(settings, "config", Operators.GetItemKinds.Get, -739161696), "subfolderStructure", Operators.GetItemKinds.Get, -338540020), CopyReason.Assigned), -1600652520);
        data.SetArrayItemExact("pngMode", PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(settings, "config", Operators.GetItemKinds.Get, -739161696), "pngMode", Operators.GetItemKinds.Get, -698460671), CopyReason.Assigned), -698460671);
        data.SetArrayItemExact("tileSize", PhpVariable.Copy(Operators.GetItemExact(Operators.GetItemExact(settings, "config", Operators.GetItemKinds.Get, -739161696), "tileSize", Operators.GetItemKinds.Get, -308098975), CopyReason.Assigned), -308098975);
        data.SetArrayItemExact("thumb", new PhpArray(0, 0), 61420069);
        data.SetArrayItemExact("gallery", new PhpArray(0, 0), -1529207925);
        data.SetArrayItemExact("cache", new PhpArray(0, 0), -1600024397);
        data.SetArrayItemExact("map", new PhpArray(0, 0), 227881117);
        data.SetArrayItemExact("tiles", false, 452223601);
        data.InplaceCopyOnReturn = true;
        return data;
    }
}
