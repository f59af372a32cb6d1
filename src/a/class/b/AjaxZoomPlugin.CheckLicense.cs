/*
 * Validates a licence key against the running server and decides whether the component may run,
 * returning true, "demo", false or null. CheckLicense decrypts the key using a value from
 * GetLicenseLimits and picks one of three modes: network addresses, subdomain pair, or host list,
 * with registration data overriding the final decision. It takes the host and server address from
 * request variables or from optional data readers, and records numbered error codes in a PHP
 * array. A 10-character date frame around the decrypted key adds an expiry check and is stripped
 * before matching; a checkAxZmVars query parameter turns the call into a diagnostic page that ends
 * the script. On failure it can echo a packed JavaScript alert and stop the script, and the static
 * helpers below handle defaults, query lookup, array search and list formatting.
 */
namespace a.@class.b
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using PHP.Core;
    using PHP.Core.Reflection;
    using PHP.Library;

    using Convert = PHP.Core.Convert;

    #region AjaxZoomPlugin

    /// <summary>
    /// Represents PHP class axZm.
    /// </summary>
    public sealed partial class AjaxZoomPlugin : PhpObject
    {
        /// <summary>
        /// Returns true only when no error code was recorded and the chosen mode matched. It
        /// returns "demo" for the demo key or when MAC or subdomain mode cannot start, and
        /// otherwise false, or null after ending the script when stopOnError holds. Each optional
        /// argument the caller left out arrives as Arg.Default and is replaced just below.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private object CheckLicense(ScriptContext context, object licenceKey, [Optional] object showError, [Optional] object wrapScriptTag, [Optional] object stopOnError, [Optional] object licenceData, [Optional] object serialData, [Optional] object activationData, [Optional] object registrationData, [Optional] object tld, [Optional] object alertDelay)
        {
            licenceKey = PhpVariable.Copy(licenceKey, CopyReason.PassedByCopy);
            // Defaults: the three output switches are on, every data source is false (meaning the
            // value is read from the request instead), and the alert delay is 1000.
            showError = ArgumentOrDefault(showError, true);
            wrapScriptTag = ArgumentOrDefault(wrapScriptTag, true);
            stopOnError = ArgumentOrDefault(stopOnError, true);
            licenceData = ArgumentOrDefault(licenceData, false);
            serialData = ArgumentOrDefault(serialData, false);
            activationData = ArgumentOrDefault(activationData, false);
            registrationData = ArgumentOrDefault(registrationData, false);
            tld = ArgumentOrDefault(tld, false);
            // alertDelay becomes the setTimeout delay in milliseconds; 0 or another falsy value
            // shows the alert at once.
            alertDelay = ArgumentOrDefault(alertDelay, 1000);

            bool valid = false;
            // Error codes are keys of this array, each mapped to true: 100 no host, 200 no server
            // address, 300 host and address mismatch, 400 first-record mismatch, 600 bad or
            // expired date frame, 700 blocked name. Success requires it to stay empty.
            object errors = new PhpArray(0, 0);
            object message = "";
            bool macMode = false;
            bool subdomainMode = false;
            // Separator that splits a subdomain-mode decoded key into its two halves.
            string subdomainSeparator = "@@sub~~";
            // These stay null unless a lookup fills them, so the diagnostic table prints only the
            // optional rows whose lookups ran.
            object macAddresses = null, host = null, serverAddress = null, hostAddresses = null, wwwAddresses = null, dnsRecords = null, dnsWwwRecords = null;
            object subdomainParts;

            // Mode selection is skipped for the demo key. MAC mode wins when both constants are
            // defined, and when neither is defined host-list mode is used.
            if (!PhpComparer.CompareEq(PhpStrings.ToLower(Convert.ObjectToString(licenceKey)), "demo"))
            {
                if (PhpConstants.Defined(context, "AJAXZOOM_MAC"))
                {
                    macMode = true;
                }
                else if (PhpConstants.Defined(context, "AJAXZOOM_SUBDOMAINS"))
                {
                    subdomainMode = true;
                }
            }

            // The decryption value is taken from the limits array under dKey, and the limits
            // depend on the current value of ConfigOption06.
            object limits = PhpVariable.Copy(GetLicenseLimits(context, Operators.GetObjectFieldDirect(this, ConfigOption06, "ConfigOption06", TypeDesc, false)), CopyReason.ReturnedByCopy);
            object decodedKey = PhpVariable.Copy(DecryptPayload(context, licenceKey, Operators.GetItem(limits, "dKey", Operators.GetItemKinds.Get)), CopyReason.ReturnedByCopy);

            // A demo key returns "demo" and resets ConfigOption06 to "basic". When the
            // checkAxZmVars query is present, it instead runs through the checks so that the
            // diagnostic table can be shown.
            if (PhpComparer.CompareEq(PhpStrings.ToLower(Convert.ObjectToString(licenceKey)), "demo") && !IsQuerySet(context, "checkAxZmVars"))
            {
                Operators.SetObjectFieldDirect("basic", this, ConfigOption06, "ConfigOption06", TypeDesc);
                return "demo";
            }

            if (macMode)
            {
                macAddresses = PhpVariable.Copy(GetNetworkAddresses(context), CopyReason.ReturnedByCopy);
                // A false, non-array or empty address list yields "demo" without touching
                // ConfigOption06, except in diagnostic mode, where checking continues.
                if ((PhpComparer.CompareEq(macAddresses, false) || !PhpVariables.IsArray(macAddresses) || PhpVariable.IsEmpty(macAddresses)) && !IsQuerySet(context, "checkAxZmVars"))
                {
                    return "demo";
                }
            }
            else if (subdomainMode)
            {
                // The decoded key must split into exactly two pieces on the separator; one piece,
                // or three or more, falls back to the basic edition and "demo". The date frame is
                // still attached at this point and is stripped later.
                subdomainParts = PhpStrings.Explode(subdomainSeparator, Convert.ObjectToString(decodedKey)) ?? (object)false;
                if (!PhpComparer.CompareEq(PhpVariables.Count(subdomainParts), 2))
                {
                    Operators.SetObjectFieldDirect("basic", this, ConfigOption06, "ConfigOption06", TypeDesc);
                    return "demo";
                }
                host = Shell.GetEnvironmentVariable("HTTP_HOST") ?? (object)false;
                if (PhpComparer.CompareEq(PhpStrings.Substring(host, 0, 4) ?? (object)false, "www."))
                {
                    host = PhpStrings.Substring(host, 4) ?? (object)false;
                }
            }
            else
            {
                // Supplied activation data replaces HTTP_HOST as the host, so error 100 cannot be
                // set on this path.
                if (Convert.ObjectToBoolean(activationData))
                {
                    host = PhpVariable.Copy(ReadActivationText(context, activationData), CopyReason.ReturnedByCopy);
                }
                else
                {
                    host = Shell.GetEnvironmentVariable("HTTP_HOST") ?? (object)false;
                    host = PhpStrings.Replace("www.", "", host);
                    // A missing variable and an empty host string are both falsy, and either one
                    // records 100.
                    if (!Convert.ObjectToBoolean(host))
                    {
                        Operators.SetItem(true, 100, ref errors);
                    }
                }

                // Supplied serial data likewise replaces SERVER_ADDR as the server address used in
                // the address comparisons below.
                if (Convert.ObjectToBoolean(serialData))
                {
                    serverAddress = PhpVariable.Copy(ReadSerialText(context, serialData), CopyReason.ReturnedByCopy);
                }
                else
                {
                    serverAddress = Shell.GetEnvironmentVariable("SERVER_ADDR") ?? (object)false;
                    if (!Convert.ObjectToBoolean(serverAddress))
                    {
                        Operators.SetItem(true, 200, ref errors);
                    }
                }

                // With licence data, the host must equal the text read from it. DNS is consulted
                // only after a mismatch, and nothing on that path clears the 300 already set.
                if (Convert.ObjectToBoolean(licenceData))
                {
                    if (!PhpComparer.CompareEq(PhpVariable.Copy(ReadLicenceText(context, licenceData), CopyReason.ReturnedByCopy), host))
                    {
                        Operators.SetItem(true, 300, ref errors);
                        hostAddresses = Dns.GetHostByNameList(Convert.ObjectToString(host));
                        if (!PhpVariables.IsArray(hostAddresses))
                        {
                            hostAddresses = Dns.GetHostByNameList(Convert.ObjectToString(Operators.Concat("www.", host)));
                            if (!PhpVariables.IsArray(hostAddresses))
                            {
                                PhpException.FunctionNotSupported("dns_get_record");
                                hostAddresses = null;
                            }
                        }
                    }
                }
                else
                {
                    hostAddresses = Dns.GetHostByNameList(Convert.ObjectToString(host));
                    if (!PhpVariables.IsArray(hostAddresses) || PhpVariable.IsEmpty(hostAddresses))
                    {
                        hostAddresses = Dns.GetHostByNameList(Convert.ObjectToString(Operators.Concat("www.", host)));
                    }

                    if (PhpVariables.IsArray(hostAddresses) && !PhpVariable.IsEmpty(hostAddresses))
                    {
                        if (!InArrayChecked(serverAddress, hostAddresses))
                        {
                            wwwAddresses = Dns.GetHostByNameList(Convert.ObjectToString(Operators.Concat("www.", host)));
                            if (PhpVariables.IsArray(wwwAddresses))
                            {
                                if (!InArrayChecked(serverAddress, wwwAddresses))
                                {
                                    Operators.SetItem(true, 300, ref errors);
                                }

                                PhpException.FunctionNotSupported("dns_get_record");
                                dnsRecords = null;
                                // 300 is cleared only when a record list is an array that contains
                                // the server address.
                                if (PhpVariables.IsArray(dnsRecords) && InArrayChecked(serverAddress, dnsRecords))
                                {
                                    Operators.UnsetItem(errors, 300);
                                }
                                else
                                {
                                    PhpException.FunctionNotSupported("dns_get_record");
                                    dnsWwwRecords = null;
                                    if (PhpVariables.IsArray(dnsWwwRecords) && InArrayChecked(serverAddress, dnsWwwRecords))
                                    {
                                        Operators.UnsetItem(errors, 300);
                                    }
                                }
                            }
                            else
                            {
                                Operators.SetItem(true, 300, ref errors);
                            }
                        }
                    }
                    else
                    {
                        // When neither name resolves, the server address is compared with the ip
                        // entry of the first record, and 400 is recorded when they differ.
                        PhpException.FunctionNotSupported("dns_get_record");
                        hostAddresses = null;
                        if (!PhpComparer.CompareEq(Operators.GetItem(Operators.GetItem(hostAddresses, 0, Operators.GetItemKinds.Get), "ip", Operators.GetItemKinds.Get), serverAddress))
                        {
                            Operators.SetItem(true, 400, ref errors);
                        }
                    }
                }
            }

            valid = false;
            // Expiry frame: when the first 10 characters of the decoded key split on | into three
            // parts (year, month, day, as read by mktime below), the key carries a date. The same
            // 10 characters must also end the key, or 600 is recorded.
            object datePrefix = PhpStrings.Substring(decodedKey, 0, 10) ?? (object)false;
            object dateParts = PhpStrings.Explode("|", Convert.ObjectToString(datePrefix)) ?? (object)false;
            if (PhpComparer.CompareEq(PhpVariables.Count(dateParts), 3))
            {
                object dateSuffix = PhpStrings.Substring(decodedKey, -10) ?? (object)false;
                if (!PhpComparer.CompareEq(datePrefix, dateSuffix))
                {
                    Operators.SetItem(true, 600, ref errors);
                }
                else
                {
                    // mktime takes hour, minute, second, month, day and year in that order, so
                    // parts 1, 2 and 0 give midnight of the stated day in server local time. A
                    // timestamp earlier than now records 600.
                    object expiry = PhpDateTime.MakeTime(0, 0, 0,
                        Convert.ObjectToInteger(Operators.GetItem(dateParts, 1, Operators.GetItemKinds.Get)),
                        Convert.ObjectToInteger(Operators.GetItem(dateParts, 2, Operators.GetItemKinds.Get)),
                        Convert.ObjectToInteger(Operators.GetItem(dateParts, 0, Operators.GetItemKinds.Get)));
                    object now = PhpDateTime.Time();
                    if (PhpComparer.CompareOp(Operators.Subtract(expiry, now), 0, false) < 0)
                    {
                        Operators.SetItem(true, 600, ref errors);
                    }
                }
                // Both frame copies are stripped whether or not the date checks passed, so a
                // 40-character framed key leaves 20 characters for matching.
                decodedKey = PhpStrings.Substring(decodedKey, 10) ?? (object)false;
                decodedKey = PhpStrings.Substring(decodedKey, 0, -10) ?? (object)false;
            }

            valid = false;
            // Diagnostic mode: a request whose query string has checkAxZmVars gets an HTML table
            // of the values gathered above. The script then ends at Die, so no later step runs.
            if (IsQuerySet(context, "checkAxZmVars"))
            {
                object report = "<table>";
                report = Operators.Append(report, Operators.Concat(new object[] {
                    "<tr><td width=\"100\">Version:</td><td>",
                    Operators.GetItem(CallSiteCache.VersionNumberSite.Target(CallSiteCache.VersionNumberSite, this), "number", Operators.GetItemKinds.Get),
                    ",",
                    Operators.GetItem(CallSiteCache.VersionDateSite.Target(CallSiteCache.VersionDateSite, this), "date", Operators.GetItemKinds.Get),
                    "</td></tr>" }));
                report = Operators.Append(report, Operators.Concat(new object[] { "<tr><td>Server1:</td><td>", Shell.GetEnvironmentVariable("SERVER_ADDR") ?? (object)false, "</td></tr>" }));
                report = Operators.Append(report, Operators.Concat(new object[] { "<tr><td>Server2:</td><td>", serverAddress, "</td></tr>" }));
                report = Operators.Append(report, Operators.Concat(new object[] { "<tr><td>Host1:</td><td>", PhpStrings.Replace("www.", "", Shell.GetEnvironmentVariable("HTTP_HOST") ?? (object)false), "</td></tr>" }));
                report = Operators.Append(report, Operators.Concat(new object[] { "<tr><td>Host2:</td><td>", host, "</td></tr>" }));
                // GetDomainLabel receives the same host and tld pair that the registration check
                // uses below.
                report = Operators.Append(report, Operators.Concat(new object[] { "<tr><td>HostName:</td><td>", PhpVariable.Copy(GetDomainLabel(context, host, tld), CopyReason.ReturnedByCopy), "</td></tr>" }));
                report = Operators.Append(report, Operators.Concat(new object[] { "<tr><td>HostIP:</td><td>", FormatAddressList(hostAddresses), "</td></tr>" }));
                if (wwwAddresses != null)
                {
                    report = Operators.Append(report, Operators.Concat(new object[] { "<tr><td>HostIP1:</td><td>", FormatAddressList(wwwAddresses), "</td></tr>" }));
                }
                if (dnsRecords != null)
                {
                    report = Operators.Append(report, Operators.Concat(new object[] { "<tr><td>HostIP2:</td><td>", FormatAddressList(dnsRecords), "</td></tr>" }));
                }
                if (dnsWwwRecords != null)
                {
                    report = Operators.Append(report, Operators.Concat(new object[] { "<tr><td>HostIP3:</td><td>", FormatAddressList(dnsWwwRecords), "</td></tr>" }));
                }
                // Errors are printed as var_export text, so the codes that were set can be read
                // off directly.
                report = Operators.Append(report, Operators.Concat(new object[] { "<tr><td>Errors:</td><td>", PhpVariables.Export(errors, true), "</td></tr>" }));
                report = Operators.Append(report, Operators.Concat(new object[] { "<tr><td>License:</td><td>", Operators.GetObjectFieldDirect(this, ConfigOption06, "ConfigOption06", TypeDesc, false), "</td></tr>" }));
                // axZmFiles adds ConfigOption07. axZmKeys adds the raw key and the output of each
                // supplied data reader, each labelled with the error code that its source affects.
                if (IsQuerySet(context, "axZmFiles"))
                {
                    report = Operators.Append(report, Operators.Concat(new object[] { "<tr><td>NN:</td><td>", Operators.GetObjectFieldDirect(this, ConfigOption07, "ConfigOption07", TypeDesc, false), "</td></tr>" }));
                }
                if (macMode)
                {
                    report = Operators.Append(report, Operators.Concat(new object[] { "<tr><td>MAC:</td><td>", PhpStrings.ImplodeGeneric(",", macAddresses), "</td></tr>" }));
                }
                else if (subdomainMode)
                {
                    report = Operators.Append(report, "<tr><td>SUBD:</td><td>yes</td></tr>");
                }
                if (IsQuerySet(context, "axZmKeys"))
                {
                    report = Operators.Append(report, Operators.Concat(new object[] { "<tr><td>Domain:</td><td>", licenceKey, "</td></tr>" }));
                    if (Convert.ObjectToBoolean(registrationData))
                    {
                        report = Operators.Append(report, Operators.Concat(new object[] { "<tr><td>allDomains:</td><td>", registrationData, "</td></tr>" }));
                    }
                    if (Convert.ObjectToBoolean(tld))
                    {
                        report = Operators.Append(report, Operators.Concat(new object[] { "<tr><td>tld:</td><td>", tld, "</td></tr>" }));
                    }
                    if (Convert.ObjectToBoolean(activationData))
                    {
                        report = Operators.Append(report, Operators.Concat(new object[] { "<tr><td>100:</td><td>", PhpVariable.Copy(ReadActivationText(context, activationData), CopyReason.ReturnedByCopy), "</td></tr>" }));
                    }
                    if (Convert.ObjectToBoolean(serialData))
                    {
                        report = Operators.Append(report, Operators.Concat(new object[] { "<tr><td>200:</td><td>", PhpVariable.Copy(ReadSerialText(context, serialData), CopyReason.ReturnedByCopy), "</td></tr>" }));
                    }
                    if (Convert.ObjectToBoolean(licenceData))
                    {
                        report = Operators.Append(report, Operators.Concat(new object[] { "<tr><td>300:</td><td>", PhpVariable.Copy(ReadLicenceText(context, licenceData), CopyReason.ReturnedByCopy), "</td></tr>" }));
                    }
                }
                report = Operators.Append(report, "</table>");
                ScriptContext.Echo(report, context);
                context.Die(null);
            }

            // Final match: registration data takes precedence over every mode; otherwise the mode
            // chosen earlier decides. valid stays false unless its branch sets it.
            if (Convert.ObjectToBoolean(registrationData))
            {
                object domainLabel = PhpVariable.Copy(GetDomainLabel(context, host, tld), CopyReason.ReturnedByCopy);
                object registeredDomain = PhpVariable.Copy(ReadRegistrationText(context, registrationData), CopyReason.ReturnedByCopy);
                if (Convert.ObjectToBoolean(domainLabel) && Convert.ObjectToBoolean(registeredDomain))
                {
                    // The domain label must equal the registered text and must also occur,
                    // ignoring case, in the stripped decoded key.
                    if (PhpComparer.CompareEq(domainLabel, registeredDomain) && Convert.ObjectToBoolean(PhpStrings.Stristr(Convert.ObjectToString(decodedKey), domainLabel) ?? (object)false))
                    {
                        valid = true;
                    }
                }
            }
            else if (macMode)
            {
                // In MAC mode, the whole stripped decoded key must equal one of the machine's
                // network addresses.
                valid = InArrayChecked(decodedKey, macAddresses);
            }
            else if (subdomainMode)
            {
                // After stripping, the key must still be two equal halves, and the host must
                // contain that text ignoring case. For example, a key of shop@@sub~~shop accepts
                // any host containing shop.
                subdomainParts = PhpStrings.Explode(subdomainSeparator, Convert.ObjectToString(decodedKey)) ?? (object)false;
                object firstPart = Operators.GetItem(subdomainParts, 0, Operators.GetItemKinds.Get);
                object secondPart = Operators.GetItem(subdomainParts, 1, Operators.GetItemKinds.Get);
                if (PhpComparer.CompareEq(PhpVariables.Count(subdomainParts), 2)
                    && PhpComparer.CompareEq(firstPart, secondPart)
                    && Convert.ObjectToBoolean(PhpStrings.Stristr(Convert.ObjectToString(host), firstPart) ?? (object)false)
                    && Convert.ObjectToBoolean(PhpStrings.Stristr(Convert.ObjectToString(host), secondPart) ?? (object)false))
                {
                    valid = true;
                }
            }
            else
            {
                // Host-list mode: the decoded key is a **-separated list, and the host must equal
                // one entry ignoring case; for example, one**two passes for host TWO. The loop
                // stops at the first match, so a later entry cannot reset valid.
                object allowedHosts = PhpStrings.Explode("**", Convert.ObjectToString(decodedKey)) ?? (object)false;
                IPhpEnumerable enumerable = allowedHosts as IPhpEnumerable;
                if (enumerable == null)
                {
                    // A false result from explode is not enumerable; this only raises a foreach
                    // warning and leaves valid false.
                    PhpException.InvalidForeachArgument();
                }
                else
                {
                    IDictionaryEnumerator enumerator = enumerable.GetForeachEnumerator(true, false, TypeDesc);
                    while (enumerator.MoveNext())
                    {
                        object allowedHost = enumerator.Value;
                        if (PhpComparer.CompareEq(PhpStrings.ToLower(Convert.ObjectToString(allowedHost)), PhpStrings.ToLower(Convert.ObjectToString(host))))
                        {
                            valid = true;
                            break;
                        }
                        valid = false;
                    }
                }
            }

            // Only a key that otherwise passes is screened here. If the decoded key contains any
            // listed fragment, ignoring case, it fails with 700.
            if (PhpVariable.IsEmpty(errors) && Convert.ObjectToBoolean(decodedKey) && valid)
            {
                string[] blockedNames = new string[] { "obvedex", "zoom-look", "fashion-icon", "brarino" };
                foreach (string blockedName in blockedNames)
                {
                    if (Convert.ObjectToBoolean(PhpStrings.Stristr(Convert.ObjectToString(decodedKey), blockedName) ?? (object)false))
                    {
                        valid = false;
                        Operators.SetItem(true, 700, ref errors);
                        break;
                    }
                }
            }

            // A true result needs both an empty error array and a positive match.
            if (PhpVariable.IsEmpty(errors) && valid)
            {
                return true;
            }

            // With showError, the header script from BuildLicenceScript is echoed first, followed
            // by a message chosen by error code and mode.
            if (Convert.ObjectToBoolean(showError))
            {
                object header = PhpVariable.Copy(BuildLicenceScript(context, wrapScriptTag, "", false, licenceKey), CopyReason.ReturnedByCopy);
                ScriptContext.Echo(header, context);
                object title = "Error: License Key";
                // This branch is reached when errors were recorded but the match succeeded. 600
                // gets the expiry text; any other set gets a generic text whose title lists the
                // codes, so errors 100 and 300 give Error Code(s): 100,300.
                if (!PhpVariable.IsEmpty(errors) && valid)
                {
                    if (Convert.ObjectToBoolean(Operators.GetItem(errors, 600, Operators.GetItemKinds.Get)))
                    {
                        message = "The provided license key,which was issued for trial or limited use is expired. ";
                        message = Operators.Append(message, "You can buy a licence or contact AJAX-ZOOM team at <a href=\"https://www.vendor.example\" rel=\"nofollow\" target=\"_blank\">http://www.vendor.example</a>");
                        title = Operators.Append(title, ",Expired");
                    }
                    else
                    {
                        message = "We apologize,but there may be some problems. Do not worry. Please contact the support at <a href=\"https://www.vendor.example\" rel=\"nofollow\" target=\"_blank\">https://www.vendor.example</a>";
                        title = Operators.Append(title, Operators.Concat(",Error Code(s): ", PhpStrings.ImplodeGeneric(",", PhpArrays.Keys((PhpArray)errors))));
                    }
                }
                else if (Convert.ObjectToBoolean(Operators.GetItem(errors, 700, Operators.GetItemKinds.Get)))
                {
                    // A blocked-name failure replaces the whole title, and the message names the
                    // host.
                    title = "Error: AJAX-ZOOM License Agreement";
                    message = Operators.Concat(new object[] { "We regret to announce,that the usage of AJAX-ZOOM at ", host, " does not comply with the default AJAX-ZOOM license agreement. " });
                    message = Operators.Append(message, "<br><br>According to section 3.4 of the license agreement (Termination),the licensing contract terminates upon a breach of the agreement and you must cease all use of the software. ");
                    message = Operators.Append(message, "<br><br>If you believe,that this happened by mistake,please contact the support providing the domain name in question and license type.");
                    message = Operators.Append(message, "<br><br>");
                }
                else if (macMode)
                {
                    // Both mismatch messages name the edition from ConfigOption06 with its first
                    // letter upper-cased; only the host-list text also names the host.
                    message = Operators.Concat(new object[] { "The license key given in $zoom[\"config\"][\"licenceKey\"] for <b>", PhpStrings.UpperCaseFirst(Convert.ObjectToString(Operators.GetObjectFieldDirect(this, ConfigOption06, "ConfigOption06", TypeDesc, false))), " Edition</b> is wrong!<br><br>" });
                }
                else
                {
                    message = Operators.Concat(new object[] { "The license key given in $zoom[\"config\"][\"licenceKey\"] for <b>", PhpStrings.UpperCaseFirst(Convert.ObjectToString(Operators.GetObjectFieldDirect(this, ConfigOption06, "ConfigOption06", TypeDesc, false))), " Edition</b> does not match this domain: ", host, "<br><br>" });
                    message = Operators.Append(message, "You can buy a licence at <a href=\"https://www.vendor.example\" rel=\"nofollow\" target=\"_blank\">https://www.vendor.example</a>");
                }

                // When the jQuery plugin is loaded, the script sets a window flag and calls the
                // plugin's alert. Otherwise it falls back to alert(), with <br> turned into \n
                // escapes and other tags removed.
                object script = Operators.Concat(new object[] {
                    " var jQueryCheck=((typeof jQuery==\"undefined\") ? false : true);var axZmCheck=false;if(jQueryCheck){if(jQuery.axZm){axZmCheck=true;}}if(axZmCheck){window.axzmLicErr=1;jQuery.fn.axZm.zoomAlert('",
                    message, "','", title, "',false);}else{alert('", title, "\\n\\n",
                    PhpStrings.StripTags(Convert.ObjectToString(PhpStrings.Replace("<br>", "\\n", message))),
                    "');}" });

                PhpReference scriptRef = new PhpReference();
                // A falsy delay such as 0 runs the script at once; any other value wraps it in
                // setTimeout with the integer delay, 1000 by default.
                if (!Convert.ObjectToBoolean(alertDelay))
                {
                    scriptRef.Value = PhpVariable.Copy(script, CopyReason.Assigned);
                }
                else
                {
                    scriptRef.Value = Operators.Concat(new object[] { " setTimeout(function(){", script, "},", Convert.ObjectToInteger(alertDelay), ");" });
                }

                // The four values pushed here become the constructor arguments of the
                // JavaScriptPacker created on the next line: the script, "Normal" and two flags.
                // Its pack result then replaces the script text.
                context.Stack.AddFrame(scriptRef, "Normal", true, false);
                object packer = Operators.New(Convert.StringToTypeDesc("JavaScriptPacker", ResolveTypeFlags.UseAutoload | ResolveTypeFlags.ThrowErrors, TypeDesc, context, (NamingContext)null, (object[])null), TypeDesc, context, null);
                scriptRef.Value = CallSiteCache.PackScriptSite.Target(CallSiteCache.PackScriptSite, packer, context);

                // wrapScriptTag decides whether the packed code is echoed inside a script element
                // or bare.
                if (Convert.ObjectToBoolean(wrapScriptTag))
                {
                    ScriptContext.Echo("<script type=\"text/javascript\">", context);
                    ScriptContext.Echo(scriptRef.Value, context);
                    ScriptContext.Echo("</script>", context);
                }
                else
                {
                    ScriptContext.Echo(scriptRef.Value, context);
                }
            }

            // stopOnError ends the script after any failure output. Otherwise the caller receives
            // false and continues, so with showError and stopOnError both false a failed check
            // produces no output.
            if (Convert.ObjectToBoolean(stopOnError))
            {
                context.Die(null);
                return null;
            }
            return false;
        }

        /// <summary>
        /// Arg.Default marks an optional argument the caller left out, and that argument gets the
        /// given default. A supplied value, even null or false, is kept with by-value copy
        /// semantics.
        /// </summary>
        private static object ArgumentOrDefault(object argument, object defaultValue)
        {
            if (!ReferenceEquals(argument, Arg.Default))
            {
                return PhpVariable.Copy(argument, CopyReason.PassedByCopy);
            }
            return defaultValue;
        }

        /// <summary>
        /// True when $_GET holds the key with a non-null value, so an empty-string value still
        /// counts. A missing key or a non-array $_GET gives false.
        /// </summary>
        private static bool IsQuerySet(ScriptContext context, string key)
        {
            PhpArray query = context.AutoGlobals.Get.Value as PhpArray;
            return query != null && query[key] != null;
        }

        /// <summary>
        /// in_array with a guarded haystack: null goes straight to PhpArrays.InArray, and a
        /// non-array raises an implicit-cast warning and yields false. An array is searched with
        /// PHP's default loose comparison.
        /// </summary>
        private static bool InArrayChecked(object needle, object haystack)
        {
            if (haystack == null)
            {
                return PhpArrays.InArray(needle, null);
            }
            PhpArray array = haystack as PhpArray;
            if (array == null)
            {
                PhpException.InvalidImplicitCast(haystack, "array", "in_array");
                return false;
            }
            return PhpArrays.InArray(needle, array);
        }

        /// <summary>
        /// An array becomes comma-joined text, so two addresses give a,b. Anything else, such as
        /// null or false from a failed lookup, is shown as its var_export text.
        /// </summary>
        private static object FormatAddressList(object addresses)
        {
            return PhpVariables.IsArray(addresses) ? (object)PhpStrings.ImplodeGeneric(",", addresses) : PhpVariables.Export(addresses, true);
        }
    }

    #endregion
}
