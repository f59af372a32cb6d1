namespace a.@class.b {
	using System.ComponentModel;
	using System.Linq;
	using System.Text.RegularExpressions;
	using PHP.Core;
	using PHP.Core.Reflection;
	using PHP.Library;

	#pragma warning disable 1591

	public sealed partial class AjaxZoomPlugin : PhpObject {

		// The gravity names the ImageMagick ComposeWatermark accepts; any other name means Center.
		private static readonly string[] OutputGravities = { "NorthWest", "North", "NorthEast", "West", "Center", "East", "SouthWest", "South", "SouthEast" };

		private static object OutItem(object array, object key) {
			return Operators.GetItem(array, key, Operators.GetItemKinds.QuietGet);
		}

		private static object OutCfg(object zoom, string key) {
			return OutItem(OutItem(zoom, "config"), key);
		}

		// One GD call: the arguments go on a new stack frame and the function is called by name.
		private static object OutGd(ScriptContext context, string name, ref DRoutineDesc routine, params object[] args) {
			context.Stack.AddFrame(args);
			return ScriptContext.CallValue(null, null, name, null, ref routine, context);
		}

		// Top-left corner of a w x h block placed by gravity with margin m in a width x height picture.
		private static int[] OutPlace(object gravity, int width, int height, int w, int h, int m) {
			string g = Convert.ObjectToString(gravity);
			g = System.Array.IndexOf(OutputGravities, g) < 0 ? "Center" : g;
			return new[] {
				g.EndsWith("West") ? m : g.EndsWith("East") ? width - w - m : (width - w) / 2,
				g.StartsWith("North") ? m : g.StartsWith("South") ? height - h - m : (height - h) / 2 };
		}

		// R, G, B of a config colour array; fallback for each when it is not an array.
		private static int[] OutColor(object rgb, int fallback) {
			return rgb is PhpArray
				? new[] { PhpVariables.IntVal(OutItem(rgb, "R")), PhpVariables.IntVal(OutItem(rgb, "G")), PhpVariables.IntVal(OutItem(rgb, "B")) }
				: new[] { fallback, fallback, fallback };
		}

		// GD alpha (0 opaque .. 127 clear) of an opacity in percent.
		private static int OutAlpha(int percent) {
			return 127 - (int)System.Math.Round(127 * System.Math.Clamp(percent, 0, 100) / 100.0);
		}

		// Output extension: "png" when pngMode is on ("auto": only for png and gif sources), else
		// "jpg". name defaults to config orgImgName; mode, when given, stands in for config pngMode.
		[EditorBrowsable(EditorBrowsableState.Never)]
		public object pngMod(ScriptContext context, object zoom, object name, object mode) {
			zoom = PhpVariable.Copy(zoom, CopyReason.PassedByCopy);
			name = name != Arg.Default ? PhpVariable.Copy(name, CopyReason.PassedByCopy) : OutCfg(zoom, "orgImgName");
			mode = mode != Arg.Default && mode != null ? PhpVariable.Copy(mode, CopyReason.PassedByCopy) : OutCfg(zoom, "pngMode");
			if (mode is string && PhpStrings.ToLower((string)mode) == "auto") {
				object ext = this.GetLowerExtension(context, name);
				return PhpComparer.CompareEq(ext, "png") || PhpComparer.CompareEq(ext, "gif") ? "png" : "jpg";
			}
			return Convert.ObjectToBoolean(mode) ? "png" : "jpg";
		}

		// Colour for -background and the GD fill: config pngBackgroundColor as #hex (the # may be
		// left out) or a colour name; white when unset or anything else (it goes into a command line).
		[EditorBrowsable(EditorBrowsableState.Never)]
		private object GetPngBackgroundColor(ScriptContext context, object zoom) {
			object value = OutCfg(PhpVariable.Copy(zoom, CopyReason.PassedByCopy), "pngBackgroundColor");
			string color = value == null || value is bool ? "" : Convert.ObjectToString(value).Trim();
			if (Regex.IsMatch(color, "^([0-9A-Fa-f]{3}){1,2}$")) {
				color = "#" + color;
			}
			return Regex.IsMatch(color, "^(#([0-9A-Fa-f]{3}){1,2}|[A-Za-z]+)$") ? color : "#FFFFFF";
		}

		// GD: a png output (pngMod) of a source that can hold alpha (alphaImageTypes, ext or the
		// extension of srcFile) keeps it when pngKeepTransp is set: no blending, alpha saved,
		// transparent fill. Otherwise dst is filled with the background colour (GD knows colour
		// names only as black and white). outExt, when given, stands in for pngMod. Returns dst.
		[EditorBrowsable(EditorBrowsableState.Never)]
		private object PrepareTransparency(ScriptContext context, object src, object dst, object width, object height, object ext, object srcFile, object zoom, object outExt) {
			dst = PhpVariable.Copy(dst, CopyReason.PassedByCopy);
			zoom = PhpVariable.Copy(zoom, CopyReason.PassedByCopy);
			ext = Convert.ObjectToBoolean(ext) ? PhpVariable.Copy(ext, CopyReason.PassedByCopy) : this.GetLowerExtension(context, srcFile);
			outExt = outExt != Arg.Default ? PhpVariable.Copy(outExt, CopyReason.PassedByCopy) : this.pngMod(context, zoom, Arg.Default, Arg.Default);
			PhpArray alphaFormats = Operators.GetObjectFieldDirect(this, this.alphaImageTypes, "defdd57219f31174bf69d9c1ac47fbea474", TypeDesc, false) as PhpArray;
			object color;
			if (PhpComparer.CompareEq(outExt, "png") && Convert.ObjectToBoolean(OutCfg(zoom, "pngKeepTransp")) && alphaFormats != null && PhpArrays.InArray(ext, alphaFormats)) {
				OutGd(context, "imagealphablending", ref RoutineDesc017, dst, false);
				OutGd(context, "imagesavealpha", ref RoutineDesc019, dst, true);
				color = OutGd(context, "imagecolorallocatealpha", ref RoutineDesc020, dst, 0, 0, 0, 127);
			} else {
				string name = Convert.ObjectToString(this.GetPngBackgroundColor(context, zoom)), hex = name.TrimStart('#');
				if (hex.Length == 3) {
					hex = string.Concat(hex[0], hex[0], hex[1], hex[1], hex[2], hex[2]);
				}
				int rgb = name.StartsWith("#") ? System.Convert.ToInt32(hex, 16) : name.ToLowerInvariant() == "black" ? 0 : 0xFFFFFF;
				color = OutGd(context, "imagecolorallocate", ref RoutineDesc021, dst, rgb >> 16, (rgb >> 8) & 255, rgb & 255);
			}
			OutGd(context, "imagefilledrectangle", ref RoutineDesc023, dst, 0, 0, Convert.ObjectToInteger(width) - 1, Convert.ObjectToInteger(height) - 1, color);
			return dst;
		}

		// GD counterpart of the ImageMagick ComposeWatermark: stamps the config wtrmrk file when
		// config watermark is on (tiled when fill, fitted to the picture when initPicStretch, else
		// placed by gravity) and, when config text is true, each txt caption at each of its
		// fontGravity places, then returns the image. A stitched crop is read from file first.
		// fill, watermarkFile and initPicStretch override config as in the ImageMagick version.
		[EditorBrowsable(EditorBrowsableState.Never)]
		private object ComposeWatermark(ScriptContext context, object zoom, object image, object file, object stitched, object fill, object watermarkFile, object initPicStretch) {
			zoom = PhpVariable.Copy(zoom, CopyReason.PassedByCopy);
			image = PhpVariable.Copy(image, CopyReason.PassedByCopy);
			PhpArray settings = Operators.EnsureVariableIsArray(ref zoom)?.EnsureItemIsArray("config")?.EnsureItemIsArray("wtrmrk");
			if (watermarkFile != Arg.Default && Convert.ObjectToBoolean(watermarkFile)) {
				settings?.SetArrayItem("file", PhpVariable.Copy(watermarkFile, CopyReason.Assigned));
			}
			if (initPicStretch != Arg.Default && initPicStretch != null) {
				settings?.SetArrayItem("initPicStretch", PhpVariable.Copy(initPicStretch, CopyReason.Assigned));
			}
			if (Convert.ObjectToBoolean(stitched) && !PhpVariables.IsResource(image)) {
				image = this.LoadGdImage(context, false, PhpVariable.Copy(file, CopyReason.PassedByCopy), zoom);
			}
			if (!PhpVariables.IsResource(image)) {
				return image;
			}
			int width = PhpVariables.IntVal(OutGd(context, "imagesx", ref RoutineDesc024, image)), height = PhpVariables.IntVal(OutGd(context, "imagesy", ref RoutineDesc025, image));
			OutGd(context, "imagealphablending", ref RoutineDesc026, image, true);
			object markPath = Convert.ObjectToBoolean(OutCfg(zoom, "watermark")) ? this.CheckWatermarkFile(context, zoom, "wtr") : false;
			object mark = Convert.ObjectToBoolean(markPath) ? this.LoadGdImage(context, false, markPath, zoom) : null;
			if (PhpVariables.IsResource(mark)) {
				object config = OutCfg(zoom, "wtrmrk");
				int mw = PhpVariables.IntVal(OutGd(context, "imagesx", ref RoutineDesc027, mark)), mh = PhpVariables.IntVal(OutGd(context, "imagesy", ref RoutineDesc028, mark));
				if ((PhpComparer.CompareEq(OutItem(config, "fill"), true) || (fill != Arg.Default && Convert.ObjectToBoolean(fill))) && mw > 0 && mh > 0) {
					// Same tiling as the ImageMagick version: columns 0..n, each shifted by half a mark.
					int columns = (width + mw / 2) / mw, rows = (height + mh / 2) / mh;
					for (int x = 0; x <= columns; x++) {
						for (int y = 0; y <= rows; y++) {
							OutGd(context, "imagecopy", ref RoutineDesc029, image, mark, mw * x - (mw + 1) / 2, mh * y - (mh + 1) / 2, 0, 0, mw, mh);
						}
					}
				} else if (mw > 0 && mh > 0) {
					double scale = Convert.ObjectToBoolean(OutItem(config, "initPicStretch")) ? System.Math.Min((double)width / mw, (double)height / mh) : 1;
					int w = (int)System.Math.Round(mw * scale), h = (int)System.Math.Round(mh * scale);
					int[] at = OutPlace(OutItem(config, "gravity"), width, height, w, h, 0);
					OutGd(context, "imagecopyresampled", ref RoutineDesc030, image, mark, at[0], at[1], 0, 0, w, h, mw, mh);
				}
				OutGd(context, "imagedestroy", ref RoutineDesc031, mark);
			}
			PhpArray captions = OutCfg(zoom, "txt") as PhpArray;
			if (!Operators.StrictEquality(OutCfg(zoom, "text"), true) || captions == null) {
				return image;
			}
			System.Collections.IDictionaryEnumerator items = captions.GetForeachEnumerator(true, false, TypeDesc);
			while (items.MoveNext()) {
				object item = OutItem(captions, items.Key), value;
				string font = Convert.ObjectToString(Operators.Concat(OutCfg(zoom, "fontDir"), OutItem(item, "fontFile")));
				string text = (value = OutItem(item, "fontText")) == null ? "Specify text or turn off $zoom['config']['text']" : Convert.ObjectToString(value);
				double size = Convert.ObjectToDouble(this.CombineAndLookup(context, OutItem(item, "fontSize")));
				int angle = PhpVariables.IntVal(OutItem(item, "fontAngle")), margin = PhpVariables.IntVal(OutItem(item, "fontMargin"));
				int padding = (value = OutItem(item, "fontBoxPadding")) == null ? 1 : PhpVariables.IntVal(value);
				int textOpacity = (value = OutItem(item, "fontTransp")) == null ? 100 : PhpVariables.IntVal(value), boxOpacity = PhpVariables.IntVal(OutItem(item, "fontBoxTransp"));
				int[] fc = OutColor(OutItem(item, "fontColor"), 0), bc = OutColor(OutItem(item, "fontBoxColor"), 255);
				object textColor = OutGd(context, "imagecolorallocatealpha", ref RoutineDesc033, image, fc[0], fc[1], fc[2], OutAlpha(textOpacity));
				object boxColor = Operators.StrictEquality(OutItem(item, "fontBox"), true) ? OutGd(context, "imagecolorallocatealpha", ref RoutineDesc034, image, bc[0], bc[1], bc[2], OutAlpha(boxOpacity > 0 ? boxOpacity : 100)) : null;
				// The text's extent comes from drawing it on a 1x1 scratch picture; without the font
				// file the built-in font 5 is used (unrotated).
				PhpArray bounds = null;
				if (PhpFile.Exists(font)) {
					object scratch = OutGd(context, "imagecreatetruecolor", ref RoutineDesc035, 1, 1);
					bounds = OutGd(context, "imagettftext", ref RoutineDesc036, scratch, size, angle, 0, 0, textColor, font, text) as PhpArray;
					OutGd(context, "imagedestroy", ref RoutineDesc038, scratch);
				}
				int[] corners = bounds == null ? null : Enumerable.Range(0, 8).Select(i => PhpVariables.IntVal(OutItem(bounds, i))).ToArray();
				int left = 0, top = 0, w, h;
				if (corners != null) {
					left = new[] { corners[0], corners[2], corners[4], corners[6] }.Min();
					top = new[] { corners[1], corners[3], corners[5], corners[7] }.Min();
					w = new[] { corners[0], corners[2], corners[4], corners[6] }.Max() - left;
					h = new[] { corners[1], corners[3], corners[5], corners[7] }.Max() - top;
				} else {
					w = PhpVariables.IntVal(OutGd(context, "imagefontwidth", ref RoutineDesc039, 5)) * text.Length;
					h = PhpVariables.IntVal(OutGd(context, "imagefontheight", ref RoutineDesc040, 5));
				}
				PhpArray places = OutItem(item, "fontGravity") as PhpArray ?? new PhpArray(1, 0) { "NorthWest" };
				System.Collections.IDictionaryEnumerator place = places.GetForeachEnumerator(true, false, TypeDesc);
				while (place.MoveNext()) {
					int[] at = OutPlace(OutItem(places, place.Key), width, height, w, h, margin);
					if (boxColor != null) {
						OutGd(context, "imagefilledrectangle", ref RoutineDesc041, image, at[0] - padding, at[1] - padding, at[0] + w + padding - 1, at[1] + h + padding - 1, boxColor);
					}
					if (corners != null) {
						OutGd(context, "imagettftext", ref RoutineDesc042, image, size, angle, at[0] - left, at[1] - top, textColor, font, text);
					} else {
						OutGd(context, "imagestring", ref RoutineDesc043, image, 5, at[0], at[1], text, textColor);
					}
				}
			}
			return image;
		}

		// Path of the file set in config wtrmrk (kind "wtr", else config[kind]) under iconDir, else
		// under fpPP; false when none is set or found. A missing file is reported with a zoomAlert
		// (echoed into the returned script) when config errors is on.
		[EditorBrowsable(EditorBrowsableState.Never)]
		private object CheckWatermarkFile(ScriptContext context, object zoom, object kind) {
			zoom = PhpVariable.Copy(zoom, CopyReason.PassedByCopy);
			kind = PhpVariable.Copy(kind, CopyReason.PassedByCopy);
			object file = OutItem(OutCfg(zoom, PhpComparer.CompareEq(kind, "wtr") ? "wtrmrk" : Convert.ObjectToString(kind)), "file");
			if (!Convert.ObjectToBoolean(file)) {
				return false;
			}
			foreach (object path in new[] { Operators.Concat(OutCfg(zoom, "iconDir"), file), Operators.Concat(new object[] { OutCfg(zoom, "fpPP"), "/", file }) }) {
				object normalized = this.NormalizeSlashes(context, path, "remove");
				if (PhpFile.Exists(Convert.ObjectToString(normalized))) {
					return normalized;
				}
			}
			if (Convert.ObjectToBoolean(OutCfg(zoom, "errors"))) {
				ScriptContext.Echo(Operators.Concat(new object[] { "jQuery.fn.axZm.zoomAlert('Watermark file ", PhpStrings.Replace("'", "\\'", file), " was not found in ", PhpStrings.Replace("'", "\\'", OutCfg(zoom, "iconDir")), "','Error',false);" }), context);
			}
			return false;
		}

		// Caption size as a number. An array maps picture widths to sizes: the entry with the
		// largest width not above the client's box width ($_GET boxW) wins, else the smallest one.
		[EditorBrowsable(EditorBrowsableState.Never)]
		private object CombineAndLookup(ScriptContext context, object fontSize) {
			fontSize = PhpVariable.Copy(fontSize, CopyReason.PassedByCopy);
			PhpArray sizes = fontSize as PhpArray;
			if (sizes == null) {
				return PhpVariables.FloatVal(fontSize);
			}
			int boxWidth = PhpVariables.IntVal(OutItem(context.AutoGlobals.Get.value, "boxW")), best = int.MinValue, lowest = int.MaxValue;
			object bestKey = null, lowestKey = null;
			System.Collections.IDictionaryEnumerator e = sizes.GetForeachEnumerator(true, false, TypeDesc);
			while (e.MoveNext()) {
				int width = Convert.ObjectToInteger(e.Key);
				if (width <= boxWidth && width >= best) {
					best = width;
					bestKey = e.Key;
				}
				if (width < lowest) {
					lowest = width;
					lowestKey = e.Key;
				}
			}
			return PhpVariables.FloatVal(OutItem(sizes, bestKey ?? lowestKey));
		}

		// JPEG quality for a client loading kb KB/s: qualRange [min, max] (optional third entry: the
		// speed that earns max, 500 KB/s when absent) scaled linearly; false keeps config qual.
		[EditorBrowsable(EditorBrowsableState.Never)]
		private object ComputeScaledValue(ScriptContext context, object qualRange, object kb) {
			qualRange = PhpVariable.Copy(qualRange, CopyReason.PassedByCopy);
			double min = PhpVariables.FloatVal(OutItem(qualRange, 0)), max = PhpVariables.FloatVal(OutItem(qualRange, 1));
			double full = PhpVariables.FloatVal(OutItem(qualRange, 2)), speed = Convert.ObjectToDouble(PhpVariable.Copy(kb, CopyReason.PassedByCopy));
			if (!PhpVariables.IsArray(qualRange) || max <= 0 || max < min || speed <= 0) {
				return false;
			}
			double quality = min + (max - min) * System.Math.Min(1, speed / (full > 0 ? full : 500));
			return (int)System.Math.Clamp(System.Math.Round(quality), 1, 100);
		}

		// Zoom level in percent of the original at which a crop of width x height (original pixels)
		// fills the picX x picY box.
		[EditorBrowsable(EditorBrowsableState.Never)]
		private object ComputeThumbSize(ScriptContext context, object zoom, object width, object height) {
			zoom = PhpVariable.Copy(zoom, CopyReason.PassedByCopy);
			double w = Convert.ObjectToDouble(PhpVariable.Copy(width, CopyReason.PassedByCopy)), h = Convert.ObjectToDouble(PhpVariable.Copy(height, CopyReason.PassedByCopy));
			double boxW = Convert.ObjectToDouble(OutCfg(zoom, "picX")), boxH = Convert.ObjectToDouble(OutCfg(zoom, "picY"));
			return w > 0 && h > 0 && boxW > 0 && boxH > 0 ? PhpMath.Round(System.Math.Min(boxW / w, boxH / h) * 100) : 100;
		}

		// The smallest image in pyramidDir/<base name>/ that still shows the crop at outputSize times
		// selFaktor: x1, y1, width, height rescaled to it and sourceFile; empty when none is smaller
		// than the original (config orgImgSize).
		[EditorBrowsable(EditorBrowsableState.Never)]
		private object GetPyramidSource(ScriptContext context, object parameters, object zoom) {
			parameters = PhpVariable.Copy(parameters, CopyReason.PassedByCopy);
			zoom = PhpVariable.Copy(zoom, CopyReason.PassedByCopy);
			PhpArray result = new PhpArray(0, 5);
			object baseName = this.GetTextBeforeLast(context, ".", OutItem(parameters, "fileName"));
			string dir = Convert.ObjectToString(this.NormalizeSlashes(context, Operators.Concat(OutItem(parameters, "pyramidDir"), baseName), "add"));
			double orgW = PhpVariables.FloatVal(OutItem(OutCfg(zoom, "orgImgSize"), 0)), orgH = PhpVariables.FloatVal(OutItem(OutCfg(zoom, "orgImgSize"), 1));
			double selection = PhpVariables.FloatVal(OutItem(parameters, "selFaktor"));
			double needW = PhpVariables.FloatVal(OutItem(OutItem(parameters, "outputSize"), 0)) * (selection > 0 ? selection : 1);
			double needH = PhpVariables.FloatVal(OutItem(OutItem(parameters, "outputSize"), 1)) * (selection > 0 ? selection : 1);
			double cropW = PhpVariables.FloatVal(OutItem(parameters, "width")), cropH = PhpVariables.FloatVal(OutItem(parameters, "height"));
			if (Operators.StrictEquality(baseName, false) || !PhpFile.IsDirectory(dir) || orgW <= 0 || orgH <= 0) {
				return result;
			}
			PhpArray files = PhpGlob.Glob(dir + "*", (PhpGlob.GlobOptions)0);
			object best = null;
			double bestW = orgW, bestH = orgH;
			System.Collections.IDictionaryEnumerator e = files?.GetForeachEnumerator(true, false, TypeDesc);
			while (e != null && e.MoveNext()) {
				object file = OutItem(files, e.Key);
				if (!Convert.ObjectToBoolean(this.IsImageExtension(context, file))) {
					continue;
				}
				object size = this.imageSize(context, file, OutItem(parameters, "im"), true);
				double w = PhpVariables.FloatVal(OutItem(size, 0)), h = PhpVariables.FloatVal(OutItem(size, 1));
				if (w > 0 && h > 0 && w < bestW && cropW * w / orgW >= needW && cropH * h / orgH >= needH) {
					best = file;
					bestW = w;
					bestH = h;
				}
			}
			if (best != null) {
				int x1 = (int)System.Math.Round(PhpVariables.FloatVal(OutItem(parameters, "x1")) * bestW / orgW);
				int y1 = (int)System.Math.Round(PhpVariables.FloatVal(OutItem(parameters, "y1")) * bestH / orgH);
				result.SetArrayItem("x1", x1);
				result.SetArrayItem("y1", y1);
				result.SetArrayItem("width", (int)System.Math.Min(System.Math.Round(cropW * bestW / orgW), bestW - x1));
				result.SetArrayItem("height", (int)System.Math.Min(System.Math.Round(cropH * bestH / orgH), bestH - y1));
				result.SetArrayItem("sourceFile", best);
			}
			return result;
		}

		// Stitches the crop from the tiles pyrTilesDir/<base name>/level-x-y.jpg (the highest level
		// at full size, each level below half the one above, tiles of tileSizeSetting pixels or, with
		// autoDetect, of the size found) into dstFile at outputSize: takes the smallest level showing
		// the crop at outputSize times selFaktor and joins its tiles with ImageMagick (prog "GD": with
		// GD). Returns totalTimeStitch, zoomStitched and jsStitched (a tile size warning, if any), or
		// an empty array when tiles are missing or nothing was written.
		[EditorBrowsable(EditorBrowsableState.Never)]
		private object GetTileRoot(ScriptContext context, object parameters, object zoom) {
			parameters = PhpVariable.Copy(parameters, CopyReason.PassedByCopy);
			zoom = PhpVariable.Copy(zoom, CopyReason.PassedByCopy);
			object started = PhpDateTime.MicroTime(true);
			PhpArray result = new PhpArray(0, 3);
			object baseName = this.GetTextBeforeLast(context, ".", OutItem(parameters, "fileName"));
			string dir = Convert.ObjectToString(this.NormalizeSlashes(context, Operators.Concat(OutItem(parameters, "pyrTilesDir"), baseName), "add"));
			string dst = Convert.ObjectToString(OutItem(parameters, "dstFile"));
			double orgW = PhpVariables.FloatVal(OutItem(OutCfg(zoom, "orgImgSize"), 0)), orgH = PhpVariables.FloatVal(OutItem(OutCfg(zoom, "orgImgSize"), 1));
			int outW = PhpVariables.IntVal(OutItem(OutItem(parameters, "outputSize"), 0)), outH = PhpVariables.IntVal(OutItem(OutItem(parameters, "outputSize"), 1));
			int topLevel = -1, tileSize = Convert.ObjectToInteger(this.tileSizeSetting);
			while (!Operators.StrictEquality(baseName, false) && PhpFile.Exists(dir + (topLevel + 1) + "-0-0.jpg")) {
				topLevel++;
			}
			if (topLevel < 0 || orgW <= 0 || orgH <= 0 || outW <= 0 || outH <= 0) {
				return result;
			}
			string js = "";
			if (Convert.ObjectToBoolean(OutItem(parameters, "autoDetect"))) {
				// The first full-size tile is a whole tile unless the picture fits in one.
				object size = this.imageSize(context, dir + topLevel + "-0-0.jpg", true, true);
				int found = System.Math.Max(PhpVariables.IntVal(OutItem(size, 0)), PhpVariables.IntVal(OutItem(size, 1)));
				int real = found < System.Math.Max(orgW, orgH) ? found : System.Math.Max(found, tileSize);
				if (found > 0 && real != tileSize) {
					if (Convert.ObjectToBoolean(OutCfg(zoom, "warnings"))) {
						js = "jQuery.fn.axZm.zoomAlert('The tiles of " + Convert.ObjectToString(baseName).Replace("'", "\\'") + " are " + real + "px wide, the tileSize option says " + tileSize + "px. Please set tileSize to " + real + ".','Warning',false);";
					}
					tileSize = real;
				}
			}
			if (tileSize <= 0) {
				return result;
			}
			double selection = PhpVariables.FloatVal(OutItem(parameters, "selFaktor"));
			selection = selection > 0 ? selection : 1;
			double cropW = PhpVariables.FloatVal(OutItem(parameters, "width")), cropH = PhpVariables.FloatVal(OutItem(parameters, "height")), scale;
			int level = 0;
			while ((scale = System.Math.Pow(2, level - topLevel)) < 1 && (cropW * scale < outW * selection || cropH * scale < outH * selection)) {
				level++;
			}
			double cx = PhpVariables.FloatVal(OutItem(parameters, "x1")) * scale, cy = PhpVariables.FloatVal(OutItem(parameters, "y1")) * scale, cw = cropW * scale, ch = cropH * scale;
			int lastColumn = System.Math.Min((int)System.Math.Ceiling(orgW * scale / tileSize) - 1, (int)((cx + cw - 0.5) / tileSize));
			int lastRow = System.Math.Min((int)System.Math.Ceiling(orgH * scale / tileSize) - 1, (int)((cy + ch - 0.5) / tileSize));
			int firstColumn = System.Math.Min(lastColumn, (int)(cx / tileSize)), firstRow = System.Math.Min(lastRow, (int)(cy / tileSize));
			var tiles = (from row in Enumerable.Range(firstRow, lastRow - firstRow + 1)
						 from column in Enumerable.Range(firstColumn, lastColumn - firstColumn + 1)
						 select (column, row, file: dir + level + "-" + column + "-" + row + ".jpg")).ToList();
			if (tiles.Count == 0 || tiles.Any(tile => !PhpFile.Exists(tile.file))) {
				return result;
			}
			object ext = this.GetLowerExtension(context, dst), quality = OutItem(parameters, "qual");
			if (!PhpComparer.CompareEq(ext, "png")) {
				// A crop that gets a watermark next is saved again, so it is kept near lossless here.
				object scaled = PhpVariables.IntVal(OutItem(parameters, "speed")) > 0 && Convert.ObjectToBoolean(OutItem(parameters, "qualRange")) ? this.ComputeScaledValue(context, OutItem(parameters, "qualRange"), OutItem(parameters, "speed")) : false;
				quality = Convert.ObjectToBoolean(OutItem(parameters, "wtrmrk")) ? 100 : Convert.ObjectToBoolean(scaled) ? scaled : quality;
			}
			if (!PhpComparer.CompareEq(PhpStrings.ToLower(Convert.ObjectToString(OutItem(parameters, "prog"))), "gd")) {
				string command = Convert.ObjectToString(this.whichConvert(context, OutItem(parameters, "imPath"))) + " " + Convert.ObjectToString(this.BuildLimitArgs(context, OutItem(parameters, "imLimits"), new PhpArray(0, 0)));
				foreach (var tile in tiles) {
					command += " -page +" + (tile.column - firstColumn) * tileSize + "+" + (tile.row - firstRow) * tileSize + " '" + tile.file + "'";
				}
				command += " -mosaic +repage -crop " + (int)System.Math.Round(cw) + "x" + (int)System.Math.Round(ch) + "+" + (int)System.Math.Round(cx - firstColumn * tileSize) + "+" + (int)System.Math.Round(cy - firstRow * tileSize)
					+ " +repage -resize " + outW + "x" + outH + " " + Convert.ObjectToString(this.GetStripOption(context, zoom)) + " " + Convert.ObjectToString(this.BuildQualityArg(context, ext, quality)) + " '" + dst + "'";
				Shell.Exec(Convert.ObjectToString(this.NormalizeQuotes(context, zoom, command)));
			} else {
				object canvas = OutGd(context, "imagecreatetruecolor", ref RoutineDesc044, outW, outH);
				double kx = outW / cw, ky = outH / ch;
				foreach (var tile in tiles) {
					object image = this.LoadGdImage(context, "jpg", tile.file, zoom);
					if (!PhpVariables.IsResource(image)) {
						continue;
					}
					// The part of the tile inside the crop, in level pixels, drawn scaled onto the canvas.
					double tx = tile.column * tileSize, ty = tile.row * tileSize, ax = System.Math.Max(cx, tx), ay = System.Math.Max(cy, ty);
					double bx = System.Math.Min(cx + cw, tx + PhpVariables.IntVal(OutGd(context, "imagesx", ref RoutineDesc045, image))), by = System.Math.Min(cy + ch, ty + PhpVariables.IntVal(OutGd(context, "imagesy", ref RoutineDesc046, image)));
					if (bx > ax && by > ay) {
						int dx = (int)System.Math.Round((ax - cx) * kx), dy = (int)System.Math.Round((ay - cy) * ky), sx = (int)(ax - tx), sy = (int)(ay - ty);
						OutGd(context, "imagecopyresampled", ref RoutineDesc047, canvas, image, dx, dy, sx, sy, (int)System.Math.Round((bx - cx) * kx) - dx, (int)System.Math.Round((by - cy) * ky) - dy, (int)System.Math.Ceiling(bx - tx) - sx, (int)System.Math.Ceiling(by - ty) - sy);
					}
					OutGd(context, "imagedestroy", ref RoutineDesc049, image);
				}
				this.SaveImage(context, canvas, dst, ext, quality, Arg.Default);
				OutGd(context, "imagedestroy", ref RoutineDesc050, canvas);
			}
			if (!PhpFile.Exists(dst)) {
				return result;
			}
			result.SetArrayItem("totalTimeStitch", PhpMath.Round(Convert.ObjectToDouble(Operators.Subtract(PhpDateTime.MicroTime(true), started)), 4));
			result.SetArrayItem("zoomStitched", true);
			result.SetArrayItem("jsStitched", js.Length > 0 && Convert.ObjectToBoolean(OutItem(parameters, "returnScript")) ? "<script type=\"text/javascript\">" + js + "</script>" : js);
			return result;
		}
	}
}
