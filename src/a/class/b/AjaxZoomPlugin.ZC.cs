/*
 * Converts an image's tile archive or tile-group folders into one flat folder of tiles for the
 * zoom viewer, and returns either false, nothing, or an HTML script block that raises a viewer
 * alert. zC first passes a chain of configuration and licence gates, then works out the tiles
 * folder from the image name. It blocks other runs with an uploading.txt marker file, unzips the
 * archive with a shell command on Linux, and moves tile-group subfolders up into the tiles folder.
 * It can also renumber the tile levels down by one. ReadDirectoryEntry and CloseDirectory wrap
 * readdir and closedir for the loops, QuoteShellArgument builds the unzip command, and
 * FormatFileSize adapts a stack-based call to the instance overload of that name.
 */
namespace a.@class.b {
	using System.ComponentModel;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using PHP.Core;
	using PHP.Core.Reflection;
	using PHP.Library;

	#pragma warning disable 1591

	public sealed partial class AjaxZoomPlugin : PhpObject {

		/// <summary>
		/// Returns false when a gate fails (zC not strictly true, pyrTiles off, the edition field
		/// not "unlimited", a failed licence check, a marker file present, or an unusable tiles
		/// folder). Otherwise it returns output, which stays null unless an error or success script
		/// was appended. The early `return false` exits all come before the marker file is written,
		/// so they leave nothing behind.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public object zC(ScriptContext context, object zoom, object imageName) {
			object output = default(object);
			// The method works on copies, so zoom and imageName keep PHP pass-by-value behaviour.
			zoom = PhpVariable.Copy(zoom, CopyReason.PassedByCopy);
			imageName = PhpVariable.Copy(imageName, CopyReason.PassedByCopy);

			object startTime, licenseValid, baseName, tilesDir, picDir, hasZip, zipFile, dirMode, createdMarker, markerHandle, message, tilesHandle, entry, subHandle, subEntry, renameHandle, parts, tempName, restoreHandle, tempEntry, finalName, endTime, elapsed, result;
			// Strict equality means only boolean true enables this step; 1 or "1" do not.
			if ( !Operators.StrictEquality(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "zC", Operators.GetItemKinds.Get, -838354986), true) ) {
				result = false;
			} else {
				// The start time is taken here so that the success message can report how long the
				// whole conversion took.
				startTime = PhpDateTime.MicroTime(true);
				if ( !Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "pyrTiles", Operators.GetItemKinds.Get, -1433780150)) ) {
					result = false;
				} else {
					this.SetEdition(context, Operators.GetItemExact(Operators.GetItemExact(zoom, (object)("config"), Operators.GetItemKinds.Get, -739161696), (object)("licenceType"), Operators.GetItemKinds.Get, -894529934));
					// The edition field is read after SetEdition receives licenceType, and
					// processing continues only when it compares loosely equal to "unlimited".
					if ( !PhpComparer.CompareEq(Operators.GetObjectFieldDirect(this, this.ConfigOption06, "def22eb5a3ce99d224e38f2e6604a103a6f", TypeDesc, false), "unlimited") ) {
						result = false;
					} else {
						licenseValid = PhpVariable.Copy(this.CheckLicense(context, Operators.GetItemExact(Operators.GetItemExact(zoom, (object)("config"), Operators.GetItemKinds.Get, -739161696), (object)("licenceKey"), Operators.GetItemKinds.Get, 621312468), false, false, false, Operators.GetItemExact(Operators.GetItemExact(zoom, (object)("config"), Operators.GetItemKinds.Get, -739161696), (object)("error300"), Operators.GetItemKinds.Get, -444585359), Operators.GetItemExact(Operators.GetItemExact(zoom, (object)("config"), Operators.GetItemKinds.Get, -739161696), (object)("error200"), Operators.GetItemKinds.Get, -444650895), Operators.GetItemExact(Operators.GetItemExact(zoom, (object)("config"), Operators.GetItemKinds.Get, -739161696), (object)("error100"), Operators.GetItemKinds.Get, -444716431), Operators.GetItemExact(Operators.GetItemExact(zoom, (object)("config"), Operators.GetItemKinds.Get, -739161696), (object)("allDomains"), Operators.GetItemKinds.Get, -819931858), Operators.GetItemExact(Operators.GetItemExact(zoom, (object)("config"), Operators.GetItemKinds.Get, -739161696), (object)("tld"), Operators.GetItemKinds.Get, -1028698942), Arg.Default), CopyReason.ReturnedByCopy);
						if ( !Convert.ObjectToBoolean(licenseValid) ) {
							result = false;
						} else {
							// GetTextBeforeLast with "." serves as the extension stripper here and
							// in the renaming loops below, so "shoe.jpg" yields the base name
							// "shoe".
							baseName = "";
							if ( Convert.ObjectToBoolean(imageName) ) {
								baseName = PhpVariable.Copy(this.GetTextBeforeLast(context, ".", imageName), CopyReason.ReturnedByCopy);
							} else {
								baseName = PhpVariable.Copy(this.GetTextBeforeLast(context, ".", Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "orgImgName", Operators.GetItemKinds.Get, 1527862276)), CopyReason.ReturnedByCopy);
							}
							// pyrTilesDir is joined to baseName with no separator, so the tiles
							// folder for "shoe" is pyrTilesDir followed directly by "shoe".
							tilesDir = PhpVariable.Copy(this.NormalizeSlashes(context, Operators.Concat(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "pyrTilesDir", Operators.GetItemKinds.Get, 1361566908), baseName), @"remove"), CopyReason.ReturnedByCopy);
							picDir = PhpVariable.Copy(this.NormalizeSlashes(context, Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "picDir", Operators.GetItemKinds.Get, -2051042536), @"remove"), CopyReason.ReturnedByCopy);
							hasZip = false;
							// The archive is looked for in the tiles folder first, then in picDir.
							// If neither has it, zipFile keeps the picDir path, and every later
							// archive step checks again whether that file exists.
							zipFile = Operators.Concat(new object[] { tilesDir, @"/", baseName, @".zip" });
							if ( PhpFile.Exists(Convert.ObjectToString(zipFile)) ) {
								hasZip = true;
							} else {
								zipFile = Operators.Concat(new object[] { picDir, @"/", baseName, @".zip" });
								if ( PhpFile.Exists(Convert.ObjectToString(zipFile)) ) {
									hasZip = true;
								}
							}
							// A marker in either folder means another run or upload is in
							// progress, so the call gives up without touching anything.
							if ( PhpFile.Exists(Convert.ObjectToString(Operators.Concat(tilesDir, @"/uploading.txt"))) || PhpFile.Exists(Convert.ObjectToString(Operators.Concat(picDir, @"/uploading.txt"))) ) {
								result = false;
							} else {
								dirMode = PhpVariable.Copy(this.FilterAllowedValue(context, Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "pyrChmod", Operators.GetItemKinds.Get, 2138164825)), CopyReason.ReturnedByCopy);
								// A found archive needs a writable tiles folder to unzip into. The
								// folder is created if missing and given dirMode, and the call
								// gives up only if it is still not writable.
								if ( Convert.ObjectToBoolean(hasZip) && !PhpFile.IsWritable(Convert.ObjectToString(tilesDir)) ) {
									if ( !PhpFile.IsDirectory(Convert.ObjectToString(tilesDir)) ) {
										PhpDirectory.MakeDirectory(Convert.ObjectToString(tilesDir), Convert.ObjectToInteger(dirMode));
										UnixFile.ChangeFileMode(Convert.ObjectToString(tilesDir), Convert.ObjectToInteger(dirMode));
									}
									if ( !PhpFile.IsWritable(Convert.ObjectToString(tilesDir)) ) {
										UnixFile.ChangeFileMode(Convert.ObjectToString(tilesDir), Convert.ObjectToInteger(dirMode));
									}
									if ( !PhpFile.IsWritable(Convert.ObjectToString(tilesDir)) ) {
										return false;
									}
								}
								// Without an archive, the tiles must already have been extracted
								// into a writable TileGroup0 subfolder.
								if ( !Convert.ObjectToBoolean(hasZip) ) {
									if ( !PhpFile.IsDirectory(Convert.ObjectToString(Operators.Concat(tilesDir, @"/TileGroup0"))) ) {
										return false;
									}
									if ( PhpFile.IsDirectory(Convert.ObjectToString(Operators.Concat(tilesDir, @"/TileGroup0"))) && !PhpFile.IsWritable(Convert.ObjectToString(Operators.Concat(tilesDir, @"/TileGroup0"))) ) {
										return false;
									}
								}
								createdMarker = false;
								// createdMarker records whether this call wrote the marker, so the
								// cleanup below deletes only a marker this run created.
								if ( !PhpFile.Exists(Convert.ObjectToString(Operators.Concat(tilesDir, @"/uploading.txt"))) ) {
									createdMarker = true;
									markerHandle = (PhpFile.Open(Convert.ObjectToString(Operators.Concat(tilesDir, @"/uploading.txt")), @"w") ?? (object)false);
									var markerResource = markerHandle as PhpResource;
									if (markerResource == null && markerHandle != null) {
										PhpException.InvalidImplicitCast(markerHandle, @"resource", @"fclose");
									} else {
										PhpFile.Close(markerResource);
									}
								}
								// Unzipping happens only when the archive exists and neither
								// 0-0-0.jpg nor TileGroup0 shows an earlier extraction. PHP_OS is
								// matched against "linux" case-insensitively because the shell
								// unzip command is only used there.
								if ( PhpFile.Exists(Convert.ObjectToString(zipFile)) && !PhpFile.Exists(Convert.ObjectToString(Operators.Concat(tilesDir, @"/0-0-0.jpg"))) && !PhpFile.IsDirectory(Convert.ObjectToString(Operators.Concat(tilesDir, @"/TileGroup0"))) && Convert.ObjectToBoolean(PhpStrings.Stristr(Convert.ObjectToString(context.GetConstantValue(@"PHP_OS", null)), @"linux") ?? (object)(false)) ) {
									if ( PhpFile.IsWritable(Convert.ObjectToString(zipFile)) ) {
										// Any output produced while the shell command runs is
										// buffered and then discarded, so it cannot leak into the
										// page.
										Output.Start();
										if ( Convert.ObjectToBoolean(PhpStrings.Stristr(Convert.ObjectToString(context.GetConstantValue(@"PHP_OS", null)), @"linux") ?? (object)(false)) ) {
											// The -j flag drops folder paths stored in the
											// archive, so every tile lands directly in the tiles
											// folder. Both paths are single-quoted for the shell.
											Shell.Exec(Convert.ObjectToString(Operators.Concat(new object[] { @"unzip -j ", QuoteShellArgument(zipFile), @" -d ", QuoteShellArgument(tilesDir) })));
										}
										Output.EndAndClean();
										// 511 is octal 0777, applied to everything under the tiles
										// folder after extraction.
										this.chmodAllDir(context, Operators.Concat(tilesDir, @"/"), 511);
									} else {
										// Error alerts are only produced when the errors option is
										// set; otherwise a non-writable archive is silently
										// skipped.
										if ( Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "errors", Operators.GetItemKinds.Get, 102879635)) ) {
											message = Operators.Concat(new object[] { @"The file ", zipFile, @" is not writable by PHP! Please change chmod" });
											if ( PhpVariables.IsBool(output) ) {
												output = @"";
											}
											output = Operators.Append(output, @"<script type=""text/javascript"">");
											output = Operators.Append(output, Operators.Concat(new object[] { @"jQuery.fn.axZm.zoomAlert('", message, @"','Error',false);" }));
											output = Operators.Append(output, @"</script>");
										}
									}
								} else if ( PhpFile.Exists(Convert.ObjectToString(zipFile)) && !PhpFile.Exists(Convert.ObjectToString(Operators.Concat(tilesDir, @"/0-0-0.jpg"))) && !PhpFile.IsDirectory(Convert.ObjectToString(Operators.Concat(tilesDir, @"/TileGroup0"))) && !Convert.ObjectToBoolean(PhpStrings.Stristr(Convert.ObjectToString(context.GetConstantValue(@"PHP_OS", null)), @"linux") ?? (object)(false)) ) {
									if ( Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "errors", Operators.GetItemKinds.Get, 102879635)) ) {
										message = Operators.Concat(new object[] { @"Can not open a Zip file on ", context.GetConstantValue(@"PHP_OS", null), @" (not implemented). Please unzip all the contens of ", zipFile, @" into ", tilesDir });
										if ( PhpVariables.IsBool(output) ) {
											output = @"";
										}
										output = Operators.Append(output, @"<script type=""text/javascript"">");
										output = Operators.Append(output, Operators.Concat(new object[] { @"jQuery.fn.axZm.zoomAlert('", message, @"','Error',false);" }));
										output = Operators.Append(output, @"</script>");
									}
								}
								// This pass moves every entry of each writable subfolder (such as
								// TileGroup0) up into the tiles folder, then removes the emptied
								// subfolder.
								tilesHandle = (PhpDirectory.Open(Convert.ObjectToString(Operators.Concat(tilesDir, @"/"))) ?? (object)false);
								if ( PhpVariables.IsResource(tilesHandle) ) {
									// The loop compares strictly with false, so an entry named "0"
									// does not end it early.
									while ( Operators.StrictEquality(false, entry = ReadDirectoryEntry(tilesHandle)) == false ) {
										if ( !PhpComparer.CompareEq(entry, @".") && !PhpComparer.CompareEq(entry, @"..") ) {
											if ( PhpFile.IsDirectory(Convert.ObjectToString(Operators.Concat(new object[] { tilesDir, @"/", entry }))) && PhpFile.IsWritable(Convert.ObjectToString(Operators.Concat(new object[] { tilesDir, @"/", entry }))) ) {
												subHandle = (PhpDirectory.Open(Convert.ObjectToString(Operators.Concat(new object[] { tilesDir, @"/", entry }))) ?? (object)false);
												if ( PhpVariables.IsResource(subHandle) ) {
													while ( Operators.StrictEquality(false, subEntry = ReadDirectoryEntry(subHandle)) == false ) {
														if ( !PhpComparer.CompareEq(subEntry, @".") && !PhpComparer.CompareEq(subEntry, @"..") ) {
															PhpFile.Rename(Convert.ObjectToString(Operators.Concat(new object[] { tilesDir, @"/", entry, @"/", subEntry })), Convert.ObjectToString(Operators.Concat(new object[] { tilesDir, @"/", subEntry })));
														}
													}
												}
												CloseDirectory(subHandle);
												PhpDirectory.RemoveDirectory(Convert.ObjectToString(Operators.Concat(new object[] { tilesDir, @"/", entry })));
											}
										}
									}
								}
								CloseDirectory(tilesHandle);
								// Renumbering runs only when neither 0-1-0.jpg nor 0-0-1.jpg
								// exists. It deletes the single top tile 0-0-0.jpg and lowers each
								// tile's level by one.
								if ( ! ( PhpFile.Exists(Convert.ObjectToString(Operators.Concat(tilesDir, @"/0-1-0.jpg"))) || PhpFile.Exists(Convert.ObjectToString(Operators.Concat(tilesDir, @"/0-0-1.jpg"))) ) ) {
									PhpFile.Delete(Convert.ObjectToString(Operators.Concat(tilesDir, @"/0-0-0.jpg")));
									renameHandle = (PhpDirectory.Open(Convert.ObjectToString(tilesDir)) ?? (object)false);
									if ( PhpVariables.IsResource(renameHandle) ) {
										while ( Operators.StrictEquality(false, entry = ReadDirectoryEntry(renameHandle)) == false ) {
											if ( !PhpComparer.CompareEq(entry, @".") && !PhpComparer.CompareEq(entry, @"..") ) {
												if ( PhpComparer.CompareEq(PhpStrings.Substring(entry, -3) ?? (object)(false), @"jpg") ) {
													// For "2-3-1.jpg", the parts are 2, 3 and 1, and
													// tempName becomes "1-3-1.tmp".
													parts = (PhpStrings.Explode(@"-", Convert.ObjectToString(this.GetTextBeforeLast(context, @".", entry))) ?? (object)false);
													tempName = Operators.Concat(new object[] { Operators.Subtract(PhpVariables.IntVal(Operators.GetItem(parts, 0, Operators.GetItemKinds.Get)), 1), @"-", PhpVariables.IntVal(Operators.GetItem(parts, 1, Operators.GetItemKinds.Get)), @"-", PhpVariables.IntVal(Operators.GetItem(parts, 2, Operators.GetItemKinds.Get)), @".tmp" });
													// Renaming to .tmp first keeps a lowered name from
													// overwriting a jpg that has not been processed yet.
													// It also stops the same readdir loop from picking
													// the file up again as a jpg and lowering it twice.
													PhpFile.Rename(Convert.ObjectToString(Operators.Concat(new object[] { tilesDir, @"/", entry })), Convert.ObjectToString(Operators.Concat(new object[] { tilesDir, @"/", tempName })));
												}
											}
										}
									}
									CloseDirectory(renameHandle);
									// A second pass turns every .tmp back into .jpg, so
									// "1-3-1.tmp" becomes "1-3-1.jpg".
									restoreHandle = (PhpDirectory.Open(Convert.ObjectToString(tilesDir)) ?? (object)false);
									if ( PhpVariables.IsResource(restoreHandle) ) {
										while ( Operators.StrictEquality(false, tempEntry = ReadDirectoryEntry(restoreHandle)) == false ) {
											if ( !PhpComparer.CompareEq(tempEntry, @".") && !PhpComparer.CompareEq(tempEntry, @"..") ) {
												if ( PhpComparer.CompareEq(this.GetTextAfterLast(context, @".", tempEntry), @"tmp") ) {
													finalName = Operators.Concat(this.GetTextBeforeLast(context, @".", tempEntry), @".jpg");
													PhpFile.Rename(Convert.ObjectToString(Operators.Concat(new object[] { tilesDir, @"/", tempEntry })), Convert.ObjectToString(Operators.Concat(new object[] { tilesDir, @"/", finalName })));
												}
											}
										}
									}
									CloseDirectory(restoreHandle);
									// These two files from the archive are removed from the tiles
									// folder after renumbering.
									if ( PhpFile.Exists(Convert.ObjectToString(Operators.Concat(tilesDir, @"/ImageProperties.xml"))) ) {
										PhpFile.Delete(Convert.ObjectToString(Operators.Concat(tilesDir, @"/ImageProperties.xml")));
									}
									if ( PhpFile.Exists(Convert.ObjectToString(Operators.Concat(tilesDir, @"/zoomifyViewer.swf"))) ) {
										PhpFile.Delete(Convert.ObjectToString(Operators.Concat(tilesDir, @"/zoomifyViewer.swf")));
									}
								}
								if ( Convert.ObjectToBoolean(createdMarker) ) {
									if ( PhpFile.Exists(Convert.ObjectToString(Operators.Concat(tilesDir, @"/uploading.txt"))) ) {
										PhpFile.Delete(Convert.ObjectToString(Operators.Concat(tilesDir, @"/uploading.txt")));
									}
								}
								// The success alert appears only when no error script was
								// produced, pyrDialog is on, and a 0-0-0.jpg tile exists after
								// processing.
								if ( Convert.ObjectToBoolean(output) == false && Convert.ObjectToBoolean(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "pyrDialog", Operators.GetItemKinds.Get, -860649224)) && PhpFile.Exists(Convert.ObjectToString(Operators.Concat(tilesDir, @"/0-0-0.jpg"))) ) {
									endTime = PhpDateTime.MicroTime(true);
									// The timeDecimals field sets the precision, so a value of 3
									// builds the format "%.3f" and shows an elapsed time such as
									// "1.234".
									elapsed = (PhpStrings.Format(Convert.ObjectToString(Operators.Concat(new object[] { @"%.", Operators.GetObjectFieldDirect(this, this.timeDecimals, "defa2aacbd15b619a9b9e5581a6c33bd2b1", TypeDesc, false), @"f" })), new object[] { Operators.Subtract(endTime, startTime) }) ?? (object)false);
									message = Operators.Concat(new object[] { @"Image tiles must have been converted. Time needed: ", elapsed, @" seconds. " });
									// The comparison is loose, so a tileSize of "256" also skips
									// the extra tile-size note.
									if ( !PhpComparer.CompareEq(Operators.GetItemExact(Operators.GetItemExact(zoom, "config", Operators.GetItemKinds.Get, -739161696), "tileSize", Operators.GetItemKinds.Get, -308098975), 256) ) {
										message = Operators.Append(message, @"Please note that on default the tile size is set to 384 (px). If you are getting wrong picture by zooming set tileSize option in zoomConfigCustom.inc.php to 256 or set pyrAutoDetect option to true.");
									}
									if ( PhpVariables.IsBool(output) ) {
										output = @"";
									}
									output = Operators.Append(output, @"<script type=""text/javascript"">");
									output = Operators.Append(output, Operators.Concat(new object[] { @"jQuery.fn.axZm.zoomAlert('", message, @"','Success',false);" }));
									output = Operators.Append(output, @"</script>");
								}
								result = output;
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the next entry name, or false when the directory is finished. A non-null value
		/// that is not a resource raises the readdir cast warning and also returns false, which
		/// ends the caller's loop.
		/// </summary>
		private static object ReadDirectoryEntry(object handle) {
			var resource = handle as PhpResource;
			if (resource == null && handle != null) {
				PhpException.InvalidImplicitCast(handle, @"resource", @"readdir");
				return false;
			}
			return PhpDirectory.Read(resource) ?? (object)false;
		}

		/// <summary>
		/// Closes a directory handle. A non-null value that is not a resource only raises the
		/// closedir cast warning and is not closed.
		/// </summary>
		private static void CloseDirectory(object handle) {
			var resource = handle as PhpResource;
			if (resource == null && handle != null) {
				PhpException.InvalidImplicitCast(handle, @"resource", @"closedir");
				return;
			}
			PhpDirectory.Close(resource);
		}

		/// <summary>
		/// Wraps the value in single quotes and turns each embedded quote into '\'' so the shell
		/// reads it as a single argument; a'b becomes 'a'\''b'.
		/// </summary>
		private static string QuoteShellArgument(object value) {
			return "'" + Convert.ObjectToString(value).Replace("'", @"'\''") + "'";
		}

		/// <summary>
		/// Stack-based entry point that reads two optional arguments from positions 1 and 2. It
		/// removes the call frame before passing them to the instance FormatFileSize with the
		/// caller's script context.
		/// </summary>
		[SpecialName]
		private static object FormatFileSize(object instance, PhpStack stack) {
			stack.CalleeName = "defca745d5b504a068842a0b4f653734247";
			var target = (AjaxZoomPlugin)instance;
			ScriptContext context = stack.Context;
			object first = stack.PeekValueOptional(1);
			object second = stack.PeekValueOptional(2);
			stack.RemoveFrame();
			return target.FormatFileSize(context, first, second);
		}
	}
}
