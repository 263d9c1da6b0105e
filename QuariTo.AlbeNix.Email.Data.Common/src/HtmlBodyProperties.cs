using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using QuariTo.Logging;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Common;
using System.Text.RegularExpressions;

namespace QuariTo.AlbeNix.Email.Data.Common
{
	/// <summary>
	/// Object used to analyse the HTML body of mail
	/// </summary>
	public class HtmlBodyProperties
	{
		/// <summary>
		/// Shared by all instances and loaded by whichever constructor runs first.
		/// TryGetCustomPosition iterates it.
		/// </summary>
		private static List<ICustomPositionComponent> components;
		private bool _debug;
		private IDataSessionManager _dsm;
		private IInstallation _installation;
		private Log _log;
		private string _htmlBody;
		private string _orgHtmlBody;

		/// <summary>
		/// Constructor.
		/// </summary>
		public HtmlBodyProperties(IDataSessionManager dsm, IInstallation installation, Log log, string htmlBody)
		{
			_dsm = dsm;
			_installation = installation;
			_log = log;

			// Load components once
			if (components == null)
			{
				components = CustomPositionMapLoader.LoadComponents(
					ProductInformation.GetPath(installation.Computer.ProductType, AlbeNixPathEnum.Components));
				foreach (ICustomPositionComponent component in components)
				{
					int cnt = 0;
					foreach (ICustomDisclaimerPosition2 map in component.Maps)
					{
						if (map.Html) cnt++;
					}
					_log.DebugFormat("Loaded custom position component '{0}' ({1} Html maps)", component.Code, cnt);
				}
			}

			// If HTML body is empty
			// treat it as an empty string to simplify logic
			if (string.IsNullOrEmpty(htmlBody))
				_orgHtmlBody = "";
			else
				_orgHtmlBody = htmlBody;
			// Create uppercase version in case we do matches
			_htmlBody = _orgHtmlBody.ToUpper();
		}
		/// <summary>
		/// Constructor
		/// </summary>
		public HtmlBodyProperties(IDataSessionManager dsm, IInstallation installation, Log log, Stream stm, System.Text.Encoding encoding)
		{
			_dsm = dsm;
			_installation = installation;
			_log = log;

			// Load components once
			if (components == null)
				components = CustomPositionMapLoader.LoadComponents(
					ProductInformation.GetPath(installation.Computer.ProductType, AlbeNixPathEnum.Components));

			using (StreamReader reader = new StreamReader(stm, encoding))
			{
				_orgHtmlBody = reader.ReadToEnd();
			}
			// Create uppercase version in case we do matches
			_htmlBody = _orgHtmlBody.ToUpper();
		}

		/// <summary>
		/// Setting to debug matches
		/// </summary>
		public bool Debug
		{
			get { return _debug; }
			set { _debug = value; }
		}

		/// <summary>
		/// Get the original HTML body
		/// </summary>
		public string HtmlBody
		{
			get { return _orgHtmlBody; }
		}
		/// <summary>
		/// Get the part of the HTML body before <body>
		/// </summary>
		public string BeforeBodyContent
		{
			get { return _orgHtmlBody.Substring(0, BodyStart); }
		}
		/// <summary>
		/// Get the body part of the HTML body
		/// </summary>
		public string BodyContent
		{
			// Positions returned by TryGetCustomPosition are relative to this substring, not to
			// the whole HTML.
			get { return _orgHtmlBody.Substring(this.BodyStart, BodyEnd - BodyStart); }
		}
		/// <summary>
		/// Get the part of the HTML body after </body>
		/// </summary>
		public string AfterBodyContent
		{
			get { return _orgHtmlBody.Substring(BodyEnd); }
		}
		/// <summary>
		/// Get the start of the <body> section in the HTML text.
		/// </summary>
		public int BodyStart
		{
			get
			{
				// Prefers <BODY and falls back to <HTM. If neither is found, the body starts at 0.
				int pos = -1;
				if (_htmlBody.Contains("<BODY"))
					pos = _htmlBody.IndexOf("<BODY");
				else
					pos = _htmlBody.IndexOf("<HTM");
				if (pos == -1)
					return 0;
				int closePos = _htmlBody.IndexOf(">", pos);
				// If the tag is never closed, the position lands just after '<'.
				if (closePos == -1 )
					return pos + 1;
				return closePos + 1;
			}
		}
		/// <summary>
		/// Get the end of the </body> section in the HTML text.
		/// </summary>
		public int BodyEnd
		{
			get
			{
				// Uses the last closing tag, so nested or quoted earlier tags are included in the
				// body. If there is no closing tag, the body runs to the end.
				if (_htmlBody.Contains("</BODY"))
					return _htmlBody.LastIndexOf("</BODY");
				if (_htmlBody.Contains("</HTM"))
					return _htmlBody.LastIndexOf("</HTM");
				return _htmlBody.Length;
			}
		}


		/// <summary>
		/// Try to figure out a good position to add the disclaimer
		/// </summary>
		public bool TryGetCustomPosition(out int pos)
		{
			// Stays -1 unless some map matches. After all checks it holds the earliest match found
			// in BodyContent.
			pos = -1;

			// Check the disclaimer position maps from the settings
			using (TableSettings settings = new TableSettings(_installation, _dsm))
			{
				try
				{
					ISetting sett = settings.GetSettingByName("PPE_DISCLAIMER_POS_MAPS");
					if (sett != null)
					{
						ICustomDisclaimerPositions positions = (ICustomDisclaimerPositions)sett.Data;

						// If SYS_DISCLAIMER_POS_1 doesn't exists
						// add the default for outlook so we don't break existing installations.
						using (TableSystemParameter systemParameters = new TableSystemParameter(_installation, _dsm))
						{
							// This runs only once per system: it adds the default span map if it
							// is missing, then sets the parameter so it is not added again.
							if (!systemParameters.SystemParameterExists("$SYS_DISCLAIMER_POS_1"))
							{
								// Check if exists in the loaded list
								bool exists = false;
								string item = "<span id=\"OLK_SRC_BODY_SECTION\">";
								foreach (ICustomDisclaimerPosition map in positions.Items)
								{
									// The comparison ignores case, to avoid adding a duplicate
									// that differs only in case.
									if (string.Compare(item, map.Map, true) == 0)
									{
										exists = true;
										break;
									}
								}
								// If not add
								if (!exists)
								{
									positions.Items.Add(new CustomDisclaimerPosition(item, true, false, false, false));
									sett = settings.UpdateSetting(new User("AlbeNix"), SettingTypeEnum.User, "PPE_DISCLAIMER_POS_MAPS", SettingVersionEnum.AlbeNixEmail8, positions);
								}
								// Set parameter so we don't end here next time
								systemParameters.AddSystemParameter(new User("AlbeNix"), "$SYS_DISCLAIMER_POS_1", "1");
							}
						}

						// Go thru the custom HTML markings to determine position
						foreach (ICustomDisclaimerPosition map in positions.Items)
						{
							if (map.Html)
							{
								try
								{
									if (map.RegularExpression)
									{
										// A bad pattern throws here, and only this map is skipped.
										Match m = Regex.Match(BodyContent, map.Map, RegexOptions.IgnoreCase);
										if (m != null && m.Success && m.Index != -1 &&
											(m.Index < pos || pos == -1))
										{
											pos = m.Index;
											if (_debug) _log.DebugFormat("Found disclaimer position map (regex) '{0}' at {1}", map.Map, pos);
										}
									}
									else
									{
										int opos = BodyContent.ToUpper().IndexOf(map.Map.ToUpper());
										if (opos != -1)
										{
											if (opos < pos || pos == -1)
											{
												pos = opos;
												if (_debug) _log.DebugFormat("Found disclaimer position map '{0}' at {1}", map.Map, pos);
											}
										}
									}
								}
								catch (Exception ex)
								{
									_log.Error(string.Format("Failed to check using component position map '{0}'", map.Map), ex);
								}
							}
						}
					}
				}
				catch (Exception exx)
				{
					// Any failure in reading or updating the settings is only logged. The
					// component maps are still checked afterwards.
					_log.Warn("PPE_DISCLAIMER_POS_MAPS settings not found.", exx);
				}
			}
			// Go thru the external components to see if they have content
			foreach (ICustomPositionComponent component in components)
			{
				foreach (ICustomDisclaimerPosition2 map in component.Maps)
				{
					if (map.Html)
					{
						try
						{
							// Component maps compete with the settings maps, and the lowest
							// position wins.
							int opos = map.Find(BodyContent);
							if (opos != -1)
							{
								if (opos < pos || pos == -1)
								{
									pos = opos;
									if (_debug) _log.DebugFormat("Found component position map '{0}' at {1} in component '{2}'", map.Map, pos, component.Code);
								}
							}
						}
						catch (Exception ex)
						{
							_log.Error(string.Format("Failed to check using component position map '{0}'", map.Map), ex);
						}
					}
				}
			}
			return pos != -1;
		}
	}
}
