/*
 * Reads and builds entries of a per-file cache kept in the object's axZmH field, a nested array
 * indexed by file path, then key, then sub-key. The lookup walks that nesting one level at a time
 * and checks that each entry is set and is an array before going deeper. It returns false as soon
 * as any check fails. The entry builder reads a file's size and modification time and wraps them
 * under a key the caller gives. The static stubs take arguments off a PhpStack, drop the frame and
 * pass the arguments to the matching instance methods.
 */
namespace a.@class.b
{
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	
	using PHP.Core;
	using PHP.Core.Reflection;
	using PHP.Library;
	
	#pragma warning disable 109
	
	public sealed partial class AjaxZoomPlugin : PhpObject
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public object getArrayKeyValueJsonFileData(ScriptContext/*!*/ context, object filePath, object key, object subKey)
		{
			// The copies give the arguments by-value semantics, so changing them here cannot reach
			// the caller's values.
			filePath = PhpVariable.Copy(filePath, CopyReason.PassedByCopy);
			key = PhpVariable.Copy(key, CopyReason.PassedByCopy);
			subKey = PhpVariable.Copy(subKey, CopyReason.PassedByCopy);

			object data;

			bool hasFile;
			// These checks short-circuit. A falsy key or path, a null field or a non-array field
			// sets every later flag to false without indexing anything.
			if (Convert.ObjectToBoolean(key) && Convert.ObjectToBoolean(filePath)
				&& CallSiteCache.gn.Target(CallSiteCache.gn, Operators.GetObjectFieldDirect(this, DataReference, "axZmH", TypeDesc, true)) != null
				&& PhpVariables.IsArray(CallSiteCache.go.Target(CallSiteCache.go, Operators.GetObjectFieldDirect(this, DataReference, "axZmH", TypeDesc, false))))
			{
				data = Operators.GetObjectFieldDirect(this, DataReference, "axZmH", TypeDesc, true);
				// Each level is tested with an isset lookup before it is read, and the field is
				// read again at every step.
				hasFile = Operators.GetItem(CallSiteCache.gp.Target(CallSiteCache.gp, data), filePath, Operators.GetItemKinds.Isset) != null;
			}
			else
			{
				hasFile = false;
			}

			bool fileIsArray;
			if (hasFile)
			{
				data = Operators.GetObjectFieldDirect(this, DataReference, "axZmH", TypeDesc, false);
				fileIsArray = PhpVariables.IsArray(Operators.GetItem(CallSiteCache.gq.Target(CallSiteCache.gq, data), filePath, Operators.GetItemKinds.Get));
			}
			else
			{
				fileIsArray = false;
			}

			bool hasKey;
			if (fileIsArray)
			{
				data = Operators.GetObjectFieldDirect(this, DataReference, "axZmH", TypeDesc, true);
				hasKey = Operators.GetItem(Operators.GetItem(CallSiteCache.gr.Target(CallSiteCache.gr, data), filePath, Operators.GetItemKinds.QuietGet), key, Operators.GetItemKinds.Isset) != null;
			}
			else
			{
				hasKey = false;
			}

			bool keyIsArray;
			if (hasKey)
			{
				data = Operators.GetObjectFieldDirect(this, DataReference, "axZmH", TypeDesc, false);
				keyIsArray = PhpVariables.IsArray(Operators.GetItem(Operators.GetItem(CallSiteCache.gs.Target(CallSiteCache.gs, data), filePath, Operators.GetItemKinds.Get), key, Operators.GetItemKinds.Get));
			}
			else
			{
				keyIsArray = false;
			}

			bool hasSubKey;
			if (keyIsArray)
			{
				data = Operators.GetObjectFieldDirect(this, DataReference, "axZmH", TypeDesc, true);
				// Example: with axZmH = ["f.jpg" => ["a" => ["b" => 5]]], a path of "f.jpg", a key
				// of "a" and a sub-key of "b" return 5. A sub-key of "c" fails here and returns
				// false.
				hasSubKey = Operators.GetItem(Operators.GetItem(Operators.GetItem(CallSiteCache.gt.Target(CallSiteCache.gt, data), filePath, Operators.GetItemKinds.QuietGet), key, Operators.GetItemKinds.QuietGet), subKey, Operators.GetItemKinds.Isset) != null;
			}
			else
			{
				hasSubKey = false;
			}

			object result;
			if (hasSubKey)
			{
				data = Operators.GetObjectFieldDirect(this, DataReference, "axZmH", TypeDesc, false);
				result = Operators.GetItem(Operators.GetItem(Operators.GetItem(CallSiteCache.gu.Target(CallSiteCache.gu, data), filePath, Operators.GetItemKinds.Get), key, Operators.GetItemKinds.Get), subKey, Operators.GetItemKinds.Get);
			}
			else
			{
				// The not-found value is false, not null.
				result = false;
			}
			return result;
		}

		[SpecialName]
		public static object cacheFileJsonFileData(object instance, PhpStack/*!*/ stack)
		{
			stack.CalleeName = "cacheFileJsonFileData";
			AjaxZoomPlugin plugin = (AjaxZoomPlugin)instance;

			ScriptContext context = stack.Context;
			// Argument 1 is the key and argument 2 is the path. Both are read before RemoveFrame
			// discards the frame.
			object key = stack.PeekValue(1);
			object path = stack.PeekValue(2);
			stack.RemoveFrame();
			return plugin.cacheFileJsonFileData(context, key, path);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public object cacheFileJsonFileData(ScriptContext/*!*/ context, object key, object path)
		{
			key = PhpVariable.Copy(key, CopyReason.PassedByCopy);
			path = PhpVariable.Copy(path, CopyReason.PassedByCopy);

			// The outer array receives exactly one entry, keyed by the caller's key.
			object fileDatum = new PhpArray(0, 0);
			PhpArray fileInfo = new PhpArray(0, 2);
			int fileSize = PhpFile.GetSize(Convert.ObjectToString(path));
			// GetSize returns -1 on failure, and that case is stored as false instead of a number.
			fileInfo.SetArrayItemExact("filesize", ((fileSize == -1) ? ((object)(false)) : ((object)(fileSize))), -308099701);
			int modificationTime = PhpFile.GetModificationTime(Convert.ObjectToString(path));
			fileInfo.SetArrayItemExact("date", ((modificationTime == -1) ? ((object)(false)) : ((object)(modificationTime))), 1272578818);
			// This puts fileInfo under key. For example, a key of "a" and a 1024-byte file give
			// ["a" => ["filesize" => 1024, "date" => modification time]].
			Operators.SetItem(fileInfo, key, ref fileDatum);
			
			return fileDatum;
		}

		[SpecialName]
		public static object updateJsonFileData(object instance, PhpStack/*!*/ stack)
		{
			stack.CalleeName = "updateJsonFileData";
			AjaxZoomPlugin plugin = (AjaxZoomPlugin)instance;

			ScriptContext context = stack.Context;
			object path = stack.PeekValue(1);
			// The second argument is optional, so it is read with PeekValueOptional.
			object fileDatum = stack.PeekValueOptional(2);
			stack.RemoveFrame();
			return plugin.updateJsonFileData(context, path, fileDatum);
		}
	}
}
