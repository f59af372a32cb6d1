/*
 * Builds the option string for an ImageMagick convert command line that lays a watermark image and
 * text labels over a picture, driven by the nested zoom settings array under config. Optional
 * arguments first override config.wtrmrk entries, and when width or height is missing both are
 * recomputed by virtualResize from config.orgImgSize and config.picX and picY. The watermark part
 * finds the file, checks gravity and compose style against fixed lists, and then either tiles the
 * mark across the frame or places it once. The text part then adds one annotate fragment per entry
 * of config.txt and per listed position. Every fragment is appended in order to one string, which
 * is returned.
 */
#pragma warning disable 1591

namespace a.@class.b;
public sealed partial class AjaxZoomPlugin : global::PHP.Core.PhpObject
{
	/// <summary>
	/// Returns the concatenated command fragments, or an empty string when neither a watermark file
	/// nor text is in effect. The zoom array is read and written through the nested keys config,
	/// wtrmrk, txt and im.
	/// </summary>
	[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
	private object ComposeWatermark(
		global::PHP.Core.ScriptContext context
		,
		object zoom
		,
		[global::System.Runtime.InteropServices.Optional]
			object width
		,
		[global::System.Runtime.InteropServices.Optional]
			object height
		,
		[global::System.Runtime.InteropServices.Optional]
			object fill
		,
		[global::System.Runtime.InteropServices.Optional]
			object watermarkFile
		,
		[global::System.Runtime.InteropServices.Optional]
			object initPicStretch
	)
	{
		// Starts as null and is only appended to in the stretch branch, so the first append
		// produces a plain string.
		object stretchOptions = null;
		// These are assigned inside the in_array guards further down, where the lists of allowed
		// gravities and compose styles are checked.
		global::PHP.Core.PhpArray gravityArray = null, composeStyleArray = null;

		// Each supplied argument passes through PhpVariable.Copy with PassedByCopy. An omitted
		// argument, marked by Arg.Default, gets its default: false for width, height and fill, and
		// null for watermarkFile and initPicStretch.
		zoom = global::PHP.Core.PhpVariable.Copy(zoom, global::PHP.Core.CopyReason.PassedByCopy);
		if (width != global::PHP.Core.Arg.Default)
		{
			width = global::PHP.Core.PhpVariable.Copy(width, global::PHP.Core.CopyReason.PassedByCopy);
		}
		else
		{
			width = false; // set default value
		}
		if (height != global::PHP.Core.Arg.Default)
		{
			height = global::PHP.Core.PhpVariable.Copy(height, global::PHP.Core.CopyReason.PassedByCopy);
		}
		else
		{
			height = false; // set default value
		}
		if (fill != global::PHP.Core.Arg.Default)
		{
			fill = global::PHP.Core.PhpVariable.Copy(fill, global::PHP.Core.CopyReason.PassedByCopy);
		}
		else
		{
			fill = false; // set default value
		}
		if (watermarkFile != global::PHP.Core.Arg.Default)
		{
			watermarkFile = global::PHP.Core.PhpVariable.Copy(watermarkFile, global::PHP.Core.CopyReason.PassedByCopy);
		}
		else
		{
			watermarkFile = null; // set default value
		}
		if (initPicStretch != global::PHP.Core.Arg.Default)
		{
			initPicStretch = global::PHP.Core.PhpVariable.Copy(initPicStretch, global::PHP.Core.CopyReason.PassedByCopy);
		}
		else
		{
			initPicStretch = null; // set default value
		}
		global::PHP.Core.PhpArray watermarkConfig;
		// Only a non-null, truthy file name replaces config.wtrmrk.file. An empty string or "0"
		// leaves the configured file in place. The EnsureItemIsArray chain creates config and
		// wtrmrk as arrays when they are absent.
		if (!global::PHP.Core.Operators.StrictEquality(watermarkFile, null) && global::PHP.Core.Convert.ObjectToBoolean(watermarkFile))
		{
			watermarkConfig = global::PHP.Core.Operators.EnsureVariableIsArray(ref zoom);
			if (watermarkConfig != null)
			{
				watermarkConfig = watermarkConfig.EnsureItemIsArray("config");
				if (watermarkConfig != null)
				{
					watermarkConfig = watermarkConfig.EnsureItemIsArray("wtrmrk");
					if (watermarkConfig != null)
					{
						watermarkConfig.SetArrayItemExact("file", global::PHP.Core.PhpVariable.Copy(watermarkFile, global::PHP.Core.CopyReason.Assigned), 1629333464);
					}
				}
			}
		}
		// Unlike the file, any non-null initPicStretch is stored, false included, so a caller can
		// switch stretching off with an explicit false.
		if (!global::PHP.Core.Operators.StrictEquality(initPicStretch, null))
		{
			watermarkConfig = global::PHP.Core.Operators.EnsureVariableIsArray(ref zoom);
			if (watermarkConfig != null)
			{
				watermarkConfig = watermarkConfig.EnsureItemIsArray("config");
				if (watermarkConfig != null)
				{
					watermarkConfig = watermarkConfig.EnsureItemIsArray("wtrmrk");
					if (watermarkConfig != null)
					{
						watermarkConfig.SetArrayItemExact("initPicStretch", global::PHP.Core.PhpVariable.Copy(initPicStretch, global::PHP.Core.CopyReason.Assigned), -1513611757);
					}
				}
			}
		}
		// Every watermark and text fragment is appended here in the order it is produced, and this
		// is the value the method returns.
		object finalConvert = "";
		// Both dimensions are replaced when either is falsy. For example, width 800 with height 0
		// discards the 800 and takes both values from the resize result.
		if ((!global::PHP.Core.Convert.ObjectToBoolean(width)) || (!global::PHP.Core.Convert.ObjectToBoolean(height)))
		{
			// virtualResize receives the original image size and a two-element list [picX, picY].
			// Elements 0 and 1 of its result become width and height.
			object orgImgSize = PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(zoom, "config", PHP.Core.Operators.GetItemKinds.Get, -739161696), "orgImgSize", PHP.Core.Operators.GetItemKinds.Get, -928580716);
			global::PHP.Core.PhpArray picSize = new global::PHP.Core.PhpArray(2, 0);
			picSize.AddToEnd(global::PHP.Core.PhpVariable.Copy(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(zoom, "config", PHP.Core.Operators.GetItemKinds.Get, -739161696), "picX", PHP.Core.Operators.GetItemKinds.Get, 180541483), global::PHP.Core.CopyReason.Assigned));
			picSize.AddToEnd(global::PHP.Core.PhpVariable.Copy(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(zoom, "config", PHP.Core.Operators.GetItemKinds.Get, -739161696), "picY", PHP.Core.Operators.GetItemKinds.Get, 2136856619), global::PHP.Core.CopyReason.Assigned));
			object getSize = global::PHP.Core.PhpVariable.Copy(virtualResize(context, orgImgSize, picSize), global::PHP.Core.CopyReason.ReturnedByCopy);
			width = global::PHP.Core.PhpVariable.Copy(global::PHP.Core.Operators.GetItem(getSize, 0, global::PHP.Core.Operators.GetItemKinds.Get), global::PHP.Core.CopyReason.Assigned);
			height = global::PHP.Core.PhpVariable.Copy(global::PHP.Core.Operators.GetItem(getSize, 1, global::PHP.Core.Operators.GetItemKinds.Get), global::PHP.Core.CopyReason.Assigned);
		}
		object part;
		// The watermark step runs only when config.wtrmrk.file is truthy, whether that value came
		// from the argument above or from the existing config.
		if (global::PHP.Core.Convert.ObjectToBoolean(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(zoom, "config", PHP.Core.Operators.GetItemKinds.Get, -739161696), "wtrmrk", PHP.Core.Operators.GetItemKinds.Get, 470668221), "file", PHP.Core.Operators.GetItemKinds.Get, 1629333464)))
		{
			// The first candidate path is iconDir followed directly by the file name, with no
			// separator added, and is passed through NormalizeSlashes.
			object watermarkPath = global::PHP.Core.PhpVariable.Copy(this.NormalizeSlashes(context, PHP.Core.Operators.Concat(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(zoom, "config", PHP.Core.Operators.GetItemKinds.Get, -739161696), "iconDir", PHP.Core.Operators.GetItemKinds.Get, -1482233284), PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(zoom, "config", PHP.Core.Operators.GetItemKinds.Get, -739161696), "wtrmrk", PHP.Core.Operators.GetItemKinds.Get, 470668221), "file", PHP.Core.Operators.GetItemKinds.Get, 1629333464)), "remove"), global::PHP.Core.CopyReason.ReturnedByCopy);
			// When that path does not exist, the second candidate is fpPP plus "/" plus the file
			// name. The second candidate is not checked until the test below.
			if (!(global::PHP.Library.PhpFile.Exists(global::PHP.Core.Convert.ObjectToString(watermarkPath))))
			{
				watermarkPath = global::PHP.Core.PhpVariable.Copy(this.NormalizeSlashes(context, PHP.Core.Operators.Concat(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(zoom, "config", PHP.Core.Operators.GetItemKinds.Get, -739161696), "fpPP", PHP.Core.Operators.GetItemKinds.Get, 1212652852), "/", PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(zoom, "config", PHP.Core.Operators.GetItemKinds.Get, -739161696), "wtrmrk", PHP.Core.Operators.GetItemKinds.Get, 470668221), "file", PHP.Core.Operators.GetItemKinds.Get, 1629333464)), "remove"), global::PHP.Core.CopyReason.ReturnedByCopy);
			}

			// If neither candidate exists, no watermark fragment is produced and
			// CheckWatermarkFile is called with zoom and "wtr" instead.
			if (global::PHP.Library.PhpFile.Exists(global::PHP.Core.Convert.ObjectToString(watermarkPath)))
			{
				// These are the nine gravity names accepted for the watermark. Any other
				// configured value is replaced with Center.
				global::PHP.Core.PhpArray allowedValues = new global::PHP.Core.PhpArray(9, 0);
				allowedValues.AddToEnd("NorthWest");
				allowedValues.AddToEnd("North");
				allowedValues.AddToEnd("NorthEast");
				allowedValues.AddToEnd("West");
				allowedValues.AddToEnd("Center");
				allowedValues.AddToEnd("East");
				allowedValues.AddToEnd("SouthWest");
				allowedValues.AddToEnd("South");
				allowedValues.AddToEnd("SouthEast");
				object gravities = allowedValues;
				// The allowedValues variable is reused here for the list of accepted compose
				// styles. An unlisted style is cleared to an empty string, which later selects
				// Over.
				allowedValues = new global::PHP.Core.PhpArray(15, 0);
				allowedValues.AddToEnd("screen");
				allowedValues.AddToEnd("overlay");
				allowedValues.AddToEnd("multiply");
				allowedValues.AddToEnd("darken");
				allowedValues.AddToEnd("lighten");
				allowedValues.AddToEnd("linear-light");
				allowedValues.AddToEnd("color-dodge");
				allowedValues.AddToEnd("color-burn");
				allowedValues.AddToEnd("hard-light");
				allowedValues.AddToEnd("soft-light");
				allowedValues.AddToEnd("plus");
				allowedValues.AddToEnd("minus");
				allowedValues.AddToEnd("subtract");
				allowedValues.AddToEnd("difference");
				allowedValues.AddToEnd("exclusion");
				object composeStyles = allowedValues;
				// The gravity and compose style are read before validation. Only the corrected
				// values written back into zoom are used when the command fragments are built.
				object gravity = PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(zoom, "config", PHP.Core.Operators.GetItemKinds.Get, -739161696), "wtrmrk", PHP.Core.Operators.GetItemKinds.Get, 470668221), "gravity", PHP.Core.Operators.GetItemKinds.Get, -624915240);
				bool gravityValid;
				if (gravities != null && (gravityArray = gravities as global::PHP.Core.PhpArray) == null)
				{
					global::PHP.Core.PhpException.InvalidImplicitCast(gravities, "array", "in_array");
					gravityValid = false;
				}
				else
				{
					gravityValid = global::PHP.Library.PhpArrays.InArray(gravity, gravityArray);
				}

				// Because the write goes into config.wtrmrk.gravity, the single-placement branch
				// below reads a name from the list, for example Center in place of a misspelled
				// value.
				if (!gravityValid)
				{
					watermarkConfig = global::PHP.Core.Operators.EnsureVariableIsArray(ref zoom);
					if (watermarkConfig != null)
					{
						watermarkConfig = watermarkConfig.EnsureItemIsArray("config");
						if (watermarkConfig != null)
						{
							watermarkConfig = watermarkConfig.EnsureItemIsArray("wtrmrk");
							if (watermarkConfig != null)
							{
								watermarkConfig.SetArrayItemExact("gravity", "Center", -624915240);
							}
						}
					}
				}

				// The configured compose style is read from config.wtrmrk.composeStyle before it
				// is checked against the list.
				object composeStyle = PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(zoom, "config", PHP.Core.Operators.GetItemKinds.Get, -739161696), "wtrmrk", PHP.Core.Operators.GetItemKinds.Get, 470668221), "composeStyle", PHP.Core.Operators.GetItemKinds.Get, -2056344431);
				bool composeStyleValid;
				if (composeStyles != null && (composeStyleArray = composeStyles as global::PHP.Core.PhpArray) == null)
				{
					global::PHP.Core.PhpException.InvalidImplicitCast(composeStyles, "array", "in_array");
					composeStyleValid = false;
				}
				else
				{
					composeStyleValid = global::PHP.Library.PhpArrays.InArray(composeStyle, composeStyleArray);
				}

				if (!composeStyleValid)
				{
					watermarkConfig = global::PHP.Core.Operators.EnsureVariableIsArray(ref zoom);
					if (watermarkConfig != null)
					{
						watermarkConfig = watermarkConfig.EnsureItemIsArray("config");
						if (watermarkConfig != null)
						{
							watermarkConfig = watermarkConfig.EnsureItemIsArray("wtrmrk");
							if (watermarkConfig != null)
							{
								watermarkConfig.SetArrayItemExact("composeStyle", "", -2056344431);
							}
						}
					}
				}

				object composeOption;
				// A listed style gives " -compose " followed by the name, for example " -compose
				// multiply". An empty style gives "-compose Over".
				if (global::PHP.Core.Convert.ObjectToBoolean(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(zoom, "config", PHP.Core.Operators.GetItemKinds.Get, -739161696), "wtrmrk", PHP.Core.Operators.GetItemKinds.Get, 470668221), "composeStyle", PHP.Core.Operators.GetItemKinds.Get, -2056344431)))
				{
					composeOption = PHP.Core.Operators.Concat(" -compose ", PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(zoom, "config", PHP.Core.Operators.GetItemKinds.Get, -739161696), "wtrmrk", PHP.Core.Operators.GetItemKinds.Get, 470668221), "composeStyle", PHP.Core.Operators.GetItemKinds.Get, -2056344431));
				}
				else
				{
					composeOption = "-compose Over";
				}

				// Tiling is chosen when config.wtrmrk.fill is set and loosely equals true, or when
				// the fill argument is truthy. Width and height must also be truthy. Otherwise the
				// mark is placed once.
				if ((((global::PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(zoom, "config", global::PHP.Core.Operators.GetItemKinds.QuietGet, -739161696), "wtrmrk", global::PHP.Core.Operators.GetItemKinds.QuietGet, 470668221), "fill", global::PHP.Core.Operators.GetItemKinds.Isset, 1202366424) != null) && global::PHP.Core.PhpComparer.CompareEq(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(zoom, "config", global::PHP.Core.Operators.GetItemKinds.Get, -739161696), "wtrmrk", global::PHP.Core.Operators.GetItemKinds.Get, 470668221), "fill", global::PHP.Core.Operators.GetItemKinds.Get, 1202366424), true)) || global::PHP.Core.Convert.ObjectToBoolean(fill)) && global::PHP.Core.Convert.ObjectToBoolean(width) && global::PHP.Core.Convert.ObjectToBoolean(height))
				{
					// imageSize is called with the found path and zoom["im"]. Elements 0 and 1 of
					// its result are taken as the mark's width and height.
					object markSize = global::PHP.Core.PhpVariable.Copy(this.imageSize(context, watermarkPath, PHP.Core.Operators.GetItemExact(zoom, "im", global::PHP.Core.Operators.GetItemKinds.Get, -840058937), false), global::PHP.Core.CopyReason.ReturnedByCopy);
					object markWidth = global::PHP.Core.PhpVariable.Copy(PHP.Core.Operators.GetItem(markSize, 0, global::PHP.Core.Operators.GetItemKinds.Get), global::PHP.Core.CopyReason.Assigned);
					object markHeight = global::PHP.Core.PhpVariable.Copy(PHP.Core.Operators.GetItem(markSize, 1, global::PHP.Core.Operators.GetItemKinds.Get), global::PHP.Core.CopyReason.Assigned);
					// The tile count is floor((width + markWidth/2) / markWidth). For example,
					// width 800 and markWidth 200 give floor(900/200) = 4.
					object tilesX = global::PHP.Library.PhpMath.Floor(global::PHP.Core.Convert.ObjectToDouble(PHP.Core.Operators.Divide(PHP.Core.Operators.Add(width, PHP.Core.Operators.Divide(markWidth, 2)), markWidth)));
					object tilesY = global::PHP.Library.PhpMath.Floor(global::PHP.Core.Convert.ObjectToDouble(PHP.Core.Operators.Divide(PHP.Core.Operators.Add(height, PHP.Core.Operators.Divide(markHeight, 2)), markHeight)));
					object tileX, tileY;
					// Both loops run from 0 through the count inclusive. A count of 4 therefore
					// yields 5 columns, so the tiles overrun the right and bottom edges.
					for (tileX = 0; !((global::PHP.Core.PhpComparer.CompareOp(tileX, tilesX, false) > 0)); tileX = PHP.Core.Operators.Increment(tileX))
					{
						for (tileY = 0; !((global::PHP.Core.PhpComparer.CompareOp(tileY, tilesY, false) > 0)); tileY = PHP.Core.Operators.Increment(tileY))
						{
							// Each tile is shifted back by half a mark, rounded up. With markWidth
							// 200, tileX values 0 to 4 give offsets -100, 100, 300, 500 and 700.
							object offsetX = PHP.Core.Operators.Subtract(PHP.Core.Operators.Multiply(markWidth, tileX), global::PHP.Library.PhpMath.Ceiling(global::PHP.Core.Convert.ObjectToDouble(PHP.Core.Operators.Divide(markWidth, 2))));
							object offsetY = PHP.Core.Operators.Subtract(PHP.Core.Operators.Multiply(markHeight, tileY), global::PHP.Library.PhpMath.Ceiling(global::PHP.Core.Convert.ObjectToDouble(PHP.Core.Operators.Divide(markHeight, 2))));
							string sign;

							// Negative numbers already carry their minus sign in string form. Zero
							// and positive offsets need a "+" prepended so that the pair forms a
							// geometry such as "+100-100".
							if (!(global::PHP.Core.PhpComparer.CompareOp(offsetX, 0, false) < 0))
							{
								sign = "+";
								offsetX = PHP.Core.Operators.Prepend(offsetX, sign);
							}

							if (!(global::PHP.Core.PhpComparer.CompareOp(offsetY, 0, false) < 0))
							{
								sign = "+";
								offsetY = PHP.Core.Operators.Prepend(offsetY, sign);
							}

							// Each tile becomes its own parenthesised sub-image, placed at its
							// offset and composited onto the result with the chosen compose
							// option.
							part = PHP.Core.Operators.Concat(" \\( ", watermarkPath, " ", composeOption, " -geometry ", offsetX, offsetY, " \\) -composite ");
							finalConvert = PHP.Core.Operators.Append(finalConvert, part);
						}
					}
				}
				else
				{
					// When initPicStretch is truthy, the mark is first resized to the full frame.
					// The bare path is replaced by a nested convert call from
					// whichConvert(config.imPath), followed by the size options.
					if (global::PHP.Core.Convert.ObjectToBoolean(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(zoom, "config", global::PHP.Core.Operators.GetItemKinds.Get, -739161696), "wtrmrk", global::PHP.Core.Operators.GetItemKinds.Get, 470668221), "initPicStretch", global::PHP.Core.Operators.GetItemKinds.Get, -1513611757)))
					{
						// With width 800 and height 600, this yields " -size 800x600 -resize
						// 800x600".
						part = PHP.Core.Operators.Concat(" -size ", width, "x", height, " -resize ", width, "x", height);
						stretchOptions = global::PHP.Core.Operators.Append(stretchOptions, part);
						watermarkPath = PHP.Core.Operators.Concat(" \\( ", global::PHP.Core.PhpVariable.Copy(this.whichConvert(context, PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(zoom, "config", global::PHP.Core.Operators.GetItemKinds.Get, -739161696), "imPath", global::PHP.Core.Operators.GetItemKinds.Get, 1399084899)), global::PHP.Core.CopyReason.ReturnedByCopy), " ", watermarkPath, " ", stretchOptions, " \\) ");
					}
					// Single placement uses the validated config.wtrmrk.gravity. The path here is
					// either the plain file or the stretched sub-command built just above.
					part = PHP.Core.Operators.Concat(" \\( ", watermarkPath, " -gravity ", PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(zoom, "config", global::PHP.Core.Operators.GetItemKinds.Get, -739161696), "wtrmrk", global::PHP.Core.Operators.GetItemKinds.Get, 470668221), "gravity", global::PHP.Core.Operators.GetItemKinds.Get, -624915240), " ", composeOption, " \\) -composite ");
					finalConvert = PHP.Core.Operators.Append(finalConvert, part);
				}
			}
			else
			{
				this.CheckWatermarkFile(context, zoom, "wtr");
			}
		}
		global::PHP.Core.IPhpEnumerable textItems;
		System.Collections.IDictionaryEnumerator textItemEnumerator;
		global::PHP.Core.IPhpEnumerable textPositions;
		System.Collections.IDictionaryEnumerator textPositionEnumerator;
		// The text step runs only when config.text is set and strictly identical to true. A truthy
		// value such as 1 or "yes" does not enable it.
		if ((
			(global::PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(zoom, "config", global::PHP.Core.Operators.GetItemKinds.QuietGet, -739161696), "text", global::PHP.Core.Operators.GetItemKinds.Isset, -307131442) != null)
		&&
			global::PHP.Core.Operators.StrictEquality(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(zoom, "config", global::PHP.Core.Operators.GetItemKinds.Get, -739161696), "text", global::PHP.Core.Operators.GetItemKinds.Get, -307131442), true)
		))
		{
			// config.txt must be enumerable. Otherwise InvalidForeachArgument is raised and no
			// text fragments are added.
			textItems = PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(zoom, "config", global::PHP.Core.Operators.GetItemKinds.Get, -739161696), "txt", global::PHP.Core.Operators.GetItemKinds.Get, -1739848942) as global::PHP.Core.IPhpEnumerable;
			if (textItems == null)
			{
				global::PHP.Core.PhpException.InvalidForeachArgument();
			}
			else
			{
				textItemEnumerator = textItems.GetForeachEnumerator(true, false, TypeDesc);
				while (textItemEnumerator.MoveNext())
				{
					object textItem = textItemEnumerator.Value;
					// The font path is fontDir joined directly to the item's fontFile, then turned
					// into a string by strval.
					object fontPath = global::PHP.Library.PhpVariables.StrVal(PHP.Core.Operators.Concat(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(zoom, "config", global::PHP.Core.Operators.GetItemKinds.Get, -739161696), "fontDir", global::PHP.Core.Operators.GetItemKinds.Get, 178521812), PHP.Core.Operators.GetItemExact(textItem, "fontFile", global::PHP.Core.Operators.GetItemKinds.Get, -2028975312)));
					// The point size comes from CombineAndLookup applied to the item's fontSize.
					// It is written later through floatval.
					object fontSize = global::PHP.Core.PhpVariable.Copy(this.CombineAndLookup(context, PHP.Core.Operators.GetItemExact(textItem, "fontSize", global::PHP.Core.Operators.GetItemKinds.Get, 1815653277)), global::PHP.Core.CopyReason.ReturnedByCopy);
					object fontColorSource;
					// Without a colour array the text falls back to black and the box to white; the
					// command strings below read R, G and B from these chosen colours.
					if (global::PHP.Library.PhpVariables.IsArray(PHP.Core.Operators.GetItemExact(textItem, "fontColor", global::PHP.Core.Operators.GetItemKinds.Get, -349831694)))
					{
						fontColorSource = PHP.Core.Operators.GetItemExact(textItem, "fontColor", global::PHP.Core.Operators.GetItemKinds.Get, -349831694);
					}
					else
					{
						global::PHP.Core.PhpArray defaultFontColor = new global::PHP.Core.PhpArray(0, 3);
						defaultFontColor.SetArrayItemExact("R", 0, -842352658);
						defaultFontColor.SetArrayItemExact("G", 0, -842352679);
						defaultFontColor.SetArrayItemExact("B", 0, -842352674);
						fontColorSource = defaultFontColor;
					}
					object fontColorRGB = global::PHP.Core.PhpVariable.Copy(fontColorSource, global::PHP.Core.CopyReason.Assigned);
					// fontTransp defaults to 100 and is divided by 100 to give the rgba alpha. For
					// example, 50 gives 0.5 and the default gives 1.
					object fontTransp = ((PHP.Core.Operators.GetItemExact(textItem, "fontTransp", global::PHP.Core.Operators.GetItemKinds.Isset, 1643903097) == null) ? (object)100 : global::PHP.Library.PhpVariables.IntVal(PHP.Core.Operators.GetItemExact(textItem, "fontTransp", global::PHP.Core.Operators.GetItemKinds.Get, 1643903097)));
					// A missing fontText produces a placeholder message as the drawn text. A
					// present one is passed through escapeshellcmd and later wrapped in single
					// quotes.
					object fontText = ((PHP.Core.Operators.GetItemExact(textItem, "fontText", global::PHP.Core.Operators.GetItemKinds.Isset, 1373160038) == null) ? "Specify text or turn off $zoom[\\'config\\'][\\'text\\']" : global::PHP.Library.Shell.EscapeShellCmd(global::PHP.Core.Convert.ObjectToString(PHP.Core.Operators.GetItemExact(textItem, "fontText", global::PHP.Core.Operators.GetItemKinds.Get, 1373160038))));
					object gravitySource;
					// fontGravity must be an array of positions. Each entry draws the same text
					// once, so ["North", "South"] yields two fragments. A non-array value becomes
					// the single position NorthWest.
					if (global::PHP.Library.PhpVariables.IsArray(PHP.Core.Operators.GetItemExact(textItem, "fontGravity", global::PHP.Core.Operators.GetItemKinds.Get, -1061411427)))
					{
						gravitySource = PHP.Core.Operators.GetItemExact(textItem, "fontGravity", global::PHP.Core.Operators.GetItemKinds.Get, -1061411427);
					}
					else
					{
						global::PHP.Core.PhpArray defaultGravity = new global::PHP.Core.PhpArray(1, 0);
						defaultGravity.AddToEnd("NorthWest");
						gravitySource = defaultGravity;
					}
					object textGravity = global::PHP.Core.PhpVariable.Copy(gravitySource, global::PHP.Core.CopyReason.Assigned);
					// fontMargin and fontAngle default to 0, and fontBoxPadding defaults to 1. Set
					// values are converted with intval.
					object fontMargin = ((PHP.Core.Operators.GetItemExact(textItem, "fontMargin", global::PHP.Core.Operators.GetItemKinds.Isset, 408861135) == null) ? (object)0 : global::PHP.Library.PhpVariables.IntVal(PHP.Core.Operators.GetItemExact(textItem, "fontMargin", global::PHP.Core.Operators.GetItemKinds.Get, 408861135)));
					object fontAngle = ((PHP.Core.Operators.GetItemExact(textItem, "fontAngle", global::PHP.Core.Operators.GetItemKinds.Isset, 1231468190) == null) ? (object)0 : global::PHP.Library.PhpVariables.IntVal(PHP.Core.Operators.GetItemExact(textItem, "fontAngle", global::PHP.Core.Operators.GetItemKinds.Get, 1231468190)));
					// The box is drawn only when fontBox is strictly true. A value such as 1
					// counts as no box.
					object fontBox = (global::PHP.Core.Operators.StrictEquality(PHP.Core.Operators.GetItemExact(textItem, "fontBox", global::PHP.Core.Operators.GetItemKinds.Get, -628440456), true) ? true : false);
					object boxColorSource;
					// The box colour uses the item's fontBoxColor array when one is given, and
					// white (255, 255, 255) otherwise.
					if (global::PHP.Library.PhpVariables.IsArray(PHP.Core.Operators.GetItemExact(textItem, "fontBoxColor", global::PHP.Core.Operators.GetItemKinds.Get, -1057050673)))
					{
						boxColorSource = PHP.Core.Operators.GetItemExact(textItem, "fontBoxColor", global::PHP.Core.Operators.GetItemKinds.Get, -1057050673);
					}
					else
					{
						global::PHP.Core.PhpArray defaultBoxColor = new global::PHP.Core.PhpArray(0, 3);
						defaultBoxColor.SetArrayItemExact("R", 255, -842352658);
						defaultBoxColor.SetArrayItemExact("G", 255, -842352679);
						defaultBoxColor.SetArrayItemExact("B", 255, -842352674);
						boxColorSource = defaultBoxColor;
					}
					object fontBoxColor = global::PHP.Core.PhpVariable.Copy(boxColorSource, global::PHP.Core.CopyReason.Assigned);
					// Unlike fontTransp, the box opacity is used only when it is greater than 0. A
					// value of 0 or less falls back to 100, which means fully opaque.
					object fontBoxTransp = global::PHP.Core.PhpVariable.Copy(((PHP.Core.Operators.GetItemExact(textItem, "fontBoxTransp", global::PHP.Core.Operators.GetItemKinds.Isset, -2050342577) != null) && global::PHP.Core.PhpComparer.CompareOp(PHP.Core.Operators.GetItemExact(textItem, "fontBoxTransp", global::PHP.Core.Operators.GetItemKinds.Get, -2050342577), 0, false) > 0) ? PHP.Core.Operators.GetItemExact(textItem, "fontBoxTransp", global::PHP.Core.Operators.GetItemKinds.Get, -2050342577) : (object)100, global::PHP.Core.CopyReason.Assigned);
					object fontBoxPadding = ((PHP.Core.Operators.GetItemExact(textItem, "fontBoxPadding", global::PHP.Core.Operators.GetItemKinds.Isset, -676016646) == null) ? (object)1 : global::PHP.Library.PhpVariables.IntVal(PHP.Core.Operators.GetItemExact(textItem, "fontBoxPadding", global::PHP.Core.Operators.GetItemKinds.Get, -676016646)));
					object fontBoxCornerRadius = ((PHP.Core.Operators.GetItemExact(textItem, "fontBoxCornerRadius", global::PHP.Core.Operators.GetItemKinds.Isset, 153073555) == null) ? (object)0 : global::PHP.Library.PhpVariables.IntVal(PHP.Core.Operators.GetItemExact(textItem, "fontBoxCornerRadius", global::PHP.Core.Operators.GetItemKinds.Get, 153073555)));
					// These three fragments are reset for each text item and rebuilt inside the
					// position loop. An item without a box therefore leaves border and
					// roundCorners empty.
					object geometry = "";
					object border = "";
					object roundCorners = "";
					textPositions = textGravity as global::PHP.Core.IPhpEnumerable;
					if (textPositions == null)
					{
						global::PHP.Core.PhpException.InvalidForeachArgument();
					}
					else
					{
						// Each listed position produces a separate fragment built from the same
						// item settings.
						textPositionEnumerator = textPositions.GetForeachEnumerator(false, false, TypeDesc);
						while (textPositionEnumerator.MoveNext())
						{
							object textPosition = textPositionEnumerator.Value;
							textPosition = global::PHP.Core.PhpVariable.Copy(textPosition, global::PHP.Core.CopyReason.Assigned);
							// A box or a non-zero angle needs the text rendered on its own
							// transparent canvas so that it can be rotated, trimmed and bordered
							// before it is composited. Otherwise the text is annotated directly
							// onto the picture.
							if (global::PHP.Core.Convert.ObjectToBoolean(fontBox) ? true : (!global::PHP.Core.PhpComparer.CompareEq(fontAngle, 0)))
							{
								if (global::PHP.Core.Convert.ObjectToBoolean(fontBox))
								{
									// The box is a border of fontBoxPadding pixels around the
									// trimmed text, in the box colour at fontBoxTransp/100 alpha.
									border = PHP.Core.Operators.Concat(" -bordercolor 'rgba(", global::PHP.Library.PhpVariables.IntVal(PHP.Core.Operators.GetItemExact(fontBoxColor, "R", global::PHP.Core.Operators.GetItemKinds.Get, -842352658)), ",", global::PHP.Library.PhpVariables.IntVal(PHP.Core.Operators.GetItemExact(fontBoxColor, "G", global::PHP.Core.Operators.GetItemKinds.Get, -842352679)), ",", global::PHP.Library.PhpVariables.IntVal(PHP.Core.Operators.GetItemExact(fontBoxColor, "B", global::PHP.Core.Operators.GetItemKinds.Get, -842352674)), ",", global::PHP.Library.PhpVariables.FloatVal(PHP.Core.Operators.Divide(fontBoxTransp, 100)), ")' -border ", fontBoxPadding, " ");
									// The border grows the box outward, so the offset is the
									// margin minus the padding. For example, margin 5 and padding
									// 1 give +4+4.
									object borderOffset = PHP.Core.Operators.Subtract(fontMargin, fontBoxPadding);
									if (!(global::PHP.Core.PhpComparer.CompareOp(borderOffset, 0, false) < 0))
									{
										geometry = PHP.Core.Operators.Concat(" -geometry +", borderOffset, "+", borderOffset, " ");
									}
									else
									{
										// A negative offset is written with explicit minus signs
										// and absolute values. For example, margin 0 and padding 3
										// give -3-3.
										geometry = PHP.Core.Operators.Concat(" -geometry -", global::PHP.Library.PhpMath.Abs(borderOffset), "-", global::PHP.Library.PhpMath.Abs(borderOffset), " ");
									}
								}
								else
								{
									// Without a box, only rotation sent the text down this path,
									// and the margin alone is the offset.
									geometry = PHP.Core.Operators.Concat(" -geometry +", fontMargin, "+", fontMargin, " ");
								}

								// Rounded corners apply only to a box with a radius above 0. The
								// radius is ignored when there is no box.
								if ((global::PHP.Core.PhpComparer.CompareOp(fontBoxCornerRadius, 0, false) > 0) && global::PHP.Core.Convert.ObjectToBoolean(fontBox))
								{
									// This builds a corner mask from the radius and mirrors it
									// with -flip and -flop to cover all four corners. The mask is
									// then applied as the box's opacity through CopyOpacity.
									roundCorners = PHP.Core.Operators.Concat("\\( +clone -threshold -1  -draw 'fill black polygon 0,0 0,", fontBoxCornerRadius, " ", fontBoxCornerRadius, ",0 fill white circle ", fontBoxCornerRadius, ",", fontBoxCornerRadius, " ", fontBoxCornerRadius, ",0' \\( +clone -flip \\) -compose Multiply -composite \\( +clone -flop \\) -compose Multiply -composite \\) +matte -compose CopyOpacity -composite");
								}
								// The canvas is the frame size minus the margin on each axis. The
								// text is annotated at NorthWest, rotated, trimmed and bordered,
								// then composited over the picture at the current position and
								// geometry.
								part = PHP.Core.Operators.Concat(" \\( -size ", PHP.Core.Operators.Subtract(width, fontMargin), "x", PHP.Core.Operators.Subtract(height, fontMargin), " xc:none -undercolor none -font '", fontPath, "' -fill 'rgba(", global::PHP.Library.PhpVariables.IntVal(PHP.Core.Operators.GetItemExact(fontColorRGB, "R", global::PHP.Core.Operators.GetItemKinds.Get, -842352658)), ",", global::PHP.Library.PhpVariables.IntVal(PHP.Core.Operators.GetItemExact(fontColorRGB, "G", global::PHP.Core.Operators.GetItemKinds.Get, -842352679)), ",", global::PHP.Library.PhpVariables.IntVal(PHP.Core.Operators.GetItemExact(fontColorRGB, "B", global::PHP.Core.Operators.GetItemKinds.Get, -842352674)), ",", global::PHP.Library.PhpVariables.FloatVal(PHP.Core.Operators.Divide(fontTransp, 100)), ")' -pointsize ", global::PHP.Library.PhpVariables.FloatVal(fontSize), " -gravity NorthWest -annotate +0+0 '", fontText, "' -rotate ", fontAngle, " -trim ", border, " ", roundCorners, " \\) -gravity ", textPosition, " ", geometry, " -compose Over -composite ");
								finalConvert = PHP.Core.Operators.Append(finalConvert, part);
							}
							else
							{
								// In this branch the angle is always 0, so the annotate argument
								// becomes "0x0+M+M", with M being the margin. The text is drawn
								// straight onto the picture at the given gravity.
								part = PHP.Core.Operators.Concat(" \\( -font '", fontPath, "' -fill 'rgba(", PHP.Core.Convert.ObjectToInteger(PHP.Core.Operators.GetItemExact(fontColorRGB, "R", global::PHP.Core.Operators.GetItemKinds.Get, -842352658)), ",", PHP.Core.Convert.ObjectToInteger(PHP.Core.Operators.GetItemExact(fontColorRGB, "G", global::PHP.Core.Operators.GetItemKinds.Get, -842352679)), ",", PHP.Core.Convert.ObjectToInteger(PHP.Core.Operators.GetItemExact(fontColorRGB, "B", global::PHP.Core.Operators.GetItemKinds.Get, -842352674)), ",", global::PHP.Library.PhpVariables.FloatVal(PHP.Core.Operators.Divide(fontTransp, 100)), ")' -pointsize ", global::PHP.Library.PhpVariables.FloatVal(fontSize), " -gravity ", textPosition, " -annotate ", PHP.Core.Convert.ObjectToInteger(fontAngle), "x", PHP.Core.Convert.ObjectToInteger(fontAngle), "+", PHP.Core.Convert.ObjectToInteger(fontMargin), "+", PHP.Core.Convert.ObjectToInteger(fontMargin), " '", fontText, "' \\) ");
								finalConvert = PHP.Core.Operators.Append(finalConvert, part);
							}
						}
					}
				}
			}
		}
		// The caller receives only this string. Values written into zoom, such as a corrected
		// gravity or compose style, live in the method's zoom variable.
		return finalConvert;
	}
}

#pragma warning restore 1591
