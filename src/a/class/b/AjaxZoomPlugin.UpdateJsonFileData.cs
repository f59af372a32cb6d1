/*
 * Implements updateJsonFileData, which lays an options array over seven defaults, then reads,
 * changes or removes one key of the entry kept under fileName in an instance field, and returns
 * that entry. getJsonFileData runs first, and the fileName entry is read both before and after any
 * change. The value's type and the type of the stored item decide between removal (unset or
 * keyUnset), appending to a list, adding one key/value pair, and plain assignment. When save and
 * inputData's config.jsonInfo are both truthy and the entry's JSON text has changed,
 * writeJsonFileData is called. A static argument-stack wrapper for writeJsonFileData follows the
 * method.
 */
#pragma warning disable 1591, 0126, 0162

namespace a.@class.b {

public sealed partial class AjaxZoomPlugin : PHP.Core.PhpObject {
	#region Methods

	/// <summary>
	/// Returns false when inputData or the resolved fileName is falsy; otherwise returns the
	/// fileName entry after any change. A falsy key, or a null value outside the removal modes,
	/// returns the entry unchanged and skips the save step.
	/// </summary>
	[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
	public object @updateJsonFileData (PHP.Core.ScriptContext/*!*/ context, object inputData, [System.Runtime.InteropServices.Optional]object helper)
	{
		inputData = PHP.Core.PhpVariable.Copy(inputData, PHP.Core.CopyReason.Assigned);
		// An omitted helper becomes an empty array, so every setting below takes its default.
		if (helper != PHP.Core.Arg.Default)
		{
			helper = PHP.Core.PhpVariable.Copy(helper, PHP.Core.CopyReason.Assigned);
		}
		else
		{
			helper = new PHP.Core.PhpArray(0, 0);
		}
		// The seven recognised settings. Keep each key paired with the number written beside it,
		// as repeated in the matching GetItemExact read below.
		PHP.Core.PhpArray defaults = new PHP.Core.PhpArray(0, 7);
		defaults.SetArrayItemExact("fileName", "", 1969920661);
		defaults.SetArrayItemExact("key", "", -1694695326);
		defaults.SetArrayItemExact("value", "", -801349223);
		defaults.SetArrayItemExact("isArr", false, 1284511156);
		defaults.SetArrayItemExact("unset", false, 1651263776);
		defaults.SetArrayItemExact("keyUnset", false, 1600011841);
		defaults.SetArrayItemExact("save", false, -1859589047);
		object settings = new PHP.Core.PhpArray(0, 0);
		object optionKey, defaultValue, fileName, key, value, isArr, unset, keyUnset, save, valueIsArray, previousData, valueKey;
		// PHP truthiness applies: null, false, "", "0", 0 and an empty array all return false
		// here, before any lookup.
		if (!(PHP.Core.Convert.ObjectToBoolean(inputData)))
		{
			return false;
		}
		PHP.Core.IPhpEnumerable enumerable = defaults as PHP.Core.IPhpEnumerable;
		if (enumerable == null)
		{
			PHP.Core.PhpException.InvalidForeachArgument();
		}
		else
		{
			System.Collections.IDictionaryEnumerator enumerator = enumerable.GetForeachEnumerator(true, false, TypeDesc);
			// Each default is replaced by the helper's value when that value is set. isset treats
			// a null entry as not set, so an explicit null also falls back to the default. Helper
			// keys outside the seven are ignored. Example: helper [fileName => "a.json", save =>
			// true] yields key "", value "", and false for isArr, unset and keyUnset.
			while (enumerator.MoveNext())
			{
				defaultValue = enumerator.Value;
				optionKey = enumerator.Key;
				if (PHP.Core.Operators.GetItem(helper, optionKey, PHP.Core.Operators.GetItemKinds.Isset) != null)
				{
					PHP.Core.Operators.SetItem(PHP.Core.PhpVariable.Copy(PHP.Core.Operators.GetItem(helper, optionKey, PHP.Core.Operators.GetItemKinds.Get), PHP.Core.CopyReason.Unknown), optionKey, ref settings);
				}
				else
				{
					PHP.Core.Operators.SetItem(PHP.Core.PhpVariable.Copy(defaultValue, PHP.Core.CopyReason.Unknown), optionKey, ref settings);
				}
			}
		}
		// The settings are unpacked into locals; every later step reads these, not settings.
		fileName = PHP.Core.PhpVariable.Copy(PHP.Core.Operators.GetItemExact(settings, "fileName", PHP.Core.Operators.GetItemKinds.Get, 1969920661), PHP.Core.CopyReason.Unknown);
		key = PHP.Core.PhpVariable.Copy(PHP.Core.Operators.GetItemExact(settings, "key", PHP.Core.Operators.GetItemKinds.Get, -1694695326), PHP.Core.CopyReason.Unknown);
		value = PHP.Core.PhpVariable.Copy(PHP.Core.Operators.GetItemExact(settings, "value", PHP.Core.Operators.GetItemKinds.Get, -801349223), PHP.Core.CopyReason.Unknown);
		isArr = PHP.Core.PhpVariable.Copy(PHP.Core.Operators.GetItemExact(settings, "isArr", PHP.Core.Operators.GetItemKinds.Get, 1284511156), PHP.Core.CopyReason.Unknown);
		unset = PHP.Core.PhpVariable.Copy(PHP.Core.Operators.GetItemExact(settings, "unset", PHP.Core.Operators.GetItemKinds.Get, 1651263776), PHP.Core.CopyReason.Unknown);
		keyUnset = PHP.Core.PhpVariable.Copy(PHP.Core.Operators.GetItemExact(settings, "keyUnset", PHP.Core.Operators.GetItemKinds.Get, 1600011841), PHP.Core.CopyReason.Unknown);
		save = PHP.Core.PhpVariable.Copy(PHP.Core.Operators.GetItemExact(settings, "save", PHP.Core.Operators.GetItemKinds.Get, -1859589047), PHP.Core.CopyReason.Unknown);
		valueIsArray = false;
		// The same truthiness test applies: a fileName of "" or "0" ends the call with false.
		if (!(PHP.Core.Convert.ObjectToBoolean(fileName)))
		{
			return false;
		}
		// Runs before the field is read; its return value is discarded.
		this.@getJsonFileData(context, inputData, fileName, PHP.Core.Arg.Default);
		object field = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "sydaNiaH", TypeDesc, false);
		// The fileName entry as it stands before any change. The save step compares its JSON with
		// the final entry to decide whether to write.
		previousData = PHP.Core.PhpVariable.Copy(PHP.Core.Operators.GetItem(CallSiteCache.gv.Target.Invoke(CallSiteCache.gv, field), fileName, PHP.Core.Operators.GetItemKinds.Get), PHP.Core.CopyReason.Unknown);
		// A falsy key (the default "", or "0") makes the call read-only: the current entry is
		// returned and save is never considered.
		if (!(PHP.Core.Convert.ObjectToBoolean(key)))
		{
			field = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "sydaNiaH", TypeDesc, false);
			return PHP.Core.Operators.GetItem(CallSiteCache.gw.Target.Invoke(CallSiteCache.gw, field), fileName, PHP.Core.Operators.GetItemKinds.Get);
		}
		valueIsArray = PHP.Library.PhpVariables.IsArray(value);
		// Removal mode. When both flags are truthy, keyUnset wins and the plain unset path is
		// skipped.
		if (PHP.Core.Convert.ObjectToBoolean(unset) || PHP.Core.Convert.ObjectToBoolean(keyUnset))
		{
			if (PHP.Core.Convert.ObjectToBoolean(keyUnset))
			{
				bool hasFile;
				// Each guard below is evaluated only if the previous one held: the value read from
				// the field is set and is an array, fileName is set in it, that entry is an array,
				// key is set there, and that item is an array. A missing level leaves the flags
				// false and nothing is removed.
				if (CallSiteCache.gx.Target.Invoke(CallSiteCache.gx, PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "sydaNiaH", TypeDesc, true)) != null
					&& PHP.Library.PhpVariables.IsArray(CallSiteCache.gy.Target.Invoke(CallSiteCache.gy, PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "sydaNiaH", TypeDesc, false))))
				{
					field = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "sydaNiaH", TypeDesc, true);
					hasFile = PHP.Core.Operators.GetItem(CallSiteCache.gz.Target.Invoke(CallSiteCache.gz, field), fileName, PHP.Core.Operators.GetItemKinds.Isset) != null;
				}
				else
				{
					hasFile = false;
				}
				bool fileIsArray;
				if (hasFile)
				{
					field = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "sydaNiaH", TypeDesc, false);
					fileIsArray = PHP.Library.PhpVariables.IsArray(PHP.Core.Operators.GetItem(CallSiteCache.ha.Target.Invoke(CallSiteCache.ha, field), fileName, PHP.Core.Operators.GetItemKinds.Get));
				}
				else
				{
					fileIsArray = false;
				}
				bool hasKey;
				if (fileIsArray)
				{
					field = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "sydaNiaH", TypeDesc, true);
					hasKey = PHP.Core.Operators.GetItem(PHP.Core.Operators.GetItem(CallSiteCache.hb.Target.Invoke(CallSiteCache.hb, field), fileName, PHP.Core.Operators.GetItemKinds.QuietGet), key, PHP.Core.Operators.GetItemKinds.Isset) != null;
				}
				else
				{
					hasKey = false;
				}
				bool keyIsArray;
				if (hasKey)
				{
					field = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "sydaNiaH", TypeDesc, false);
					keyIsArray = PHP.Library.PhpVariables.IsArray(PHP.Core.Operators.GetItem(PHP.Core.Operators.GetItem(CallSiteCache.hc.Target.Invoke(CallSiteCache.hc, field), fileName, PHP.Core.Operators.GetItemKinds.Get), key, PHP.Core.Operators.GetItemKinds.Get));
				}
				else
				{
					keyIsArray = false;
				}
				if (keyIsArray)
				{
					field = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "sydaNiaH", TypeDesc, true);
					// The keyUnset value itself is the sub-key removed. With key "images" and
					// keyUnset "3", the item at [fileName]["images"]["3"] is unset if present, and
					// the other sub-keys stay.
					if (PHP.Core.Operators.GetItem(PHP.Core.Operators.GetItem(PHP.Core.Operators.GetItem(CallSiteCache.hd.Target.Invoke(CallSiteCache.hd, field), fileName, PHP.Core.Operators.GetItemKinds.QuietGet), key, PHP.Core.Operators.GetItemKinds.QuietGet), keyUnset, PHP.Core.Operators.GetItemKinds.Isset) != null)
					{
						field = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "sydaNiaH", TypeDesc, false);
						PHP.Core.Operators.UnsetItem(PHP.Core.Operators.GetItem(PHP.Core.Operators.GetItem(CallSiteCache.he.Target.Invoke(CallSiteCache.he, field), fileName, PHP.Core.Operators.GetItemKinds.Get), key, PHP.Core.Operators.GetItemKinds.Get), keyUnset);
					}
				}
			}
			else
			{
				// Plain unset first runs the same chain of guards as the keyUnset path, then
				// chooses between removing one element and removing the whole key.
				bool hasFile;
				if (CallSiteCache.hf.Target.Invoke(CallSiteCache.hf, PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "sydaNiaH", TypeDesc, true)) != null
					&& PHP.Library.PhpVariables.IsArray(CallSiteCache.hg.Target.Invoke(CallSiteCache.hg, PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "sydaNiaH", TypeDesc, false))))
				{
					field = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "sydaNiaH", TypeDesc, true);
					hasFile = PHP.Core.Operators.GetItem(CallSiteCache.hh.Target.Invoke(CallSiteCache.hh, field), fileName, PHP.Core.Operators.GetItemKinds.Isset) != null;
				}
				else
				{
					hasFile = false;
				}
				bool fileIsArray;
				if (hasFile)
				{
					field = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "sydaNiaH", TypeDesc, false);
					fileIsArray = PHP.Library.PhpVariables.IsArray(PHP.Core.Operators.GetItem(CallSiteCache.hi.Target.Invoke(CallSiteCache.hi, field), fileName, PHP.Core.Operators.GetItemKinds.Get));
				}
				else
				{
					fileIsArray = false;
				}
				bool hasKey;
				if (fileIsArray)
				{
					field = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "sydaNiaH", TypeDesc, true);
					hasKey = PHP.Core.Operators.GetItem(PHP.Core.Operators.GetItem(CallSiteCache.hj.Target.Invoke(CallSiteCache.hj, field), fileName, PHP.Core.Operators.GetItemKinds.QuietGet), key, PHP.Core.Operators.GetItemKinds.Isset) != null;
				}
				else
				{
					hasKey = false;
				}
				bool keyIsArray;
				if (hasKey)
				{
					field = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "sydaNiaH", TypeDesc, false);
					keyIsArray = PHP.Library.PhpVariables.IsArray(PHP.Core.Operators.GetItem(PHP.Core.Operators.GetItem(CallSiteCache.hk.Target.Invoke(CallSiteCache.hk, field), fileName, PHP.Core.Operators.GetItemKinds.Get), key, PHP.Core.Operators.GetItemKinds.Get));
				}
				else
				{
					keyIsArray = false;
				}
				// The in_array check tests whether value occurs among the elements; the removal
				// then drops the first element equal to value, found by array_search.
				if (keyIsArray)
				{
					// Matching is PHP's loose comparison, so value "1" matches an element 1. One
					// call removes only one match, and indexes are not renumbered. Example:
					// ["a","b","a"] with value "a" becomes [1 => "b", 2 => "a"].
					object searchedValue = value;
					field = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "sydaNiaH", TypeDesc, false);
					object keyItems = PHP.Core.Operators.GetItem(PHP.Core.Operators.GetItem(CallSiteCache.hl.Target.Invoke(CallSiteCache.hl, field), fileName, PHP.Core.Operators.GetItemKinds.Get), key, PHP.Core.Operators.GetItemKinds.Get);
					PHP.Core.PhpArray keyArray = keyItems as PHP.Core.PhpArray;
					bool found;
					if (keyItems != null && keyArray == null)
					{
						PHP.Core.PhpException.InvalidImplicitCast(keyItems, "array", "in_array");
						found = false;
					}
					else
					{
						found = PHP.Library.PhpArrays.InArray(searchedValue, keyArray);
					}
					if (found)
					{
						field = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "sydaNiaH", TypeDesc, false);
						PHP.Core.Operators.UnsetItem(PHP.Core.Operators.GetItem(PHP.Core.Operators.GetItem(CallSiteCache.hm.Target.Invoke(CallSiteCache.hm, field), fileName, PHP.Core.Operators.GetItemKinds.Get), key, PHP.Core.Operators.GetItemKinds.Get), PHP.Library.PhpArrays.Search(searchedValue, keyArray));
					}
				}
				else
				{
					// When key does not hold an array, the whole key is removed from the fileName
					// entry if it is set, whatever value is. Example: key "title" drops
					// [fileName]["title"] outright.
					bool fileSet;
					if (CallSiteCache.hn.Target.Invoke(CallSiteCache.hn, PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "sydaNiaH", TypeDesc, true)) != null
						&& PHP.Library.PhpVariables.IsArray(CallSiteCache.ho.Target.Invoke(CallSiteCache.ho, PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "sydaNiaH", TypeDesc, false))))
					{
						field = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "sydaNiaH", TypeDesc, true);
						fileSet = PHP.Core.Operators.GetItem(CallSiteCache.hp.Target.Invoke(CallSiteCache.hp, field), fileName, PHP.Core.Operators.GetItemKinds.Isset) != null;
					}
					else
					{
						fileSet = false;
					}
					bool fileArray;
					if (fileSet)
					{
						field = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "sydaNiaH", TypeDesc, false);
						fileArray = PHP.Library.PhpVariables.IsArray(PHP.Core.Operators.GetItem(CallSiteCache.hq.Target.Invoke(CallSiteCache.hq, field), fileName, PHP.Core.Operators.GetItemKinds.Get));
					}
					else
					{
						fileArray = false;
					}
					bool keySet;
					if (fileArray)
					{
						field = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "sydaNiaH", TypeDesc, true);
						keySet = PHP.Core.Operators.GetItem(PHP.Core.Operators.GetItem(CallSiteCache.hr.Target.Invoke(CallSiteCache.hr, field), fileName, PHP.Core.Operators.GetItemKinds.QuietGet), key, PHP.Core.Operators.GetItemKinds.Isset) != null;
					}
					else
					{
						keySet = false;
					}
					if (keySet)
					{
						field = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "sydaNiaH", TypeDesc, false);
						PHP.Core.Operators.UnsetItem(PHP.Core.Operators.GetItem(CallSiteCache.hs.Target.Invoke(CallSiteCache.hs, field), fileName, PHP.Core.Operators.GetItemKinds.Get), key);
					}
				}
			}
		}
		else
		{
			// Assignment mode. A null value returns the entry untouched and skips save.
			if (value == null)
			{
				field = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "sydaNiaH", TypeDesc, false);
				return PHP.Core.Operators.GetItem(CallSiteCache.ht.Target.Invoke(CallSiteCache.ht, field), fileName, PHP.Core.Operators.GetItemKinds.Get);
			}
			bool missingKey;
			// With isArr truthy and key absent under fileName, an empty array is placed there
			// first, so the list-append branch below then handles a scalar value.
			if (PHP.Core.Convert.ObjectToBoolean(isArr))
			{
				field = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "sydaNiaH", TypeDesc, true);
				missingKey = PHP.Core.Operators.GetItem(PHP.Core.Operators.GetItem(CallSiteCache.hu.Target.Invoke(CallSiteCache.hu, field), fileName, PHP.Core.Operators.GetItemKinds.QuietGet), key, PHP.Core.Operators.GetItemKinds.Isset) == null;
			}
			else
			{
				missingKey = false;
			}
			PHP.Core.Reflection.DObject dataObject;
			PHP.Core.PhpArray dataArray;
			if (missingKey)
			{
				// This write path is shared by every assignment. The object behind the field or
				// DataReference, then its property array, then the fileName level are each created
				// when missing. A null at any level skips the write without a notice.
				dataObject = DataReference.IsSet ? PHP.Core.Operators.EnsureVariableIsObject(ref DataReference.value, context) : PHP.Core.Operators.EnsurePropertyIsObject(this, "sydaNiaH", TypeDesc, context);
				if (dataObject != null)
				{
					dataArray = PHP.Core.Operators.EnsurePropertyIsArray(dataObject, "defbf2a3955e499ab8a6907133039a098c1", TypeDesc);
					if (dataArray != null)
					{
						dataArray = dataArray.EnsureItemIsArray(fileName);
						if (dataArray != null)
						{
							dataArray.SetArrayItem(key, new PHP.Core.PhpArray(0, 0));
						}
					}
				}
			}
			field = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "sydaNiaH", TypeDesc, true);
			bool keyHoldsArray;
			// Chooses the strategy: an existing array at [fileName][key] is added to or replaced;
			// anything else is overwritten.
			if (PHP.Core.Operators.GetItem(PHP.Core.Operators.GetItem(CallSiteCache.hv.Target.Invoke(CallSiteCache.hv, field), fileName, PHP.Core.Operators.GetItemKinds.QuietGet), key, PHP.Core.Operators.GetItemKinds.Isset) != null)
			{
				field = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "sydaNiaH", TypeDesc, false);
				keyHoldsArray = PHP.Library.PhpVariables.IsArray(PHP.Core.Operators.GetItem(PHP.Core.Operators.GetItem(CallSiteCache.hw.Target.Invoke(CallSiteCache.hw, field), fileName, PHP.Core.Operators.GetItemKinds.Get), key, PHP.Core.Operators.GetItemKinds.Get));
			}
			else
			{
				keyHoldsArray = false;
			}
			if (keyHoldsArray)
			{
				bool hasValueKey;
				// Only the key at value's internal pointer is examined, and it must be truthy. A
				// current key of 0 or "" sends the value to the replace branch instead.
				if (PHP.Core.Convert.ObjectToBoolean(valueIsArray))
				{
					PHP.Core.IPhpEnumerable valueEnumerable = value as PHP.Core.IPhpEnumerable;
					object firstKey;
					if (value != null && valueEnumerable == null)
					{
						PHP.Core.PhpException.InvalidImplicitCast(value, "array", "key");
						firstKey = null;
					}
					else
					{
						firstKey = PHP.Library.PhpArrays.Key(valueEnumerable);
					}
					hasValueKey = PHP.Core.Convert.ObjectToBoolean(firstKey);
				}
				else
				{
					hasValueKey = false;
				}
				// Adds one pair, and only if its key is new. Example: stored [pan => 1] and value
				// [zoom => 5, x => 2] give [pan => 1, zoom => 5]; x is ignored, and an existing
				// zoom is left as it is.
				if (hasValueKey)
				{
					PHP.Core.IPhpEnumerable currentValueEnumerable = value as PHP.Core.IPhpEnumerable;
					object currentKey;
					if (value != null && currentValueEnumerable == null)
					{
						PHP.Core.PhpException.InvalidImplicitCast(value, "array", "key");
						currentKey = null;
					}
					else
					{
						currentKey = PHP.Library.PhpArrays.Key(currentValueEnumerable);
					}
					valueKey = currentKey;
					object lookupKey = valueKey;
					field = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "sydaNiaH", TypeDesc, false);
					object existingItems = PHP.Core.Operators.GetItem(PHP.Core.Operators.GetItem(CallSiteCache.hx.Target.Invoke(CallSiteCache.hx, field), fileName, PHP.Core.Operators.GetItemKinds.Get), key, PHP.Core.Operators.GetItemKinds.Get);
					PHP.Core.PhpArray existingArray = existingItems as PHP.Core.PhpArray;
					bool keyExists;
					if (existingItems != null && existingArray == null)
					{
						PHP.Core.PhpException.InvalidImplicitCast(existingItems, "array", "key_exists");
						keyExists = false;
					}
					else
					{
						keyExists = PHP.Library.PhpArrays.KeyExistsObsolete(lookupKey, existingArray);
					}
					if (!keyExists)
					{
						dataObject = DataReference.IsSet ? PHP.Core.Operators.EnsureVariableIsObject(ref DataReference.value, context) : PHP.Core.Operators.EnsurePropertyIsObject(this, "sydaNiaH", TypeDesc, context);
						if (dataObject != null)
						{
							dataArray = PHP.Core.Operators.EnsurePropertyIsArray(dataObject, "defbf2a3955e499ab8a6907133039a098c1", TypeDesc);
							if (dataArray != null)
							{
								dataArray = dataArray.EnsureItemIsArray(fileName);
								if (dataArray != null)
								{
									dataArray = dataArray.EnsureItemIsArray(key);
									if (dataArray != null)
									{
										dataArray.SetArrayItem(valueKey, PHP.Core.PhpVariable.Copy(PHP.Core.Operators.GetItem(value, valueKey, PHP.Core.Operators.GetItemKinds.Get), PHP.Core.CopyReason.Unknown));
									}
								}
							}
						}
					}
				}
				else if (PHP.Core.Convert.ObjectToBoolean(valueIsArray))
				{
					// value is an array whose current key is falsy, such as [0 => "a"]: the stored
					// array is replaced wholesale by value.
					dataObject = DataReference.IsSet ? PHP.Core.Operators.EnsureVariableIsObject(ref DataReference.value, context) : PHP.Core.Operators.EnsurePropertyIsObject(this, "sydaNiaH", TypeDesc, context);
					if (dataObject != null)
					{
						dataArray = PHP.Core.Operators.EnsurePropertyIsArray(dataObject, "defbf2a3955e499ab8a6907133039a098c1", TypeDesc);
						if (dataArray != null)
						{
							dataArray = dataArray.EnsureItemIsArray(fileName);
							if (dataArray != null)
							{
								dataArray.SetArrayItem(key, PHP.Core.PhpVariable.Copy(value, PHP.Core.CopyReason.Unknown));
							}
						}
					}
				}
				else
				{
					// A scalar value is appended as a new list element unless a loosely equal
					// element is already there. Example: ["a","b"] with "c" becomes ["a","b","c"];
					// with "a" it stays unchanged, so the save step finds no change.
					object searchedValue = value;
					field = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "sydaNiaH", TypeDesc, false);
					object listItems = PHP.Core.Operators.GetItem(PHP.Core.Operators.GetItem(CallSiteCache.hy.Target.Invoke(CallSiteCache.hy, field), fileName, PHP.Core.Operators.GetItemKinds.Get), key, PHP.Core.Operators.GetItemKinds.Get);
					PHP.Core.PhpArray listArray = listItems as PHP.Core.PhpArray;
					bool contained;
					if (listItems != null && listArray == null)
					{
						PHP.Core.PhpException.InvalidImplicitCast(listItems, "array", "in_array");
						contained = false;
					}
					else
					{
						contained = PHP.Library.PhpArrays.InArray(searchedValue, listArray);
					}
					if (!contained)
					{
						field = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "sydaNiaH", TypeDesc, false);
						object targetItems = PHP.Core.Operators.GetItem(PHP.Core.Operators.GetItem(CallSiteCache.hz.Target.Invoke(CallSiteCache.hz, field), fileName, PHP.Core.Operators.GetItemKinds.Get), key, PHP.Core.Operators.GetItemKinds.Get);
						PHP.Core.PhpArray targetArray = targetItems as PHP.Core.PhpArray;
						if (targetItems != null && targetArray == null)
						{
							PHP.Core.PhpException.InvalidImplicitCast(targetItems, "array", "array_push");
						}
						else
						{
							// Push adds at the next integer index after the largest existing
							// integer key.
							PHP.Library.PhpArrays.Push(targetArray, new object[] { PHP.Core.PhpVariable.Copy(value, PHP.Core.CopyReason.Assigned) });
						}
					}
				}
			}
			else
			{
				// No array at [fileName][key] (absent or scalar): value, array or not, overwrites
				// it through the same write path.
				dataObject = DataReference.IsSet ? PHP.Core.Operators.EnsureVariableIsObject(ref DataReference.value, context) : PHP.Core.Operators.EnsurePropertyIsObject(this, "sydaNiaH", TypeDesc, context);
				if (dataObject != null)
				{
					dataArray = PHP.Core.Operators.EnsurePropertyIsArray(dataObject, "defbf2a3955e499ab8a6907133039a098c1", TypeDesc);
					if (dataArray != null)
					{
						dataArray = dataArray.EnsureItemIsArray(fileName);
						if (dataArray != null)
						{
							dataArray.SetArrayItem(key, PHP.Core.PhpVariable.Copy(value, PHP.Core.CopyReason.Unknown));
						}
					}
				}
			}
		}
		// Saving needs both the save setting and inputData[config][jsonInfo] to be truthy.
		if (PHP.Core.Convert.ObjectToBoolean(save) && PHP.Core.Convert.ObjectToBoolean(PHP.Core.Operators.GetItemExact(PHP.Core.Operators.GetItemExact(inputData, "config", PHP.Core.Operators.GetItemKinds.Get, -739161696), "jsonInfo", PHP.Core.Operators.GetItemKinds.Get, 2053861986)))
		{
			// Change is detected by strict equality of JSON text. A reordered array or a type
			// change such as 1 to "1" counts as a change, while a skipped push or the removal of a
			// missing key leaves the text equal and triggers no write.
			string previousJson = PHP.Core.Convert.ObjectToString(PHP.Library.PhpJson.Serialize(previousData));
			field = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "sydaNiaH", TypeDesc, false);
			if (!PHP.Core.Operators.StrictEquality(previousJson, PHP.Core.Convert.ObjectToString(PHP.Library.PhpJson.Serialize(PHP.Core.Operators.GetItem(CallSiteCache.ia.Target.Invoke(CallSiteCache.ia, field), fileName, PHP.Core.Operators.GetItemKinds.Get)))))
			{
				this.@writeJsonFileData(context, inputData, fileName, PHP.Core.Arg.Default);
			}
		}
		// The normal exit, reached by every path that did not return early: the fileName entry as
		// it stands after the change.
		field = PHP.Core.Operators.GetObjectFieldDirect(this, DataReference, "sydaNiaH", TypeDesc, false);
		return PHP.Core.Operators.GetItem(CallSiteCache.ib.Target.Invoke(CallSiteCache.ib, field), fileName, PHP.Core.Operators.GetItemKinds.Get);
	}

	/// <summary>
	/// Argument-stack entry point for writeJsonFileData. It names the callee and reads arguments 1
	/// and 2 plus the optional 3 before RemoveFrame drops the frame that holds them, then delegates
	/// to the instance method.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public static object @writeJsonFileData(object/*!*/instance, PHP.Core.PhpStack/*!*/ stack)
	{
		stack.CalleeName = "writeJsonFileData";
		AjaxZoomPlugin @this = (AjaxZoomPlugin)instance;
		PHP.Core.ScriptContext context = stack.Context;
		object inputData = stack.PeekValue(1);
		object fileName = stack.PeekValue(2);
		object helper = stack.PeekValueOptional(3);
		stack.RemoveFrame();
		return @this.@writeJsonFileData(context, inputData, fileName, helper);
	}

	#endregion
}

}
