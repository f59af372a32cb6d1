/*
 * Builds a nested directory listing for a PHP-style plugin object and renders it as HTML option
 * tags; it also holds the object's constructors and default settings. Each PHP-callable method has
 * a static stub that reads arguments from a PhpStack, removes the frame and calls an instance
 * overload taking a ScriptContext. The instance getDirTree walks folders with glob, calls itself
 * for each kept subfolder, and merges the results into one flat array keyed by dotted-path-like
 * keys. dirOptions turns that flat array into an option list. The constructors run
 * InitializeSettings, which fills every settings field before any method uses them.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using PHP.Core;
using PHP.Core.Reflection;
using PHP.Library; 


namespace a.@class.b
{

	public sealed partial class AjaxZoomPlugin : PhpObject
	{ 
		/// <summary>
		/// Stub for PHP calls: takes up to five optional arguments from stack positions 1 to 5,
		/// removes the frame before the call, then runs the instance overload.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public static object @getDirTree(object @instance, PhpStack/*!*/ @stack)
		{
			@stack.CalleeName = @"getDirTree";
			AjaxZoomPlugin/*!*/ plugin = (AjaxZoomPlugin)@instance;
			ScriptContext/*!*/ context = @stack.Context;
			object/*!!*/ @dir = @stack.PeekValueOptional(1);
			object/*!!*/ @openTag = @stack.PeekValueOptional(2);
			object/*!!*/ @arrSkipDir = @stack.PeekValueOptional(3);
			object/*!!*/ @key = @stack.PeekValueOptional(4);
			object/*!!*/ @level = @stack.PeekValueOptional(5);
			@stack.RemoveFrame();
			return plugin.@getDirTree(context, @dir, @openTag, @arrSkipDir, @key, @level);
		}  
		
		/// <summary>
		/// Returns false when openTag plus dir is not a directory. Otherwise it returns a flat
		/// array whose entries are keyed like "1_3_2" and hold DIR_NAME, DIR_PATH, DIR_LEVEL,
		/// DIR_KEY, DIR_PARENT and DIR_SUB. At level 1 there is also a HOME entry. Entries come in
		/// depth-first order: each folder is followed by all of its descendants, then by its next
		/// sibling.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public object/*!*/ @getDirTree(ScriptContext/*!*/ context, [Optional] object/*!!*/ @dir, [Optional] object/*!!*/ @openTag, [Optional] object/*!!*/ @arrSkipDir, [Optional] object/*!!*/ @key, [Optional] object/*!!*/ @level)
		{
			PHP.Core.PhpArray @newtagOption;
			// Omitted arguments get their defaults: dir "", openTag "./", no extra skip patterns,
			// key 1 and level 1. Values the caller passed are copied so that changes here stay
			// local.
			if (!(@dir != Arg.Default))
			{
				@dir = @"";
			}
			else
			{
				@dir = PhpVariable.Copy(@dir, CopyReason.PassedByCopy);
			}
			if (!(@openTag != Arg.Default))
			{
				@openTag = @"./";
			}
			else
			{
				@openTag = PhpVariable.Copy(@openTag, CopyReason.PassedByCopy);
			}
			if (!(@arrSkipDir != Arg.Default))
			{
				@arrSkipDir = new PHP.Core.PhpArray(0, 0);
			}
			else
			{
				@arrSkipDir = PhpVariable.Copy(@arrSkipDir, CopyReason.PassedByCopy);
			}
			if (!(@key != Arg.Default))
			{
				@key = 1;
			}
			else
			{
				@key = PhpVariable.Copy(@key, CopyReason.PassedByCopy);
			}
			if (!(@level != Arg.Default))
			{
				@level = 1;
			}
			else
			{
				@level = PhpVariable.Copy(@level, CopyReason.PassedByCopy);
			}
			object/*!!*/ @newtagArr = (new PHP.Core.PhpArray(0, 0));
			object/*!!*/ @result = (new PHP.Core.PhpArray(0, 0));
			// Folder names that are always skipped at every depth, on top of any patterns passed
			// in arrSkipDir.
			PHP.Core.PhpArray @skipDir = new PHP.Core.PhpArray(4, 0);
			@skipDir.Add(@".");
			@skipDir.Add(@"..");
			@skipDir.Add(@"cgi-bin");
			@skipDir.Add(@"__MACOSX");
			object @scount, @elem, @filePath, @scount2, @file2Path;
			@openTag = PhpVariable.Copy(this.@NormalizeSlashes(context, @openTag, "remove"), CopyReason.Assigned);
			// The folder actually scanned is openTag joined with dir. The stored DIR_PATH values
			// hold only the dir-relative part.
			object/*!!*/ @subdir = PhpVariable.Copy(this.@NormalizeSlashes(context, Operators.Concat(@openTag, @dir), "remove"), CopyReason.Assigned);
			if (!PhpFile.@IsDirectory(PHP.Core.Convert.ObjectToString(@subdir)))
			{
				return false;
			}
			@scount = 0;
			// Only the top-level call adds the HOME root entry, at DIR_LEVEL 0. Its DIR_SUB is
			// filled in after the loop, once scount is known.
			if (PhpComparer.CompareEq(@level, 1))
			{
				@newtagOption = Operators.EnsureVariableIsArray(ref @newtagArr);
				if (@newtagOption != null)
				{
					@newtagOption = @newtagOption.EnsureItemIsArray(@"HOME");
					@newtagOption?.SetArrayItemExact(@"DIR_NAME", Operators.Concat(@"&#127968;", @dir), 962332309);
				}
				@newtagOption = Operators.EnsureVariableIsArray(ref @newtagArr);
				if (@newtagOption != null)
				{
					@newtagOption = @newtagOption.EnsureItemIsArray(@"HOME");
					@newtagOption?.SetArrayItemExact(@"DIR_PATH", PhpVariable.Copy(@dir, CopyReason.Unknown), -1261264028);
				}
				@newtagOption = Operators.EnsureVariableIsArray(ref @newtagArr);
				if (@newtagOption != null)
				{
					@newtagOption = @newtagOption.EnsureItemIsArray(@"HOME");
					@newtagOption?.SetArrayItemExact(@"DIR_LEVEL", 0, 207281056);
				}
				@newtagOption = Operators.EnsureVariableIsArray(ref @newtagArr);
				if (@newtagOption != null)
				{
					@newtagOption = @newtagOption.EnsureItemIsArray(@"HOME");
					@newtagOption?.SetArrayItemExact(@"DIR_KEY", @"HOME", 2033684300);
				}
			}
			PHP.Core.IPhpEnumerable/*!*/ folders;

			// Matches only directories directly under subdir. If glob gives no enumerable, a
			// foreach warning is raised and the HOME entry, if any, is still returned.
			if ((folders = (object)PHP.Library.PhpGlob.@Glob(PHP.Core.Convert.ObjectToString(Operators.Concat(@subdir, @"/*")), PHP.Library.PhpGlob.GlobOptions.OnlyDir) as PHP.Core.IPhpEnumerable) == null)
			{
				PhpException.InvalidForeachArgument();
			}
			else
			{
				System.Collections.IDictionaryEnumerator folderEnumerator = folders.GetForeachEnumerator(false, false, (PHP.Core.Reflection.DTypeDesc)TypeDesc);
				while (folderEnumerator.MoveNext())
				{
					@filePath = folderEnumerator.Value;
					// Reduces the glob path to the value GetTextAfterLast returns for "/", so the
					// skip checks and DIR_NAME use that value and not the full path.
					@filePath = PhpVariable.Copy(this.@GetTextAfterLast(context, "/", PhpVariable.Copy(this.@NormalizeSlashes(context, @filePath, "remove"), CopyReason.Assigned)), CopyReason.Assigned);
					// A folder is kept only when its name is not in skipDir and strstrRegexArray
					// reports no match against arrSkipDir. Skipped folders do not advance the
					// counter, so keys stay gapless.
					if (!PHP.Library.PhpArrays.InArray(@filePath, @skipDir) && !PHP.Core.Convert.ObjectToBoolean(PhpVariable.Copy(this.@strstrRegexArray(context, @arrSkipDir, @filePath), CopyReason.Assigned)))
					{
						@scount = Operators.Increment(@scount);
						// Child keys extend the parent key. For example, with key "1_3" the second
						// kept child becomes "1_3_2". At the top level, key 1 gives "1_1", "1_2",
						// and so on.
						@elem = Operators.Concat(@key, @"_", @scount);
						@newtagOption = Operators.EnsureVariableIsArray(ref @newtagArr);
						if (@newtagOption != null)
						{
							@newtagOption = @newtagOption.EnsureItemIsArray(@elem);
							@newtagOption?.SetArrayItemExact(@"DIR_NAME", PhpVariable.Copy(@filePath, CopyReason.Unknown), 962332309);
						}
						@newtagOption = Operators.EnsureVariableIsArray(ref @newtagArr);
						if (@newtagOption != null)
						{
							@newtagOption = @newtagOption.EnsureItemIsArray(@elem);
							@newtagOption?.SetArrayItemExact(@"DIR_PATH", (object)PhpVariable.Copy(
																					this.@NormalizeSlashes(context, Operators.Concat(@dir, @"/", @filePath), "remove"), CopyReason.Assigned), -1261264028);
						}
						@newtagOption = Operators.EnsureVariableIsArray(ref @newtagArr);
						if (@newtagOption != null)
						{
							@newtagOption = @newtagOption.EnsureItemIsArray(@elem);
							@newtagOption?.SetArrayItemExact(@"DIR_LEVEL", PhpVariable.Copy(@level, CopyReason.Unknown), 207281056);
						}
						@newtagOption = Operators.EnsureVariableIsArray(ref @newtagArr);
						if (@newtagOption != null)
						{
							@newtagOption = @newtagOption.EnsureItemIsArray(@elem);
							@newtagOption?.SetArrayItemExact(@"DIR_KEY", PhpVariable.Copy(@elem, CopyReason.Unknown), 2033684300);
						}
						@newtagOption = Operators.EnsureVariableIsArray(ref @newtagArr);
						if (@newtagOption != null)
						{
							@newtagOption = @newtagOption.EnsureItemIsArray(@elem);
							// Strict comparison: only the integer 1, the top-level default, maps
							// the parent to "HOME". A string "1" passed in by a caller would be
							// kept as is.
							@newtagOption?.SetArrayItemExact(@"DIR_PARENT", PhpVariable.Copy(!Operators.StrictEquality(@key, 1) ? @key : @"HOME", CopyReason.Unknown), -1750029194);
						}
						// Counts the kept grandchildren of this folder with the same skip rules,
						// so DIR_SUB tells how many children this entry has without waiting for
						// the recursive call.
						@scount2 = 0;
						PHP.Core.IPhpEnumerable/*!*/ subfolders;
						if ((subfolders = (object)PHP.Library.PhpGlob.@Glob(PHP.Core.Convert.ObjectToString(Operators.Concat(@subdir, @"/", @filePath, @"/*")), PHP.Library.PhpGlob.GlobOptions.OnlyDir) as PHP.Core.IPhpEnumerable) == null)
						{
							PhpException.InvalidForeachArgument();
						}
						else
						{
							System.Collections.IDictionaryEnumerator subfolderEnumerator = subfolders.GetForeachEnumerator(false, false, (PHP.Core.Reflection.DTypeDesc)TypeDesc);
							while (subfolderEnumerator.MoveNext())
							{
								@file2Path = subfolderEnumerator.Value;
								@file2Path = PhpVariable.Copy(this.@GetTextAfterLast(context, "/", PhpVariable.Copy(this.@NormalizeSlashes(context, @file2Path, "remove"), CopyReason.Assigned)), CopyReason.Assigned);
								if (!PHP.Library.PhpArrays.InArray(@file2Path, @skipDir) && !PHP.Core.Convert.ObjectToBoolean(PhpVariable.Copy(this.@strstrRegexArray(context, @arrSkipDir, @file2Path), CopyReason.Assigned)))
								{
									@scount2 = Operators.Increment(@scount2);
								}
							}
						}
						@newtagOption = Operators.EnsureVariableIsArray(ref @newtagArr);
						if (@newtagOption != null)
						{
							@newtagOption = @newtagOption.EnsureItemIsArray(@elem);
							@newtagOption?.SetArrayItemExact(@"DIR_SUB", PhpVariable.Copy(@scount2, CopyReason.Unknown), 824879287);
						}
						// Recursive call for the child folder at level+1, with this child's key as
						// the prefix. A false or empty result is not merged.
						@result = PhpVariable.Copy(this.@getDirTree(context, PhpVariable.Copy(this.@NormalizeSlashes(context, Operators.Concat(@dir, @"/", @filePath), "remove"), CopyReason.Assigned), @openTag, @arrSkipDir, @elem, Operators.Add(@level, 1)), CopyReason.Assigned);
						if (!PhpVariable.IsEmpty(@result))
						{
							PHP.Core.PhpArray mergedArr = null;
							var newtagArray = @newtagArr as PHP.Core.PhpArray;
							var resultArray = @result as PHP.Core.PhpArray;
							// Merges only when both values are arrays. Otherwise an implicit-cast
							// warning is raised. Since the keys are non-numeric strings, the merge
							// keeps them as they are.
							if (@newtagArr != null && newtagArray == null)
								PhpException.InvalidImplicitCast(@newtagArr, "array", "array_merge");
							else if (@result != null && resultArray == null)
								PhpException.InvalidImplicitCast(@result, "array", "array_merge");
							else
								mergedArr = PHP.Library.PhpArrays.Merge(newtagArray, resultArray);
							@newtagArr = PhpVariable.Copy(mergedArr, CopyReason.Assigned);
						}
					}
				}
			}
			// Sets the number of kept top-level folders on HOME after the loop has counted them.
			if (PhpComparer.CompareEq(@level, 1))
			{
				@newtagOption = Operators.EnsureVariableIsArray(ref @newtagArr);
				if (@newtagOption != null)
				{
					@newtagOption = @newtagOption.EnsureItemIsArray(@"HOME");
					@newtagOption?.SetArrayItemExact(@"DIR_SUB", PhpVariable.Copy(@scount, CopyReason.Unknown), 824879287);
				}
			}
			return @newtagArr;
		}
		 
		/// <summary>
		/// Stub for PHP calls: takes the entry array and the selected key from stack positions 1
		/// and 2, then runs the instance overload.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public static object @dirOptions(object @instance, PhpStack/*!*/ @stack)
		{
			@stack.CalleeName = @"dirOptions";
			AjaxZoomPlugin/*!*/ plugin = (AjaxZoomPlugin)@instance;
			ScriptContext/*!*/ context = @stack.Context;
			object/*!!*/ @arr = @stack.PeekValueOptional(1);
			object/*!!*/ @selected = @stack.PeekValueOptional(2);
			@stack.RemoveFrame();
			return plugin.@dirOptions(context, @arr, @selected);
		}  
		
		/// <summary>
		/// Returns one string of option tags, one per entry of a getDirTree-shaped array, in array
		/// order. A non-array or empty input gives "".
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public object/*!*/ @dirOptions(ScriptContext/*!*/ context, [Optional] object/*!!*/ @arr, [Optional] object/*!!*/ @selected)
		{
			if (!(@arr != Arg.Default))
			{
				@arr = new PHP.Core.PhpArray(0, 0);
			}
			else
			{
				@arr = PhpVariable.Copy(@arr, CopyReason.PassedByCopy);
			}
			if (!(@selected != Arg.Default))
			{
				@selected = false;
			}
			else
			{
				@selected = PhpVariable.Copy(@selected, CopyReason.PassedByCopy);
			}
			object/*!!*/ @str = "";
			object @k, @v, @levelTab, @newOption;
			string @addSel;
			// Each entry is read by its DIR_LEVEL and DIR_NAME keys, and the array key becomes the
			// option value.
			if (PHP.Library.PhpVariables.IsArray(@arr) && !(PhpVariable.IsEmpty(@arr)))
			{
				PHP.Core.IPhpEnumerable/*!*/ entries;
				if ((entries = @arr as PHP.Core.IPhpEnumerable) == null)
				{
					PhpException.InvalidForeachArgument();
				}
				else
				{
					System.Collections.IDictionaryEnumerator entryEnumerator = entries.GetForeachEnumerator(true, false, (PHP.Core.Reflection.DTypeDesc)TypeDesc);
					while (entryEnumerator.MoveNext())
					{
						@v = entryEnumerator.Value;
						@k = entryEnumerator.Key;
						// Level 0 (HOME) gets no indent. Any other level gets (DIR_LEVEL-1)*4
						// copies of "&nbsp;" and then a fixed entity. For example, level 1 gives
						// no spaces before the entity, and level 3 gives 8.
						if (!PhpComparer.CompareEq(Operators.GetItemExact(@v, @"DIR_LEVEL", Operators.GetItemKinds.Get, 207281056), 0))
						{
							@levelTab = Operators.Concat(PHP.Library.PhpStrings.Repeat("&nbsp;", PHP.Core.Convert.ObjectToInteger(Operators.Multiply(Operators.Subtract(Operators.GetItemExact(@v, @"DIR_LEVEL", Operators.GetItemKinds.Get, 207281056), 1), 4))), @"&#9500;");
						}
						else
						{
							@levelTab = @"";
						}
						// The CSS class carries the level, so an entry at level 2 with key "1_2"
						// opens as <option class="opt_2" value="1_2".
						@newOption = Operators.Concat(@"<option class=""opt_", Operators.GetItemExact(@v, @"DIR_LEVEL", Operators.GetItemKinds.Get, 207281056), "\" value=\"", @k, "\"");
						@str = Operators.Append(@str, @newOption);
						// Loose comparison between the selected value and the array key. The
						// default false matches none of the non-empty string keys that getDirTree
						// produces.
						if (PhpComparer.CompareEq(@selected, @k))
						{
							@addSel = @" selected";
							@str = Operators.Append(@str, @addSel);
						}
						@newOption = Operators.Concat(">", @levelTab, " ", Operators.GetItemExact(@v, @"DIR_NAME", Operators.GetItemKinds.Get, 962332309), "</option>");
						@str = Operators.Append(@str, @newOption);
					}
				}
			}
			return @str;
		}  
		//
		// Constructors
		//

		static AjaxZoomPlugin()
		{
			// Built once per type and shared by all instances. The constructors and the foreach
			// enumerators above use it.
			TypeDesc = PHP.Core.Reflection.PhpTypeDesc.Create(typeof(AjaxZoomPlugin).TypeHandle);
		}

		/// <summary>
		/// Has no body, yet every constructor calls it.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static void __InitializeStaticFields(ScriptContext/*!*/ context)
		{
		}

		/// <summary>
		/// Sets the instance typeDesc only when the object is exactly this class. It then fills all
		/// settings fields before the static-field step.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public AjaxZoomPlugin(ScriptContext/*!*/ context, bool newInstance) 
			: 
			base(context, newInstance)
		{
			if (GetType() == typeof(AjaxZoomPlugin))
				typeDesc = TypeDesc;
			InitializeSettings(context);
			__InitializeStaticFields(context);
		}

		/// <summary>
		/// Used for PHP object creation: it runs full field setup through the other constructor and
		/// only then calls the __construct stub with the context's stack.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public AjaxZoomPlugin(ScriptContext/*!*/ context, PHP.Core.Reflection.DTypeDesc caller) 
			: 
			this(context, true)
		{
			__construct(this, context.Stack);
		}

		/// <summary>
		/// Deserialization path: it runs only the static-field step with the current context and
		/// does not call InitializeSettings.
		/// </summary>
		protected AjaxZoomPlugin(SerializationInfo/*!*/ info, StreamingContext context) 
			: 
			base(info, context)
		{
			__InitializeStaticFields(ScriptContext.CurrentContext);
		}

		/// <summary>
		/// Each setting is wrapped in a PhpSmartReference, so a field can be shared by reference
		/// from PHP code. Fields built with no value start empty.
		/// </summary>
		private void InitializeSettings(ScriptContext/*!*/ context)
		{
			this.@DataReference = new PhpSmartReference();
			this.@ConfigOption01 = new PhpSmartReference();
			this.@ConfigOption02 = new PhpSmartReference();
			this.@ConfigOption03 = new PhpSmartReference();
			this.@defaultTileSize = new PhpSmartReference(256);
			this.@timeDecimals = new PhpSmartReference(2);
			// Holds the string "E_ERROR", not the value of the PHP constant of that name.
			this.@errorReportingLevel = new PhpSmartReference("E_ERROR");
			this.@ConfigOption06 = new PhpSmartReference();
			this.@ConfigOption07 = new PhpSmartReference();
			this.@ConfigOption08 = new PhpSmartReference((object)"Evaluation:EVALUATION_LICENSE_KEY_PLACEHOLDER");
			this.@ConfigOption09 = new PhpSmartReference((object)"Developer:DEVELOPER_LICENSE_KEY_PLACEHOLDER");
			this.@ConfigOption10 = new PhpSmartReference((object)"Basic:BASIC_LICENSE_KEY_PLACEHOLDER");
			this.@ConfigOption11 = new PhpSmartReference((object)"Standard:STANDARD_LICENSE_KEY_PLACEHOLDER");
			this.@ConfigOption12 = new PhpSmartReference((object)"Business:BUSINESS_LICENSE_KEY_PLACEHOLDER");
			this.@ConfigOption13 = new PhpSmartReference((object)"Corporate:CORPORATE_LICENSE_KEY_PLACEHOLDER");
			this.@ConfigOption14 = new PhpSmartReference((object)"Enterprise:ENTERPRISE_LICENSE_KEY_PLACEHOLDER");
			this.@ConfigOption15 = new PhpSmartReference((object)"Unlimited:UNLIMITED_LICENSE_KEY_PLACEHOLDER");
			this.@ConfigOption16 = new PhpSmartReference((object)"Simple:UNLIMITED_LICENSE_KEY_PLACEHOLDER");
			// Extension lists are kept in two groups: jpg/jpeg/jpe, and gif/png/psd.
			this.@gdImageTypes = new PhpSmartReference((PhpArray) (new PhpArray(3, 0)
			{
				@"jpg",
				@"jpeg",
				@"jpe"
			}
			));
			this.@alphaImageTypes = new PhpSmartReference((PhpArray) (new PhpArray(3, 0)
			{
				@"gif",
				@"png",
				@"psd"
			}
			));
			// Four named subfolder layout choices.
			this.@subfolderStructures = new PhpSmartReference((PhpArray) (new PhpArray(4, 0)
			{
				@"md5",
				@"char",
				@"md5_2",
				@"char_2"
			}
			));
			this.@invalidSourceNameMessage = new PhpSmartReference("Source filename contains invalid characters: ");
			this.@invalidSourceTypeMessage = new PhpSmartReference("Source filename is not valid file type: ");
			this.@missingSourceMessage = new PhpSmartReference("Source filename does not exist: ");
			this.@uploadingMessage = new PhpSmartReference("Source folder contains a file named uploading.txt;ifyou are done with uploading the images please remove this file.");
			this.@unreadableSourceMessage = new PhpSmartReference("Source filename is not readable by PHP. Please change chmod: ");
			this.@notWritableMessage = new PhpSmartReference("is not writeable by PHP. Please change chmod.");
			this.@convertPathMissingMessage = new PhpSmartReference("ImageMagick convert server path is not defined.");
			this.@invalidPathMessage = new PhpSmartReference("Image path contains invalid characters: ");
			this.@missingPathMessage = new PhpSmartReference("Image path does not exist: ");
			this.@unreadableSizeMessage = new PhpSmartReference("Can not read size of the image: ");
			this.@gdUnsupportedMessage = new PhpSmartReference(" is not supported by GDlib. Use ImageMagick instead.");
			this.@dialogNoteMessage = new PhpSmartReference("Note: please refer to instruction on how to switch off this dialog. (All popups can be disabled by setting disableAllMsg option to true in zoomConfig.inc.php)");
			this.@dialogOnceMessage = new PhpSmartReference("This dialog appears only once and after");
			this.@ConfigOption33 = new PhpSmartReference(new PhpArray(0, 0));
			// Six lowercase names, in order from "simple" to "unlimited".
			this.@ConfigOption34 = new PhpSmartReference((object)(new PhpArray(6, 0)
			{
				(object)@"simple",
				(object)@"evaluation",
				(object)@"developer",
				(object)@"corporate",
				(object)@"enterprise",
				(object)@"unlimited"
			}
			));
			// Version details are kept as an array with "number" and "date" keys, wrapped like the
			// other settings.
			var versionInfo = new PhpArray(0, 2);
			versionInfo.SetArrayItemExact("number", @"5.3.11", 1619055980);
			versionInfo.SetArrayItemExact("date", @"2019-03-01", 1272578818);
			this.@version = new PhpSmartReference(versionInfo);
		}
	}
}
