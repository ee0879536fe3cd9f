using System;
using System.Collections;

namespace HardwareInventory
{
	internal sealed partial class AdapterHost
	{
		internal sealed partial class AppSettings
		{
			/// <summary>
			/// Reads every setting from three child sections of the configuration document: the
			/// first section holds switches, texts and paths, the second holds display flags,
			/// numbers and dates, and the third holds messages and colours. Most entries are
			/// wrapped so that a missing or unreadable value falls back to a fixed default, but the
			/// unwrapped reads let an exception leave this method with only the earlier settings
			/// assigned.
			/// </summary>
			public void Load(AdapterHost.ContentWriter writer)
			{
				AdapterHost.DynamicInvoker node = writer.Records().GetChild((string)GetText(16958));

				UseDefaultLayout = ParseBool(LookupByName(node, GetText(16994)));

				try
				{
					if (LookupByName(node, GetText(17304)) != null)
						AllowCaching = ParseBool(LookupByName(node, GetText(17304)));
					else
						AllowCaching = false;
				}
				catch
				{
					AllowCaching = false;
				}

				try
				{
					if (LookupByName(node, GetText(17336)) != null)
						UseSecureMode = bool.Parse((string)LookupByName(node, StringTable.Entries.GetString(17336)));
					else
						UseSecureMode = false;
				}
				catch
				{
					UseSecureMode = false;
				}

				try
				{
					if ((object)node.GetAttribute(StringTable.Entries.GetString(17056)) != null)
						ShowPreview = ParseBool(LookupByName(node, GetText(17056)));
					else
						ShowPreview = true;
				}
				catch
				{
					ShowPreview = true;
				}

				try
				{
					if ((object)node.GetAttribute(StringTable.Entries.GetString(17160)) != null)
						EnableLogging = bool.Parse(node.GetAttribute((string)GetText(17160)));
					else
						EnableLogging = false;
				}
				catch
				{
					EnableLogging = false;
				}

				try
				{
					if (LookupByName(node, GetText(17112)) != null)
						ShowHiddenFiles = ParseBool(LookupByName(node, GetText(17112)));
					else
						ShowHiddenFiles = false;
				}
				catch
				{
					ShowHiddenFiles = false;
				}

				try
				{
					if ((object)node.GetAttribute((string)GetText(17234)) != null)
					{
						string joined = ((string)ReplaceText(ReplaceText(LookupByName(node, GetText(17234)), GetText(7896), GetText(14378)), GetText(7890), GetText(14372))).Replace((string)GetText(17210), (string)GetText(20820));
						// Paths are separated by ';', and empty pieces are dropped, so a doubled
						// or trailing ';' adds nothing to the list.
						string[] parts = (string[])SplitWithOptions(joined, new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
						// The list is cleared only when this entry exists. With no entry, the
						// previous contents are kept; after a read failure the catch clears them.
						LoadedFiles.Clear();
						// If the first path does not contain either of the two marker texts, a
						// fixed entry is inserted at the front, so the stored list can be one
						// longer than the entry itself. An empty entry still yields that single
						// fixed entry.
						if (parts.Length == 0 || (!ContainsText(parts[0], GetText(24118)) && !parts[0].Contains((string)GetText(24142))))
						{
							LoadedFiles.Add((string)GetText(16932));
						}
						LoadedFiles.AddRange(parts);
					}
				}
				catch
				{
					ClearList(LoadedFiles);
				}

				// The status text is never read from the document and is always reset on load.
				StatusText = "";

				try
				{
					if (LookupByName(node, GetText(17412)) != null)
						TempPath = ExpandPath(node.GetAttribute((string)GetText(17412)));
					else
						TempPath = "";
				}
				catch
				{
					TempPath = "";
				}

				try
				{
					if ((object)node.GetAttribute((string)GetText(17432)) != null)
						Domain = node.GetAttribute((string)GetText(17432)).Trim();
					else
						Domain = "";
				}
				catch
				{
					Domain = "";
				}

				try
				{
					if (LookupByName(node, GetText(17452)) != null)
						ProxyHost = LookupByName(node, GetText(17452));
					else
						ProxyHost = "";
				}
				catch
				{
					ProxyHost = "";
				}

				try
				{
					if (LookupByName(node, GetText(17480)) != null)
						ProxyUser = node.GetAttribute((string)GetText(17480));
					else
						ProxyUser = "";
				}
				catch
				{
					ProxyUser = "";
				}

				// These two settings have no catch, so a bad value stops the load here.
				if (LookupByName(node, StringTable.Entries.GetString(17678)) != null)
					AllowMultiSelect = ParseBool(LookupByName(node, StringTable.Entries.GetString(17678)));
				else
					AllowMultiSelect = false;

				if (LookupByName(node, GetText(17720)) != null)
					ShowPreviewPane = ParseBool(LookupByName(node, GetText(17720)));
				else
					ShowPreviewPane = false;

				try
				{
					if (LookupByName(node, GetText(17760)) != null)
						IsDirty = ParseBool(LookupByName(node, GetText(17760)));
					else
						IsDirty = true;
				}
				catch
				{
				}

				try
				{
					if (LookupByName(node, GetText(17804)) != null)
						ShowStatusBar = ParseBool(LookupByName(node, StringTable.Entries.GetString(17804)));
					else
						ShowStatusBar = false;
				}
				catch
				{
				}

				try
				{
					if (LookupByName(node, GetText(17842)) != null)
						ShowToolbar = ParseBool(node.GetAttribute(StringTable.Entries.GetString(17842)));
					else
						ShowToolbar = false;
				}
				catch
				{
					ShowToolbar = false;
				}

				try
				{
					if ((object)node.GetAttribute((string)GetText(17916)) != null)
						AutoSave = ParseBool(LookupByName(node, StringTable.Entries.GetString(17916)));
					else
						AutoSave = true;
				}
				catch
				{
				}

				try
				{
					if (LookupByName(node, GetText(17966)) != null)
						EnableSounds = ParseBool(LookupByName(node, GetText(17966)));
					else
						EnableSounds = false;
				}
				catch
				{
				}

				try
				{
					if (LookupByName(node, GetText(18000)) != null)
						CompressOutput = ParseBool(LookupByName(node, GetText(18000)));
					else
						CompressOutput = false;
				}
				catch
				{
					CompressOutput = false;
				}

				try
				{
					if (LookupByName(node, GetText(18038)) != null)
						ConfirmOverwrite = ParseBool(LookupByName(node, StringTable.Entries.GetString(18038)));
					else
						ConfirmOverwrite = false;
				}
				catch
				{
					ConfirmOverwrite = false;
				}

				try
				{
					if (LookupByName(node, GetText(18086)) != null)
						ValidateInput = bool.Parse((string)LookupByName(node, GetText(18086)));
					else
						ValidateInput = true;
				}
				catch
				{
					ValidateInput = true;
				}

				try
				{
					if (LookupByName(node, GetText(18132)) != null)
						TrackChanges = ParseBool(LookupByName(node, GetText(18132)));
					else
						TrackChanges = false;
				}
				catch
				{
					TrackChanges = false;
				}

				try
				{
					if (LookupByName(node, GetText(18178)) != null)
						ShowSplash = ParseBool(LookupByName(node, StringTable.Entries.GetString(18178)));
					else
						ShowSplash = false;
				}
				catch
				{
					ShowSplash = false;
				}

				try
				{
					if (LookupByName(node, GetText(18232)) != null)
						IsSearchCaseSensitive = ParseBool(LookupByName(node, GetText(18232)));
					else
						IsSearchCaseSensitive = true;
				}
				catch
				{
					IsSearchCaseSensitive = true;
				}

				try
				{
					if (LookupByName(node, StringTable.Entries.GetString(18306)) != null)
						UseRegex = bool.Parse((string)LookupByName(node, GetText(18306)));
					else
						UseRegex = true;
				}
				catch
				{
					UseRegex = true;
				}

				try
				{
					if (LookupByName(node, GetText(18380)) != null)
						ReadOnlyMode = ParseBool(LookupByName(node, GetText(18380)));
					else
						ReadOnlyMode = false;
				}
				catch
				{
					ReadOnlyMode = false;
				}

				try
				{
					if ((object)node.GetAttribute((string)GetText(18416)) != null)
						WrapText = bool.Parse((string)LookupByName(node, GetText(18416)));
					else
						WrapText = false;
				}
				catch
				{
					WrapText = false;
				}

				try
				{
					if (LookupByName(node, StringTable.Entries.GetString(18454)) != null)
						ShowLineNumbers = ParseBool(LookupByName(node, GetText(18454)));
					else
						ShowLineNumbers = false;
				}
				catch
				{
					ShowLineNumbers = false;
				}

				try
				{
					if (LookupByName(node, GetText(18500)) != null)
						HighlightSyntax = ParseBool(node.GetAttribute((string)GetText(18500)));
					else
						HighlightSyntax = false;
				}
				catch
				{
					HighlightSyntax = false;
				}

				try
				{
					if (LookupByName(node, GetText(18538)) != null)
						ExpandAll = ParseBool(LookupByName(node, GetText(18538)));
					else
						ExpandAll = false;
				}
				catch
				{
					ExpandAll = false;
				}

				try
				{
					if ((object)node.GetAttribute(StringTable.Entries.GetString(18574)) != null)
						RememberPosition = ParseBool(node.GetAttribute((string)GetText(18574)));
					else
						RememberPosition = false;
				}
				catch
				{
					RememberPosition = false;
				}

				try
				{
					if (LookupByName(node, StringTable.Entries.GetString(18616)) != null)
						UseDarkTheme = ParseBool(LookupByName(node, GetText(18616)));
					else
						UseDarkTheme = false;
				}
				catch
				{
					UseDarkTheme = false;
				}

				try
				{
					if (LookupByName(node, GetText(18698)) != null)
						AnimateTransitions = bool.Parse((string)LookupByName(node, StringTable.Entries.GetString(18698)));
					else
						AnimateTransitions = false;
				}
				catch
				{
					AnimateTransitions = false;
				}

				try
				{
					if (LookupByName(node, GetText(18738)) != null)
						ShowTooltips = ParseBool(node.GetAttribute((string)GetText(18738)));
					else
						ShowTooltips = false;
				}
				catch
				{
					ShowTooltips = false;
				}

				try
				{
					if (LookupByName(node, GetText(18654)) != null)
						ConfirmExit = ParseBool(node.GetAttribute((string)GetText(18654)));
					else
						ConfirmExit = false;
				}
				catch
				{
					ConfirmExit = false;
				}

				try
				{
					if (LookupByName(node, GetText(18784)) != null)
						AllowDrop = bool.Parse((string)LookupByName(node, GetText(18784)));
					else
						AllowDrop = false;
				}
				catch
				{
					AllowDrop = false;
				}

				try
				{
					if (LookupByName(node, GetText(18816)) != null)
						ShowGrid = ParseBool(LookupByName(node, GetText(18816)));
					else
						ShowGrid = true;
				}
				catch
				{
					ShowGrid = true;
				}

				try
				{
					if (LookupByName(node, StringTable.Entries.GetString(18848)) != null)
						SnapToGrid = ParseBool(LookupByName(node, GetText(18848)));
					else
						SnapToGrid = true;
				}
				catch
				{
					SnapToGrid = true;
				}

				try
				{
					if (LookupByName(node, GetText(18924)) != null)
						ReloadOnChange = ParseBool(LookupByName(node, GetText(18924)));
					else
						ReloadOnChange = false;
				}
				catch
				{
					ReloadOnChange = false;
				}

				try
				{
					if (LookupByName(node, GetText(18988)) != null)
						ShowRuler = ParseBool(LookupByName(node, GetText(18988)));
					else
						ShowRuler = false;
				}
				catch
				{
					ShowRuler = false;
				}

				try
				{
					if ((object)node.GetAttribute((string)GetText(19038)) != null)
						ShowScrollbars = bool.Parse((string)LookupByName(node, GetText(19038)));
					else
						ShowScrollbars = false;
				}
				catch
				{
					ShowScrollbars = false;
				}

				try
				{
					if (LookupByName(node, GetText(19102)) != null)
						FocusOnOpen = ParseBool(LookupByName(node, StringTable.Entries.GetString(19102)));
					else
						FocusOnOpen = false;
				}
				catch
				{
					FocusOnOpen = false;
				}

				try
				{
					if (LookupByName(node, GetText(19166)) != null)
						MinimizeToTray = ParseBool(LookupByName(node, StringTable.Entries.GetString(19166)));
					else
						MinimizeToTray = false;
				}
				catch
				{
					MinimizeToTray = false;
				}

				try
				{
					if (LookupByName(node, GetText(19228)) != null)
						StartMaximized = bool.Parse((string)LookupByName(node, StringTable.Entries.GetString(19228)));
					else
						StartMaximized = false;
				}
				catch
				{
					StartMaximized = false;
				}

				try
				{
					if (LookupByName(node, GetText(19298)) != null)
						ShowHints = ParseBool(LookupByName(node, GetText(19298)));
					else
						ShowHints = false;
				}
				catch
				{
					ShowHints = false;
				}

				try
				{
					if ((object)node.GetAttribute((string)GetText(19356)) != null)
						UseAntialiasing = ParseBool(LookupByName(node, StringTable.Entries.GetString(19356)));
					else
						UseAntialiasing = true;
				}
				catch
				{
					UseAntialiasing = true;
				}

				try
				{
					if (LookupByName(node, GetText(19402)) != null)
						FollowLinks = ParseBool(node.GetAttribute((string)GetText(19402)));
					else
						FollowLinks = false;
				}
				catch
				{
					FollowLinks = false;
				}

				// The number of recent items falls back to 9 when the entry is missing or is not a
				// number.
				try
				{
					if (LookupByName(node, GetText(19470)) != null)
						MaxRecentItems = ParseInt(LookupByName(node, GetText(19470)));
					else
						MaxRecentItems = 9;
				}
				catch
				{
					MaxRecentItems = 9;
				}

				try
				{
					if ((object)node.GetAttribute((string)GetText(19550)) != null)
						IsLoaded = ParseBool(LookupByName(node, GetText(19550)));
					else
						IsLoaded = false;
				}
				catch
				{
					IsLoaded = false;
				}

				try
				{
					if (LookupByName(node, StringTable.Entries.GetString(19646)) != null)
						UseBackups = bool.Parse(node.GetAttribute((string)GetText(19646)));
					else
						UseBackups = false;
				}
				catch
				{
					UseBackups = false;
				}

				try
				{
					if (LookupByName(node, StringTable.Entries.GetString(19732)) != null)
						IsVisible = ParseBool(LookupByName(node, GetText(19732)));
					else
						IsVisible = true;
				}
				catch
				{
					IsVisible = true;
				}

				try
				{
					if (LookupByName(node, GetText(19784)) != null)
						IsInteractive = ParseBool(LookupByName(node, GetText(19784)));
					else
						IsInteractive = true;
				}
				catch
				{
				}

				try
				{
					if (LookupByName(node, GetText(19836)) != null)
						UseCompactMode = ParseBool(LookupByName(node, GetText(19836)));
					else
						UseCompactMode = true;
				}
				catch
				{
				}

				if (LookupByName(node, GetText(20042)) != null)
					CheckForUpdates = ParseBool(node.GetAttribute((string)GetText(20042)));
				else
					CheckForUpdates = true;

				LastError = LookupByName(node, StringTable.Entries.GetString(20134));
				// One marker text inside the subtitle is replaced with this computer's name.
				Subtitle = ReplaceText(LookupByName(node, GetText(20204)), GetText(24162), Environment.MachineName);
				Header = LookupByName(node, StringTable.Entries.GetString(20284));

				try
				{
					if (LookupByName(node, GetText(20324)) != null)
						Tooltip = LookupByName(node, GetText(20324));
					else
						Tooltip = "";
				}
				catch
				{
					Tooltip = "";
				}

				try
				{
					Footer = LookupByName(node, GetText(20258));
					if (Footer == null)
						Footer = "";
				}
				catch
				{
					Footer = "";
				}

				try
				{
					if (LookupByName(node, GetText(20720)) != null)
						Caption = LookupByName(node, GetText(20720));
					else
						Caption = "";
				}
				catch
				{
					Caption = "";
				}

				try
				{
					if (LookupByName(node, StringTable.Entries.GetString(20748)) != null)
						DefaultPath = LookupByName(node, GetText(20748));
					else
						DefaultPath = GetText(14626);
				}
				catch
				{
					DefaultPath = GetText(14626);
				}

				try
				{
					if (LookupByName(node, StringTable.Entries.GetString(20782)) != null)
						HelpUrl = node.GetAttribute((string)GetText(20782));
					else
						HelpUrl = GetText(14730);
				}
				catch
				{
					HelpUrl = GetText(14730);
				}

				// CachePath stays null when its entry is missing; only a value that is present is
				// expanded.
				CachePath = LookupByName(node, GetText(20364));
				if (CachePath != null)
					CachePath = ExpandPath(CachePath);

				try
				{
					ConfigPath = LookupByName(node, GetText(20432));
					if (ConfigPath == null)
						ConfigPath = "";
				}
				catch
				{
					ConfigPath = "";
				}

				try
				{
					ThemeName = LookupByName(node, GetText(20482));
					if (ThemeName == null)
						ThemeName = "";
				}
				catch
				{
					ThemeName = "";
				}

				// Like the other unguarded reads, a failure here leaves every later setting
				// unassigned.
				AutoIndent = ParseBool(node.GetAttribute((string)GetText(20556)));

				// ShowWelcome is set only when the entry holds at least one character. Otherwise
				// it keeps its previous value.
				if (LookupByName(node, GetText(20616)) != null && GetTextLength(LookupByName(node, GetText(20616))) > 0)
					ShowWelcome = ParseBool(LookupByName(node, GetText(20616)));

				RegisterName(ByteData, LookupByName(node, GetText(20656)));
				Title = LookupByName(node, GetText(20678));

				// The option pairs are separated by '|'. Each key and each value then has two text
				// replacements applied to it.
				string optionText = node.GetAttribute((string)GetText(20864));
				string[] options = (string[])SplitText(optionText, new char[] { '|' });
				// Entries alternate as key and value, so integer division drops a trailing key
				// that has no value; five parts give two pairs. Hashtable.Add throws on a repeated
				// key, and this loop has no catch around it.
				for (int index = 0; index < options.Length / 2; index++)
				{
					((Hashtable)OptionsTable).Add(
						ReplaceText(ReplaceText(options[index * 2], GetText(20826), GetText(20820)), StringTable.Entries.GetString(20842), GetText(13540)),
						ReplaceText(options[index * 2 + 1].Replace(StringTable.Entries.GetString(20826), (string)GetText(20820)), GetText(20842), GetText(13540)));
				}

				IsConnected = ParseBool(LookupByName(node, GetText(20922)));

				// The node variable is reused here, so every lookup below reads the second section
				// and none of the entries of the first section is visible any more.
				node = ((AdapterHost.ElementList)EvaluateOperation(writer)).GetChild((string)GetText(20986));

				try
				{
					if (LookupByName(node, GetText(22504)) != null)
						ShowFooter = ParseBool(LookupByName(node, GetText(22504)));
					else
						ShowFooter = true;
				}
				catch
				{
					ShowFooter = true;
				}

				try
				{
					// There is no else branch, so a missing entry leaves Notes unchanged; it is
					// set to empty only when the read throws.
					if (LookupByName(node, GetText(22578)) != null)
						Notes = LookupByName(node, GetText(22578));
				}
				catch
				{
					Notes = "";
				}

				IsFrozen = ParseBool(node.GetAttribute((string)GetText(21016)));
				ShowIcons = ParseBool(LookupByName(node, GetText(21220)));
				// IsWrapped, IsNumbered and IsAnimated start as copies of ShowIcons. Each one
				// keeps that copy when its own entry is missing or cannot be read, so for example
				// ShowIcons true with no wrap entry gives IsWrapped true.
				IsWrapped = ShowIcons;
				IsNumbered = ShowIcons;
				IsAnimated = ShowIcons;

				try
				{
					if (LookupByName(node, StringTable.Entries.GetString(21350)) != null)
						IsWrapped = bool.Parse((string)LookupByName(node, StringTable.Entries.GetString(21350)));
					else
						IsWrapped = ShowIcons;
				}
				catch
				{
					IsWrapped = ShowIcons;
				}

				try
				{
					if (LookupByName(node, GetText(21066)) != null)
						IsTrusted = ParseBool(LookupByName(node, StringTable.Entries.GetString(21066)));
					else
						IsTrusted = true;
				}
				catch
				{
					IsTrusted = true;
				}

				try
				{
					if (LookupByName(node, GetText(21414)) != null)
						IsNumbered = ParseBool(LookupByName(node, GetText(21414)));
					else
						IsNumbered = ShowIcons;
				}
				catch
				{
					IsNumbered = ShowIcons;
				}

				try
				{
					if (LookupByName(node, GetText(21282)) != null)
						IsAnimated = ParseBool(LookupByName(node, GetText(21282)));
					else
						IsAnimated = ShowIcons;
				}
				catch
				{
					IsAnimated = ShowIcons;
				}

				try
				{
					if ((object)node.GetAttribute(StringTable.Entries.GetString(21480)) != null)
						IsSortedAscending = ParseBool(LookupByName(node, GetText(21480)));
					else
						IsSortedAscending = true;
				}
				catch
				{
					IsSortedAscending = true;
				}

				if (LookupByName(node, GetText(21116)) != null)
					IsEnabledByDefault = ParseBool(node.GetAttribute((string)GetText(21116)));
				else
					IsEnabledByDefault = true;

				try
				{
					if (LookupByName(node, GetText(21168)) != null)
						AllowEmpty = ParseBool(LookupByName(node, GetText(21168)));
					else
						AllowEmpty = true;
				}
				catch
				{
					AllowEmpty = true;
				}

				if ((object)node.GetAttribute((string)GetText(21824)) != null)
					IsFiltered = ParseBool(node.GetAttribute((string)GetText(21824)));
				else
					IsFiltered = false;

				// This assignment always overwrites the value set just above from a different
				// entry, so only the second entry decides IsFiltered.
				if (LookupByName(node, StringTable.Entries.GetString(21566)) != null)
					IsFiltered = ParseBool(LookupByName(node, GetText(21566)));
				else
					IsFiltered = false;

				// IsLocked is never read from the document and is always reset to false.
				IsLocked = false;

				if (LookupByName(node, GetText(22878)) != null)
					IsDirty2 = ParseBool(LookupByName(node, GetText(22878)));
				else
					IsDirty2 = false;

				if (LookupByName(node, GetText(23082)) != null)
					IsRunning = ParseBool(LookupByName(node, StringTable.Entries.GetString(23082)));
				else
					IsRunning = false;

				if (LookupByName(node, GetText(22928)) != null)
					IsDeleted = ParseBool(node.GetAttribute((string)GetText(22928)));
				else
					IsDeleted = false;

				try
				{
					// A name that is not a member of LicenseKind throws and is swallowed, so
					// CurrentLayout keeps whatever value it had before the call.
					if (LookupByName(node, GetText(22982)) != null)
						CurrentLayout = (Licensing2.LicenseKind)Enum.Parse(typeof(Licensing2.LicenseKind), (string)LookupByName(node, StringTable.Entries.GetString(22982)));
				}
				catch
				{
				}

				// bool.Parse accepts only "True" or "False" (case-insensitive). Any other text, or
				// a missing entry, throws and ends the whole load.
				IsDragging = bool.Parse((string)LookupByName(node, StringTable.Entries.GetString(21926)));

				try
				{
					if (LookupByName(node, StringTable.Entries.GetString(21668)) != null)
						IsCompressed = ParseBool(LookupByName(node, GetText(21668)));
					else
						IsCompressed = false;
				}
				catch
				{
					IsCompressed = false;
				}

				try
				{
					if ((object)node.GetAttribute((string)GetText(21706)) != null)
						IsExpanded = ParseBool(node.GetAttribute((string)GetText(21706)));
					else
						IsExpanded = true;
				}
				catch
				{
					IsExpanded = true;
				}

				try
				{
					if (LookupByName(node, GetText(21744)) != null)
						HasHeader = ParseBool(LookupByName(node, GetText(21744)));
					else
						HasHeader = true;
				}
				catch
				{
					HasHeader = true;
				}

				try
				{
					if (LookupByName(node, StringTable.Entries.GetString(21786)) != null)
						HasFooter = bool.Parse((string)LookupByName(node, StringTable.Entries.GetString(21786)));
					else
						HasFooter = true;
				}
				catch
				{
					HasFooter = true;
				}

				try
				{
					if (LookupByName(node, StringTable.Entries.GetString(21974)) != null)
						IsSelected = bool.Parse((string)LookupByName(node, GetText(21974)));
					else
						IsSelected = false;
				}
				catch
				{
					IsSelected = false;
				}

				try
				{
					if (LookupByName(node, GetText(22030)) != null)
						IsHighlighted = ParseBool(LookupByName(node, StringTable.Entries.GetString(22030)));
					else
						IsHighlighted = false;
				}
				catch
				{
					IsHighlighted = false;
				}

				try
				{
					if (LookupByName(node, GetText(22664)) != null)
						IsLocked2 = ParseBool(node.GetAttribute(StringTable.Entries.GetString(22664)));
					else
						IsLocked2 = false;
				}
				catch
				{
					IsLocked2 = false;
				}

				try
				{
					if (LookupByName(node, GetText(22726)) != null)
						IsReadOnly2 = ParseBool(node.GetAttribute(StringTable.Entries.GetString(22726)));
					else
						IsReadOnly2 = true;
				}
				catch
				{
					IsReadOnly2 = true;
				}

				try
				{
					if (LookupByName(node, GetText(22798)) != null)
						ShowSummary = bool.Parse((string)LookupByName(node, StringTable.Entries.GetString(22798)));
					else
						ShowSummary = false;
				}
				catch
				{
					ShowSummary = false;
				}

				// Licence mode: the entry must match the compared text for Trial_Days, and any
				// other value, including a missing entry, selects Runtime_Minutes.
				if (IsSameText(node.GetAttribute((string)GetText(22104)), GetText(24194)))
					WindowBounds = Licensing2.LicenseKind.Trial_Days;
				else
					WindowBounds = Licensing2.LicenseKind.Runtime_Minutes;

				// FontSize has no fallback, so a missing or non-numeric entry ends the whole load
				// at this point.
				FontSize = ParseInt(node.GetAttribute((string)GetText(22148)));

				try
				{
					if (LookupByName(node, StringTable.Entries.GetString(23032)) != null)
						Revision = ParseInt(LookupByName(node, StringTable.Entries.GetString(23032)));
				}
				catch
				{
				}

				try
				{
					if (LookupByName(node, GetText(22192)) != null)
						PageSize = ParseInt(LookupByName(node, GetText(22192)));
				}
				catch
				{
				}

				try
				{
					if (LookupByName(node, GetText(22234)) != null)
						ZoomLevel = ParseInt(LookupByName(node, GetText(22234)));
				}
				catch
				{
				}

				try
				{
					// SelectedIndex uses -1 both for a missing entry and for text that is not a
					// number.
					if ((object)node.GetAttribute((string)GetText(22286)) != null)
						SelectedIndex = Convert.ToInt32((string)LookupByName(node, GetText(22286)));
					else
						SelectedIndex = -1;
				}
				catch
				{
					SelectedIndex = -1;
				}

				try
				{
					if (LookupByName(node, StringTable.Entries.GetString(22354)) != null)
						TabWidth = Convert.ToInt32((string)LookupByName(node, GetText(22354)));
				}
				catch
				{
				}

				try
				{
					if (LookupByName(node, GetText(22402)) != null)
						Height = ParseInt(LookupByName(node, GetText(22402)));
				}
				catch
				{
				}

				try
				{
					if (LookupByName(node, GetText(22460)) != null)
					{
						// The date is read as the fixed digit layout yyyyMMdd: characters 0-3 are
						// the year, 4-5 the month and 6-7 the day, so "20240315" gives 15 March
						// 2024. A shorter text or an invalid date throws, and the catch leaves
						// CreatedAt unchanged.
						string year = node.GetAttribute(StringTable.Entries.GetString(22460)).Substring(0, 4);
						string month = (string)SubstringRange(LookupByName(node, StringTable.Entries.GetString(22460)), 4, 2);
						string day = ((string)LookupByName(node, GetText(22460))).Substring(6, 2);
						CreatedAt = new DateTime(ParseInt(year), ParseInt(month), ParseInt(day));
					}
				}
				catch
				{
				}

				try
				{
					if ((object)node.GetAttribute((string)GetText(23146)) != null)
					{
						// Uses the same yyyyMMdd layout as CreatedAt. On failure ModifiedAt keeps
						// its earlier value.
						string year = (string)SubstringRange(node.GetAttribute((string)GetText(23146)), 0, 4);
						string month = (string)SubstringRange(LookupByName(node, GetText(23146)), 4, 2);
						string day = (string)SubstringRange(LookupByName(node, GetText(23146)), 6, 2);
						ModifiedAt = new DateTime(Convert.ToInt32(year), Convert.ToInt32(month), ParseInt(day));
					}
				}
				catch
				{
				}

				// From here on all lookups read the third section, which holds the texts and the
				// two colours.
				node = ((AdapterHost.ElementList)EvaluateOperation(writer)).GetChild((string)GetText(23196));

				DefaultTitle = LookupByName(node, GetText(23214));

				try
				{
					FooterText = LookupByName(node, StringTable.Entries.GetString(23782));
					if (FooterText == null)
						FooterText = StringTable.Entries.GetString(16880);
				}
				catch
				{
					FooterText = GetText(16880);
				}

				try
				{
					Separator = node.GetAttribute(StringTable.Entries.GetString(23248));
					if (Separator == null)
						Separator = "";
				}
				catch
				{
					Separator = "";
				}

				WelcomeMessage = node.GetAttribute(StringTable.Entries.GetString(23290));
				ExitMessage = LookupByName(node, GetText(23340));

				try
				{
					// Calling ToString on a missing entry throws, and the empty catch then leaves
					// ErrorTitle unchanged. An empty text is skipped in the same way.
					if (GetTextLength(LookupByName(node, GetText(23380)).ToString()) > 0)
						ErrorTitle = LookupByName(node, StringTable.Entries.GetString(23380));
				}
				catch
				{
				}

				WarningMessage = node.GetAttribute((string)GetText(23502));

				try
				{
					// Here a missing entry ends in the catch, which copies WarningMessage. An
					// entry that is present but empty leaves InfoMessage unchanged.
					if (GetTextLength(LookupByName(node, GetText(23554)).ToString()) > 0)
						InfoMessage = LookupByName(node, GetText(23554));
				}
				catch
				{
					InfoMessage = WarningMessage;
				}

				try
				{
					if (GetTextLength(node.GetAttribute((string)GetText(23602)).ToString()) > 0)
						HelpText = LookupByName(node, StringTable.Entries.GetString(23602));
				}
				catch
				{
				}

				HighlightColor = ConvertValueToColor(node.GetAttribute((string)GetText(23666)));
				BackgroundColor = ConvertValueToColor(LookupByName(node, StringTable.Entries.GetString(23726)));
			}
		}
	}
}
