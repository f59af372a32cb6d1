/*
 * Turns a file name or hash input into a two-level relative directory prefix, and finds the
 * background colour of an image from the pixel at (3,3). md5path picks one of four naming schemes
 * by its flag; each first strips the name through GetTextBeforeLast and falls back to the full
 * input. getBackColor resolves an image file, from the images config or from a given path. It then
 * reads that pixel either with an external convert command or with a GD image from LoadGdImage.
 * The static getBackColor and zC overloads read their arguments off the PhpStack and forward them
 * to the instance methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
#pragma warning disable 1591

namespace a.@class.b
{
	/// <summary>
	///  Represents PHP application class AjaxZoomPlugin as converted to C#.
	/// </summary>
	public sealed partial class AjaxZoomPlugin : PHP.Core.PhpObject
	{
		#region Routines

		#region md5path

		/// <summary>
		/// Returns a path prefix such as "x/y/" for the scheme named by pathFlag, or "" for an
		/// unknown or omitted flag.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public object md5path(PHP.Core.ScriptContext/*!*/ context, object /*string*/ md5, [System.Runtime.InteropServices.Optional] object pathFlag)
		{
			md5 = PHP.Core.PhpVariable.Copy(md5, PHP.Core.CopyReason.PassedByCopy);
			// An omitted flag becomes "", which matches no branch below, so the method returns "".
			if (pathFlag == PHP.Core.Arg.Default)
			{
				pathFlag = @"";
			}
			else
			{
				pathFlag = PHP.Core.PhpVariable.Copy(pathFlag, PHP.Core.CopyReason.PassedByCopy);
			}

			#region Statements

			// Characters that must not appear in a directory segment; in the "char" schemes each
			// one is replaced by "_".
			PHP.Core.PhpArray plist = new PHP.Core.PhpArray(17, 0);
			plist.AddToEnd(@"\");
			plist.AddToEnd(@"/");
			plist.AddToEnd(@"?");
			plist.AddToEnd(@"%");
			plist.AddToEnd(@"*");
			plist.AddToEnd(@":");
			plist.AddToEnd(@"""");
			plist.AddToEnd(@"<");
			plist.AddToEnd(@">");
			plist.AddToEnd(@".");
			plist.AddToEnd(@",");
			plist.AddToEnd(@"|");
			plist.AddToEnd(@"(");
			plist.AddToEnd(@")");
			plist.AddToEnd(@"&");
			plist.AddToEnd(@"=");
			plist.AddToEnd(@" ");
			object /*md*/ md;

			object /*a*/ a;

			object /*aArr*/ aArr;

			object /*x*/ x;

			object /*y*/ y;

			object /*tmp*/ tmp;

			// The "md5" scheme uses the first two hex digits of the hash as one-character
			// directories, e.g. a hash beginning "3f9c" gives "3/f/".
			if (PHP.Core.PhpComparer.CompareEq(pathFlag, @"md5"))
			{
				md = PHP.Core.PhpVariable.Copy(this.GetTextBeforeLast(context, @".", md5), PHP.Core.CopyReason.ReturnedByCopy);
				// A falsy result from GetTextBeforeLast (empty, or "0") falls back to the whole
				// input, so the hash is never taken over an empty name.
				if (!PHP.Core.Convert.ObjectToBoolean(md))
				{
					md = PHP.Core.PhpVariable.Copy(md5, PHP.Core.CopyReason.Assigned);
				}

				a = PHP.Library.PhpHash.MD5(PHP.Core.Convert.ObjectToPhpBytes(md));

				return PHP.Core.Operators.Concat(new object[] { ((object)PHP.Library.PhpStrings.Substring(a, 0, 1) ?? false), @"/", ((object)PHP.Library.PhpStrings.Substring(a, 1, 1) ?? false), @"/" });
			}

			// The "md5_2" scheme uses two two-digit segments, e.g. a hash beginning "3f9c" gives
			// "3f/9c/".
			if (PHP.Core.PhpComparer.CompareEq(pathFlag, @"md5_2"))
			{
				md = PHP.Core.PhpVariable.Copy(this.GetTextBeforeLast(context, @".", md5), PHP.Core.CopyReason.ReturnedByCopy);
				if (!PHP.Core.Convert.ObjectToBoolean(md))
				{
					md = PHP.Core.PhpVariable.Copy(md5, PHP.Core.CopyReason.Assigned);
				}

				a = PHP.Library.PhpHash.MD5(PHP.Core.Convert.ObjectToPhpBytes(md));

				aArr = PHP.Core.Operators.Concat(new object[] { ((object)PHP.Library.PhpStrings.Substring(a, 0, 2) ?? false), @"/", ((object)PHP.Library.PhpStrings.Substring(a, 2, 2) ?? false), @"/" });
				// Any "ad" inside a segment becomes "g0", e.g. "ad/12/" becomes "g0/12/". The
				// slash keeps a match from spanning the two segments.
				aArr = PHP.Library.PhpStrings.Replace(@"ad", @"g0", aArr);

				return aArr;
			}

			// The "char" scheme uses the first two characters of the name, e.g. "photo" gives
			// "p/h/" and ".x" gives "_/x/".
			if (PHP.Core.PhpComparer.CompareEq(pathFlag, @"char"))
			{
				md = PHP.Core.PhpVariable.Copy(this.GetTextBeforeLast(context, @".", md5), PHP.Core.CopyReason.ReturnedByCopy);
				if (!PHP.Core.Convert.ObjectToBoolean(md))
				{
					md = PHP.Core.PhpVariable.Copy(md5, PHP.Core.CopyReason.Assigned);
				}

				tmp = ((object)PHP.Library.PhpStrings.Split(md, 1) ?? false);

				x = PHP.Library.PhpStrings.Replace(plist, @"_", PHP.Core.Operators.GetItem(tmp, 0, PHP.Core.Operators.GetItemKinds.Get));

				y = PHP.Library.PhpStrings.Replace(plist, @"_", PHP.Core.Operators.GetItem(tmp, 1, PHP.Core.Operators.GetItemKinds.Get));

				// A result whose length is not one, as happens when the name has only one
				// character and the second piece is missing, falls back to "_".
				if (!PHP.Core.PhpComparer.CompareEq(PHP.Library.PhpStrings.Length(x), 1))
				{
					x = @"_";
				}

				if (!PHP.Core.PhpComparer.CompareEq(PHP.Library.PhpStrings.Length(y), 1))
				{
					y = @"_";
				}


				return PHP.Core.Operators.Concat(new object[] { x, @"/", y, @"/" });
			}

			// The "char_2" scheme uses the first two two-character pieces, e.g. "abc" splits into
			// "ab" and "c" and gives "ab/c_/".
			if (PHP.Core.PhpComparer.CompareEq(pathFlag, @"char_2"))
			{
				md = PHP.Core.PhpVariable.Copy(this.GetTextBeforeLast(context, @".", md5), PHP.Core.CopyReason.ReturnedByCopy);
				if (!PHP.Core.Convert.ObjectToBoolean(md))
				{
					md = PHP.Core.PhpVariable.Copy(md5, PHP.Core.CopyReason.Assigned);
				}

				tmp = ((object)PHP.Library.PhpStrings.Split(md, 2) ?? false);
				// A missing or falsy piece (absent, empty or "0") is replaced with "__", so both
				// segments always have content.
				if ((PHP.Core.Operators.GetItem(tmp, 0, PHP.Core.Operators.GetItemKinds.Isset) == null || !PHP.Core.Convert.ObjectToBoolean(PHP.Core.Operators.GetItem(tmp, 0, PHP.Core.Operators.GetItemKinds.Get))))
				{
					PHP.Core.Operators.SetItem(@"__", 0, ref tmp);
				}

				if ((PHP.Core.Operators.GetItem(tmp, 1, PHP.Core.Operators.GetItemKinds.Isset) == null || !PHP.Core.Convert.ObjectToBoolean(PHP.Core.Operators.GetItem(tmp, 1, PHP.Core.Operators.GetItemKinds.Get))))
				{
					PHP.Core.Operators.SetItem(@"__", 1, ref tmp);
				}

				x = PHP.Library.PhpStrings.Replace(plist, @"_", PHP.Core.Operators.GetItem(tmp, 0, PHP.Core.Operators.GetItemKinds.Get));

				// A one-character piece is padded with "_", so every segment is two characters
				// long.
				if (PHP.Core.PhpComparer.CompareEq(PHP.Library.PhpStrings.Length(x), 1))
				{
					x = PHP.Core.Operators.Append(x, @"_");
				}

				y = PHP.Library.PhpStrings.Replace(plist, @"_", PHP.Core.Operators.GetItem(tmp, 1, PHP.Core.Operators.GetItemKinds.Get));

				if (PHP.Core.PhpComparer.CompareEq(PHP.Library.PhpStrings.Length(y), 1))
				{
					y = PHP.Core.Operators.Append(y, @"_");
				}


				aArr = PHP.Core.Operators.Concat(new object[] { x, @"/", y, @"/" });
				// The same "ad" to "g0" substitution as in "md5_2" is applied to the joined path.
				aArr = PHP.Library.PhpStrings.Replace(@"ad", @"g0", aArr);

				return aArr;
			}


			return @"";
			#endregion
		}

		#endregion
		#region getBackColor

		/// <summary>
		/// Reads the two call arguments from stack positions 1 and 2 before RemoveFrame discards
		/// the frame, then forwards them to the instance overload.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public static object getBackColor(object instance, PHP.Core.PhpStack stack)
		{
			stack.CalleeName = "getBackColor";
			AjaxZoomPlugin @this = (AjaxZoomPlugin)instance;
			PHP.Core.ScriptContext ctx = stack.Context;
			object /*images*/ images = stack.PeekValue(1);
			object /*specifyImagePath*/ specifyImagePath = stack.PeekValue(2);
			stack.RemoveFrame();
			// return directly -> performance
			return @this.getBackColor(ctx, images, specifyImagePath);
		}

		/// <summary>
		/// Returns a "rgb(r,g,b)" string or the raw first output line of the convert command, or ""
		/// when specifyImagePath is falsy or no existing file is found.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public object getBackColor(PHP.Core.ScriptContext/*!*/ context, object images, object /*string?*/ specifyImagePath)
		{
			PHP.Core.PhpReference output = new PHP.Core.PhpReference() /*out*/;
			PHP.Core.PhpReference image = new PHP.Core.PhpReference() /*out*/;
			PHP.Core.PhpReference exitCode = new PHP.Core.PhpReference() /*out*/;
			images = PHP.Core.PhpVariable.Copy(images, PHP.Core.CopyReason.PassedByCopy);
			specifyImagePath = PHP.Core.PhpVariable.Copy(specifyImagePath, PHP.Core.CopyReason.PassedByCopy);

			#region Statements

			object /*path*/ path;
			path = @"";

			object /*color*/ color;

			object /*rgb*/ rgb;

			object /*r*/ r;

			object /*g*/ g;

			object /*b*/ b;

			// A falsy path argument (null, "", "0", false) short-circuits to "".
			if (!PHP.Core.Convert.ObjectToBoolean(specifyImagePath))
			{
				return @"";
			}
			else
			{
				// A numeric argument selects the configured thumbnail (thumbDir plus
				// smallImgName), falling back to the original (picDir plus orgImgName). If neither
				// exists, path stays "".
				if (PHP.Library.PhpVariables.IsNumeric(specifyImagePath))
				{
					if (PHP.Library.PhpFile.Exists(PHP.Core.Convert.ObjectToString(PHP.Core.Operators.Concat(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(images, @"config", PHP.Core.Operators.GetItemKinds.Get, -739161696), @"thumbDir", PHP.Core.Operators.GetItemKinds.Get, -2016775792), PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(images, @"config", PHP.Core.Operators.GetItemKinds.Get, -739161696), @"smallImgName", PHP.Core.Operators.GetItemKinds.Get, 314414716)))))
					{
						path = PHP.Core.Operators.Concat(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(images, @"config", PHP.Core.Operators.GetItemKinds.Get, -739161696), @"thumbDir", PHP.Core.Operators.GetItemKinds.Get, -2016775792), PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(images, @"config", PHP.Core.Operators.GetItemKinds.Get, -739161696), @"smallImgName", PHP.Core.Operators.GetItemKinds.Get, 314414716));
					}
					else
					{
						if (PHP.Library.PhpFile.Exists(PHP.Core.Convert.ObjectToString(PHP.Core.Operators.Concat(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(images, @"config", PHP.Core.Operators.GetItemKinds.Get, -739161696), @"picDir", PHP.Core.Operators.GetItemKinds.Get, -2051042536), PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(images, @"config", PHP.Core.Operators.GetItemKinds.Get, -739161696), @"orgImgName", PHP.Core.Operators.GetItemKinds.Get, 1527862276)))))
						{
							path = PHP.Core.Operators.Concat(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(images, @"config", PHP.Core.Operators.GetItemKinds.Get, -739161696), @"picDir", PHP.Core.Operators.GetItemKinds.Get, -2051042536), PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(images, @"config", PHP.Core.Operators.GetItemKinds.Get, -739161696), @"orgImgName", PHP.Core.Operators.GetItemKinds.Get, 1527862276));
						}
					}
				}
				else
				{
					// A non-numeric argument is used as the file path itself, but only if that
					// file exists.
					if (PHP.Library.PhpFile.Exists(PHP.Core.Convert.ObjectToString(specifyImagePath)))
					{
						path = PHP.Core.PhpVariable.Copy(specifyImagePath, PHP.Core.CopyReason.Assigned);
					}
				}

				if (PHP.Core.Convert.ObjectToBoolean(path))
				{


					// A truthy config "im" selects the external command branch; otherwise the
					// image is read through GD.
					if (PHP.Core.Convert.ObjectToBoolean(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(images, @"config", PHP.Core.Operators.GetItemKinds.Get, -739161696), @"im", PHP.Core.Operators.GetItemKinds.Get, -840058937)))
					{
						string /*command*/ command;

						// Each apostrophe becomes '\'' (close quote, escaped apostrophe, reopen),
						// so an apostrophe in the path is passed literally inside the
						// single-quoted argument.
						string quotedPath = PHP.Core.Convert.ObjectToString(path).Replace("'", "'\\''");
						// The command is the convert executable from whichConvert(imPath), then
						// the quoted path, then a format asking for the pixel at (3,3), with the
						// result written to info:.
						command = PHP.Core.Convert.ObjectToString(PHP.Core.Operators.Concat(new object[] { PHP.Core.PhpVariable.Copy(this.whichConvert(context, (PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(images, @"config", PHP.Core.Operators.GetItemKinds.Get, -739161696), @"imPath", PHP.Core.Operators.GetItemKinds.Get, 1399084899))), PHP.Core.CopyReason.ReturnedByCopy), @" '", quotedPath, @"' -format '%[pixel: u.p{3,3}]' info:" }));
						PHP.Core.PhpArray lines = output.value as PHP.Core.PhpArray;
						int status;
						PHP.Library.Shell.Exec(command, ref lines, out status);
						output.value = lines;
						exitCode.value = status;
						// Only the first output line is returned as the colour, exactly as the
						// command printed it.
						color = PHP.Core.Operators.GetItem(output.value, 0, PHP.Core.Operators.GetItemKinds.Get);
					}
					else
					{
						image.value = PHP.Core.PhpVariable.Copy(this.LoadGdImage(context, false, path, images), PHP.Core.CopyReason.ReturnedByCopy);
						// Pushes the arguments image, 3 and 3 for imagecolorat, so both branches
						// sample the same pixel.
						context.Stack.AddFrame(image, 3, 3);
						rgb = PHP.Core.ScriptContext.CallValue(null, null, "imagecolorat", null, ref ImageColorAtDesc, context);
						// Splits the packed colour into bytes, e.g. 0x336699 gives r=51, g=102,
						// b=153 and the string "rgb(51,102,153)".
						r = PHP.Core.Operators.BitOperation(PHP.Core.Operators.ShiftRight(rgb, 16), 255, PHP.Core.Operators.BitOp.And);
						g = PHP.Core.Operators.BitOperation(PHP.Core.Operators.ShiftRight(rgb, 8), 255, PHP.Core.Operators.BitOp.And);
						b = PHP.Core.Operators.BitOperation(rgb, 255, PHP.Core.Operators.BitOp.And);
						color = PHP.Core.Operators.Concat(new object[] { @"rgb(", r, @",", g, @",", b, @")" });
					}

					return color;
				}

				return "";
			}
			#endregion
		}

		#endregion

		#region zC

		/// <summary>
		/// Like the getBackColor stub, reads imgPath and similar from stack positions 1 and 2,
		/// removes the frame and returns the instance call's result directly.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public static object zC(object instance, PHP.Core.PhpStack stack)
		{
			stack.CalleeName = "zC";
			AjaxZoomPlugin @this = (AjaxZoomPlugin)instance;
			PHP.Core.ScriptContext ctx = stack.Context;
			object /*imgPath*/ imgPath = stack.PeekValue(1);
			object /*similar*/ similar = stack.PeekValue(2);
			stack.RemoveFrame();
			// return directly -> performance
			return @this.zC(ctx, imgPath, similar);
		}
		#endregion
		#endregion
	}
}
