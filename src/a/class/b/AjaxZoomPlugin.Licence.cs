namespace a.@class.b {
	using System.ComponentModel;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using PHP.Core;
	using PHP.Core.Reflection;
	using PHP.Library;

	#pragma warning disable 1591

	public sealed partial class AjaxZoomPlugin : PhpObject {

		// Tile size GetTileRoot uses, set by ConfigureErrorReporting.
		private object tileSizeSetting;

		// The licence tiers, each a "Tier:key" string.
		private PhpReference[] LicenceTiers {
			get { return new[] { ConfigOption08, ConfigOption09, ConfigOption10, ConfigOption11, ConfigOption12, ConfigOption13, ConfigOption14, ConfigOption15, ConfigOption16 }; }
		}

		// The lower-cased tier name (key false) or the key part (key true) of a "Tier:key" option.
		private static string TierPart(PhpReference tier, bool key) {
			string text = Convert.ObjectToString(tier.Value);
			int colon = text.IndexOf(':');
			if (key) return colon < 0 ? "" : text.Substring(colon + 1);
			return PhpStrings.ToLower(colon < 0 ? text : text.Substring(0, colon));
		}

		// The tier named (any case); null when there is none.
		private PhpReference FindTier(object name) {
			string lower = PhpStrings.ToLower(Convert.ObjectToString(name));
			return LicenceTiers.FirstOrDefault(tier => TierPart(tier, false) == lower);
		}

		// $zoom["config"][key] lower-cased.
		private static string LicenceConfigText(object zoom, string key) {
			object config = Operators.GetItem(zoom, "config", Operators.GetItemKinds.QuietGet);
			return PhpStrings.ToLower(Convert.ObjectToString(Operators.GetItem(config, key, Operators.GetItemKinds.QuietGet)));
		}

		// ConfigOption06 = the edition named by licenceType when it is one of the tiers, else "basic".
		[EditorBrowsable(EditorBrowsableState.Never)]
		private object SetEdition(ScriptContext context, object licenceType) {
			PhpReference tier = FindTier(PhpVariable.Copy(licenceType, CopyReason.PassedByCopy));
			Operators.SetObjectFieldDirect(tier == null ? "basic" : TierPart(tier, false), this, ConfigOption06, "ConfigOption06", TypeDesc);
			return null;
		}

		// dKey: the key part of the edition's tier option; dNum: its image-count limit and dSize: the
		// longest side in pixels its images may have, both false for an edition of ConfigOption34.
		// An unknown edition reads as basic. Limits: basic 50 images / 4000 px, standard 500 / 8000,
		// business 5000 / 16000.
		[EditorBrowsable(EditorBrowsableState.Never)]
		private object GetLicenseLimits(ScriptContext context, object edition) {
			PhpReference tier = FindTier(PhpVariable.Copy(edition, CopyReason.PassedByCopy)) ?? FindTier("basic");
			string name = TierPart(tier, false);
			PhpArray unlimited = ConfigOption34.Value as PhpArray;
			PhpArray limits = new PhpArray(0, 3);
			limits.SetArrayItem("dKey", TierPart(tier, true));
			if (unlimited != null && PhpArrays.InArray(name, unlimited)) {
				limits.SetArrayItem("dNum", false);
				limits.SetArrayItem("dSize", false);
			} else {
				limits.SetArrayItem("dNum", name == "business" ? 5000 : name == "standard" ? 500 : 50);
				limits.SetArrayItem("dSize", name == "business" ? 16000 : name == "standard" ? 8000 : 4000);
			}
			return limits;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private object IsDemoLicence(ScriptContext context, object zoom) {
			return LicenceConfigText(zoom, "licenceKey") == "demo";
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private object IsSimpleLicence(ScriptContext context, object zoom) {
			return LicenceConfigText(zoom, "licenceType") == "simple";
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private object IsUnlimitedLicence(ScriptContext context, object zoom) {
			return LicenceConfigText(zoom, "licenceType") == "unlimited";
		}

		// licenceType is one of the editions without limits (ConfigOption34).
		[EditorBrowsable(EditorBrowsableState.Never)]
		private object IsLicenceTypeAllowed(ScriptContext context, object zoom) {
			PhpArray unlimited = ConfigOption34.Value as PhpArray;
			return unlimited != null && PhpArrays.InArray(LicenceConfigText(zoom, "licenceType"), unlimited);
		}

		// False when the image (imageSize [w, h]) is within the edition's dSize, else the alert script:
		// shown after delay ms when delay is set (as CheckLicense's alertDelay), extraMessage added in
		// red (as RenderImageLimitMessage does), wrapped in a script tag when wrap.
		[EditorBrowsable(EditorBrowsableState.Never)]
		private object CheckSizeLimit(ScriptContext context, object licence, object imageSize, object delay, object extraMessage, object wrap) {
			licence = PhpVariable.Copy(licence, CopyReason.PassedByCopy);
			imageSize = PhpVariable.Copy(imageSize, CopyReason.PassedByCopy);
			object edition = Operators.GetObjectFieldDirect(this, ConfigOption06, "ConfigOption06", TypeDesc, false);
			object maxSide = Operators.GetItem(this.GetLicenseLimits(context, edition), "dSize", Operators.GetItemKinds.Get);
			int width = PhpVariables.IntVal(Operators.GetItem(imageSize, 0, Operators.GetItemKinds.QuietGet));
			int height = PhpVariables.IntVal(Operators.GetItem(imageSize, 1, Operators.GetItemKinds.QuietGet));
			if (!PhpVariables.IsInt(maxSide) || System.Math.Max(width, height) <= (int)maxSide) {
				return false;
			}
			bool demo = PhpVariables.IsString(licence) && PhpStrings.ToLower(Convert.ObjectToString(licence)) == "demo";
			object title = "Error: licence restriction - max image size";
			object message = Operators.Concat(new object[] { "The image size of ", width, "x", height, " px exceeds the limit of the <b>", demo ? "Demo" : PhpStrings.UpperCaseFirst(Convert.ObjectToString(edition)), "</b> license. These are <b>", maxSide, "</b> px on the longer side. Please consider an upgrade." });
			if (PhpVariables.StrVal(extraMessage) != "") {
				message = Operators.Append(message, Operators.Concat(new object[] { "<br><br><span style=\"color: red;font-weight: bold;\">", extraMessage, "</span>" }));
			}
			object script = Operators.Concat(new object[] { "jQuery.fn.axZm.zoomAlert('", message, "','", title, "',false);" });
			if (Convert.ObjectToBoolean(delay)) {
				script = Operators.Concat(new object[] { " setTimeout(function(){", script, "},", PhpVariables.IntVal(delay), ");" });
			}
			return Convert.ObjectToBoolean(wrap) ? Operators.Concat(new object[] { "<script type=\"text/javascript\">", script, "</script>" }) : script;
		}

		// The licence marker script: RenderDemoNotice's marker for a demo key, then extra; wrapped in
		// a script tag when wrap; "" when empty. Every caller passes flag false; nothing depends on it.
		[EditorBrowsable(EditorBrowsableState.Never)]
		private object BuildLicenceScript(ScriptContext context, object wrap, object extra, object flag, object licenceKey) {
			bool demo = PhpStrings.ToLower(Convert.ObjectToString(licenceKey)) == "demo";
			object script = Operators.Concat(demo ? this.RenderDemoNotice(context, "demo") : "", PhpVariable.Copy(extra, CopyReason.PassedByCopy));
			if (Convert.ObjectToString(script) == "") {
				return "";
			}
			return Convert.ObjectToBoolean(wrap) ? Operators.Concat(new object[] { "<script type=\"text/javascript\">", script, "</script>" }) : script;
		}

		// Extra JS for window.axZm_clbZoom: with config disableZoom the viewer's zoom-in and crop are
		// switched off after the image loads; a demo licence keeps zoom on (as checkConfig does).
		[EditorBrowsable(EditorBrowsableState.Never)]
		private object RenderExtraScript(ScriptContext context, object zoom) {
			object config = Operators.GetItem(zoom, "config", Operators.GetItemKinds.QuietGet);
			if (!Convert.ObjectToBoolean(Operators.GetItem(config, "disableZoom", Operators.GetItemKinds.QuietGet)) || Convert.ObjectToBoolean(this.IsDemoLicence(context, zoom))) {
				return "";
			}
			return "jQuery.fn.axZm.deaktZoomIn();jQuery.fn.axZm.deaktCrop();";
		}

		// gdImageTypes lists what GD reads: each alphaImageTypes format that has a GD reader
		// (imagecreatefrom<ext>) joins it; the others (psd) stay ImageMagick-only.
		[EditorBrowsable(EditorBrowsableState.Never)]
		private object RegisterImageFormats(ScriptContext context) {
			PhpArray gd = Operators.GetObjectFieldDirect(this, gdImageTypes, "defdf2ead32f5a5b33016367569a50ceae6", TypeDesc, false) as PhpArray;
			PhpArray other = Operators.GetObjectFieldDirect(this, alphaImageTypes, "defdd57219f31174bf69d9c1ac47fbea474", TypeDesc, false) as PhpArray;
			if (gd == null || other == null) {
				return null;
			}
			System.Collections.IDictionaryEnumerator formats = ((IPhpEnumerable)other).GetForeachEnumerator(false, false, TypeDesc);
			while (formats.MoveNext()) {
				if (PhpFunctions.Exists("imagecreatefrom" + Convert.ObjectToString(formats.Value)) && !PhpArrays.InArray(formats.Value, gd)) {
					gd.Add(formats.Value);
				}
			}
			Operators.SetObjectFieldDirect(gd, this, gdImageTypes, "defdf2ead32f5a5b33016367569a50ceae6", TypeDesc);
			return null;
		}

		// $_SESSION['imageZoom'] = x1 0, y1 0 and the original's width and height (config orgImgSize,
		// else the size of picDir/orgImgName) when it is unset or was made for another orgImgName.
		[EditorBrowsable(EditorBrowsableState.Never)]
		private object InitZoomSession(ScriptContext context, object zoom) {
			object config = Operators.GetItem(zoom, "config", Operators.GetItemKinds.QuietGet);
			object name = Operators.GetItem(config, "orgImgName", Operators.GetItemKinds.QuietGet);
			PhpArray session = Operators.EnsureVariableIsArray(ref context.AutoGlobals.Session.value);
			object stored = Operators.GetItem(session, "imageZoom", Operators.GetItemKinds.QuietGet);
			if (session == null || (PhpVariables.IsArray(stored) && PhpComparer.CompareEq(Operators.GetItem(stored, "orgImgName", Operators.GetItemKinds.QuietGet), name))) {
				return null;
			}
			object size = Operators.GetItem(config, "orgImgSize", Operators.GetItemKinds.QuietGet);
			string file = Convert.ObjectToString(Operators.Concat(Operators.GetItem(config, "picDir", Operators.GetItemKinds.QuietGet), name));
			if (!PhpVariables.IsArray(size) && Convert.ObjectToBoolean(name) && PhpFile.Exists(file)) {
				size = this.imageSize(context, file, Arg.Default, Arg.Default);
			}
			PhpArray state = new PhpArray(0, 5);
			state.SetArrayItem("x1", 0);
			state.SetArrayItem("y1", 0);
			state.SetArrayItem("width", PhpVariables.IsArray(size) ? Operators.GetItem(size, 0, Operators.GetItemKinds.QuietGet) : 0);
			state.SetArrayItem("height", PhpVariables.IsArray(size) ? Operators.GetItem(size, 1, Operators.GetItemKinds.QuietGet) : 0);
			state.SetArrayItem("orgImgName", PhpVariable.Copy(name, CopyReason.Assigned));
			session.SetArrayItem("imageZoom", state);
			return null;
		}

		// Keeps config tileSize for GetTileRoot; without a positive one, the class default defaultTileSize (256).
		[EditorBrowsable(EditorBrowsableState.Never)]
		private object ConfigureErrorReporting(ScriptContext context, object tileSize) {
			int size = PhpVariables.IntVal(PhpVariable.Copy(tileSize, CopyReason.PassedByCopy));
			this.tileSizeSetting = size > 0 ? (object)size : defaultTileSize.Value;
			return null;
		}
	}
}
