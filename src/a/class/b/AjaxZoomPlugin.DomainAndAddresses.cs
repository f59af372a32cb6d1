using System;
using System.Collections;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;

using PHP.Core;
using PHP.Core.Reflection;
using PHP.Library;

using P1 = System.Int32;
using P2 = System.Object;

namespace a.@class.b;
#pragma warning disable 109

	public sealed partial class AjaxZoomPlugin : PhpObject
	{
		/// <summary>
		/// Stack entry point: records the callee name, reads argument 1, pops the frame and then
		/// calls the instance overload, so nothing reads the stack after RemoveFrame.
		/// </summary>
		[SpecialName]
		static System.Object StartsWithDigit(System.Object @this, PhpStack stack)
		{
			stack.CalleeName = "def114c34a0c89a6833316ac6a58b528201";
			AjaxZoomPlugin instance = ((AjaxZoomPlugin)@this);

			var p0 = stack.Context;
			var handle = stack.PeekValue(1);
			stack.RemoveFrame();
			return instance.StartsWithDigit(p0,(handle));
		}

		/// <summary>
		/// Returns true only for a non-empty value whose first character has a positive integer
		/// value; "7x" gives true, while "0abc", "x7" and "" give false because intval("0") and
		/// intval("x") are 0.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private object StartsWithDigit(ScriptContext/*!*/ context, P2 a2)
		{
			// Takes a value copy so the caller's variable keeps PHP by-value semantics.
			a2 = PhpVariable.Copy(a2,CopyReason.Assigned);
			object result;
			if (PhpComparer.CompareOp(PhpStrings.Length(a2), 0) > 0
				&& PhpComparer.CompareOp(PhpVariables.IntVal((object)PhpStrings.Substring(a2, 0, 1) ?? (object)false), 0) > 0)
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
		/// Stack entry point; argument 2 is optional, and PeekValueOptional yields Arg.Default when
		/// it was not supplied.
		/// </summary>
		[SpecialName]
		static System.Object GetRegisteredDomain(System.Object @this, PhpStack stack)
		{
			stack.CalleeName = "defc718eac1d5f164063cba5fb022329fc7";
			AjaxZoomPlugin instance = ((AjaxZoomPlugin)@this);

			var p0 = stack.Context;
			var handle = stack.PeekValue(1);
			var var_args = stack.PeekValueOptional(2);
			stack.RemoveFrame();
			return instance.GetRegisteredDomain(p0,(handle), var_args);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private object GetRegisteredDomain(ScriptContext/*!*/ context, P2 a2, [Optional]P2 var_args)
		{
			// Receives the named capture groups of the regex match so that "domain" can be read
			// afterwards.
			PhpReference matches = (new PhpReference());

			a2 = PhpVariable.Copy(a2,CopyReason.Assigned);
			if (var_args != (object)Arg.Default)
			{
				var_args = PhpVariable.Copy(var_args, CopyReason.Assigned);
			}
			else
			{
				// An omitted argument means a suffix of up to 6 characters.
				var_args = 6;
			}

			object parseUrl = Web.ParseUrl(PHP.Core.Convert.ObjectToString(a2));
			// A URL without a host component falls back to an empty host, which the regex can
			// never match.
			object host = PhpVariable.Copy(
				Operators.GetItemExact(parseUrl, "host", Operators.GetItemKinds.Isset, -353792397) == null
					? "" : (object)Operators.GetItemExact(parseUrl, "host", Operators.GetItemKinds.Get, -353792397),
				CopyReason.Unknown);

			if (PHP.Core.Convert.ObjectToBoolean(PhpVariable.Copy(this.StartsWithDigit(context, var_args), CopyReason.PassedByCopy)))
			{
				var_args = PhpVariables.IntVal(var_args);
				// A numeric cap outside 2..6 is reset to 6, so "9" becomes 6 and "2" stays 2.
				if (PhpComparer.CompareOp(var_args, 2, false) < 0 || PhpComparer.CompareOp(var_args, 6, false) > 0)
				{
					var_args = 6;
				}
			}
			else if (PhpComparer.CompareOp(PhpStrings.Length(var_args), 1) > 0)
			{
				// A longer non-numeric argument is turned into a suffix by ReadValidationText;
				// when the host ends with it, that suffix is replaced by "abc" and the cap drops
				// to 3, so the 3-character "abc" can still match.
				object suffix = PhpVariable.Copy(this.ReadValidationText(context, var_args), CopyReason.PassedByCopy);
				object suffixLength = PhpStrings.Length(suffix);
				if (PhpComparer.CompareEq((object)PhpStrings.Substring(host, PHP.Core.Convert.ObjectToInteger(Operators.Minus(suffixLength))) ?? (object)false, suffix))
				{
					// A negative length cuts the suffix off the end, e.g. length 6 on
					// "site.example" keeps "site.e".
					object prefix = (object)PhpStrings.Substring(host, 0, PHP.Core.Convert.ObjectToInteger(Operators.Minus(suffixLength))) ?? (object)false;
					host = Operators.Concat(prefix, "abc");
					var_args = 3;
				}
			}
			else
			{
				// An argument of one character or less that is not a positive digit falls back to
				// the default cap of 6.
				var_args = 6;
			}

			object pattern = Operators.Concat(new object[] { "/(?P<domain>[a-z0-9][a-z0-9\\-]{1,63}\\.[a-z\\.]{2,", var_args, "})$/i" });
			PhpArray matchGroups;
			int matchCount = PerlRegExp.Match(pattern, host, out matchGroups);
			matches.value = matchGroups;
			// A return of -1 from the match is mapped to false; 0 (no match) is also falsy below.
			object matched = (matchCount == -1) ? (object)false : (object)matchCount;

			object result;
			if (PHP.Core.Convert.ObjectToBoolean(matched))
			{
				result = Operators.GetItemExact((object)matches.value, "domain", Operators.GetItemKinds.Get, -365177566);
			}
			else if (!PhpComparer.CompareEq(a2, "http://"))
			{
				result = PhpStrings.Replace((object)"http://", (object)"", a2);
			}
			else
			{
				result = false;
			}
			return result;
		}
		[SpecialName]
		static System.Object GetDomainLabel(System.Object @this, PhpStack stack)
		{
			stack.CalleeName = "defcfaed2a3b15efb951c8e222f8a7221ec";
			AjaxZoomPlugin instance = ((AjaxZoomPlugin)@this);

			var p0 = stack.Context;
			var p1 = stack.PeekValue(1);
			var p2 = stack.PeekValue(2);
			stack.RemoveFrame();
			return instance.GetDomainLabel(p0,(p1),(p2));
		}

		/// <summary>
		/// Returns the first dot-separated label of the registered domain of a bare host, e.g.
		/// "shop.example.com" with cap 6 gives "example.com" and then "example".
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private object GetDomainLabel(ScriptContext/*!*/ context, P2 a2, P2 a3)
		{
			a2 = PhpVariable.Copy(a2,CopyReason.Assigned);
			a3 = PhpVariable.Copy(a3,CopyReason.Assigned);
			object host = PhpVariable.Copy(this.GetRegisteredDomain(context, (object)Operators.Concat("http://", a2), a3), CopyReason.PassedByCopy);
			host = PhpStrings.Replace((object)"www.", (object)"", host);
			object parts = PhpStrings.Explode(".", PHP.Core.Convert.ObjectToString(host)) ?? (object)false;
			object label = Operators.GetItem(parts, 0, Operators.GetItemKinds.Get);
			return label;
		}
		[SpecialName]
		static System.Object GetNetworkAddresses(System.Object @this, PhpStack stack)
		{
			stack.CalleeName = "def320ce8e00f28feefe0380bb3d49a7047";
			AjaxZoomPlugin instance = ((AjaxZoomPlugin)@this);

			var p0 = stack.Context;
			stack.RemoveFrame();
			return instance.GetNetworkAddresses(p0);
		}

		/// <summary>
		/// Collects hardware addresses as 12 lowercase hex digits with no separators, or returns
		/// false when none are found or the OS is neither branch.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private object GetNetworkAddresses(ScriptContext/*!*/ context)
		{
			object addresses = null;
			PhpReference output = (new PhpReference());
			PhpReference regs = (new PhpReference());
			// Six hex pairs joined by ':' or '-', as in "00-1A-2B-3C-4D-5E".
			object macs_regex = "([0-9A-F]{2}[:-]){5}([0-9A-F]{2})";
			object retvalue;

			// Any PHP_OS value containing "win" in any letter case takes this branch.
			if (PHP.Core.Convert.ObjectToBoolean(PhpStrings.Stristr(PHP.Core.Convert.ObjectToString(context.GetConstantValue("PHP_OS", (string)null)), (object)"win") ?? (object)false))
			{
				string ip_command = "ipconfig /all";
				PhpArray outputLines = output.value as PhpArray;
				Shell.Exec(ip_command, ref outputLines);
				output.value = outputLines;

				PhpArray mac_addresses = new PhpArray(0, 0);
				IPhpEnumerable lines = output.value as IPhpEnumerable;
				if (lines == null)
				{
					PhpException.InvalidForeachArgument();
				}
				else
				{
					IDictionaryEnumerator out_foreach_1 = lines.GetForeachEnumerator(false, false, TypeDesc);
					while (out_foreach_1.MoveNext())
					{
						object j = out_foreach_1.Value;
						PhpArray matchGroups;
						// Only the first address on each output line is captured, in group 0.
						PerlRegExp.Match(Operators.Concat(new object[] { "/", macs_regex, "/i" }), j, out matchGroups);
						regs.value = matchGroups;
						// Lines that contain "DHCP" are skipped even when they hold an
						// address-like value.
						if (Operators.GetItem((object)regs.value, 0, Operators.GetItemKinds.Isset) != null
							&& !PHP.Core.Convert.ObjectToBoolean(PhpStrings.Stristr(PHP.Core.Convert.ObjectToString(j), (object)"DHCP") ?? (object)false))
						{
							PhpArray separators = new PhpArray(2, 0);
							separators.Add(":");
							separators.Add("-");
							object mac = PhpVariable.Copy(
								(object)PhpStrings.Replace((object)separators, (object)"",
									(object)PhpStrings.ToLower(PHP.Core.Convert.ObjectToString(Operators.GetItem((object)regs.value, 0, Operators.GetItemKinds.Get)))),
								CopyReason.Assigned);
							PhpArrays.Push(mac_addresses, new object[] { mac });
						}
					}
				}

				if (!PhpVariable.IsEmpty(mac_addresses))
				{
					// Duplicates are removed while the original keys are kept, so the keys may
					// have gaps.
					mac_addresses = (PhpArray)PhpVariable.Copy((object)PhpArrays.Unique(mac_addresses), CopyReason.PassedByCopy);
					IPhpEnumerable uniqueAddresses = PhpVariable.Copy(mac_addresses, CopyReason.Unknown) as IPhpEnumerable;
					if (uniqueAddresses == null)
					{
						PhpException.InvalidForeachArgument();
					}
					else
					{
						// The loop walks a copy while entries are unset from mac_addresses itself;
						// all-zero addresses are dropped.
						IDictionaryEnumerator mac_address = uniqueAddresses.GetForeachEnumerator(true, false, TypeDesc);
						while (mac_address.MoveNext())
						{
							object kk = mac_address.Value;
							object key = mac_address.Key;
							if (PhpComparer.CompareEq(kk, "000000000000"))
							{
								Operators.UnsetItem(mac_addresses, key);
							}
						}
					}
					retvalue = mac_addresses;
				}
				else
				{
					retvalue = false;
				}
			}
			else if (PHP.Core.Convert.ObjectToBoolean(PhpStrings.Stristr(PHP.Core.Convert.ObjectToString(context.GetConstantValue("PHP_OS", (string)null)), (object)"linux") ?? (object)false))
			{
				// Each step is wrapped in disabling error reporting, so a missing tool or a
				// missing array index produces no warning.
				context.DisableErrorReporting();
				PhpResource op_mode = Processes.OpenPipe("/sbin/ifconfig", "r");
				context.EnableErrorReporting();

				if (!PHP.Core.Convert.ObjectToBoolean(op_mode))
				{
					retvalue = false;
				}
				else
				{
					context.DisableErrorReporting();
					// Only the first 4096 bytes of ifconfig output are read, so markers further on
					// are not seen.
					object ifconfigOutput = PhpFile.Read(op_mode, 4096);
					context.EnableErrorReporting();

					context.DisableErrorReporting();
					Processes.ClosePipe(op_mode);
					context.EnableErrorReporting();

					context.DisableErrorReporting();
					// Older output marks the address with "HWaddr" and newer output with "ether";
					// the fallback is used when the first split leaves fewer than two parts.
					object tmac = PhpStrings.Explode("HWaddr", PHP.Core.Convert.ObjectToString(ifconfigOutput)) ?? (object)false;
					context.EnableErrorReporting();
					if (PhpComparer.CompareOp(PhpVariables.Count(tmac), 2) < 0)
					{
						context.DisableErrorReporting();
						tmac = PhpStrings.Explode("ether", PHP.Core.Convert.ObjectToString(ifconfigOutput)) ?? (object)false;
						context.EnableErrorReporting();
					}

					context.DisableErrorReporting();
					tmac = PhpStrings.Explode("\n", PHP.Core.Convert.ObjectToString(Operators.GetItem(tmac, 1, Operators.GetItemKinds.Get))) ?? (object)false;
					context.EnableErrorReporting();
					// The text after the first marker, up to the newline and trimmed, is appended
					// to addresses, which starts as null and so becomes an array here.
					Operators.SetItem((object)PhpStrings.Trim(PHP.Core.Convert.ObjectToString(Operators.GetItem(tmac, 0, Operators.GetItemKinds.Get))), ref addresses);

					context.DisableErrorReporting();
					// The IPv4 address follows "inet addr:" or "inet ", and is cut at the next
					// space.
					tmac = PhpStrings.Explode("inet addr:", PHP.Core.Convert.ObjectToString(ifconfigOutput)) ?? (object)false;
					context.EnableErrorReporting();
					if (PhpComparer.CompareOp(PhpVariables.Count(tmac), 2) < 0)
					{
						context.DisableErrorReporting();
						tmac = PhpStrings.Explode("inet ", PHP.Core.Convert.ObjectToString(ifconfigOutput)) ?? (object)false;
						context.EnableErrorReporting();
					}

					context.DisableErrorReporting();
					tmac = PhpStrings.Explode(" ", PHP.Core.Convert.ObjectToString(Operators.GetItem(tmac, 1, Operators.GetItemKinds.Get))) ?? (object)false;
					context.EnableErrorReporting();
					Operators.SetItem((object)PhpStrings.Trim(PHP.Core.Convert.ObjectToString(Operators.GetItem(tmac, 0, Operators.GetItemKinds.Get))), ref addresses);

					// The IP token only decides success; the returned array holds just
					// addresses[0], the hardware address, normalised like the Windows entries.
					if (PHP.Core.Convert.ObjectToBoolean(Operators.GetItem(tmac, 0, Operators.GetItemKinds.Get)))
					{
						PhpArray result = new PhpArray(1, 0);
						PhpArray separators = new PhpArray(2, 0);
						separators.Add(":");
						separators.Add("-");
						result.Add((object)PhpStrings.Replace((object)separators, (object)"",
							(object)PhpStrings.ToLower(PHP.Core.Convert.ObjectToString(Operators.GetItem(addresses, 0, Operators.GetItemKinds.Get)))));
						result.InplaceCopyOnReturn = true;
						retvalue = result;
					}
					else
					{
						retvalue = false;
					}
				}
			}
			else
			{
				retvalue = false;
			}

			return retvalue;
		}
		/// <summary>
		/// Stack entry point with one required and nine optional arguments, all passed on to
		/// CheckLicense; missing ones arrive as Arg.Default.
		/// </summary>
		[SpecialName]
		static System.Object InvokeExtendedOverload(System.Object @this, PhpStack stack)
		{
			stack.CalleeName = "def3ca02b296259f0a7b9f85931ae748f00";
			AjaxZoomPlugin instance = ((AjaxZoomPlugin)@this);

			var p0 = stack.Context;
			var handle = stack.PeekValue(1);
			var tmpHasSubdomains = stack.PeekValueOptional(2);
			var tmpDomainParts = stack.PeekValueOptional(3);
			var tmpDomainParsed = stack.PeekValueOptional(4);
			var var_args = stack.PeekValueOptional(5);
			var arg6 = stack.PeekValueOptional(6);
			var arg7 = stack.PeekValueOptional(7);
			var arg8 = stack.PeekValueOptional(8);
			var arg9 = stack.PeekValueOptional(9);
			var arg10 = stack.PeekValueOptional(10);
			stack.RemoveFrame();
			return instance.CheckLicense(p0,(handle),(tmpHasSubdomains),(tmpDomainParts),(tmpDomainParsed), var_args, arg6, arg7, arg8, arg9, arg10);
		}
	};
#pragma warning restore 109
