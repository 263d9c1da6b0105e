/*
 * Decides whether this archiver and its agents hold usable license serials, caches the yes/no
 * answers in memory, and sends notification emails about expiring, missing or over-used serials.
 * The public ArchiverLicenseIsValid and AgentLicenseIsValid read a cache first. On a miss they run
 * the matching private check, which decodes each serial on its own with the Licenses Decoder,
 * filters by application and license type, and returns the serials that pass. Agent usage counts
 * and serial-to-agent bindings live in static BufferedLists that are shared across calls. When the
 * directory object of this archiver changes, the monitor set up in the static constructor empties
 * every licensing cache, so the next call checks again from scratch.
 */
using System;
using System.Collections;
using System.DirectoryServices;
using System.Web.Mail;

using QuariTo.Logger;
using QuariTo.Utils;
using QuariTo.Licenses;
using QuariTo.AlbeNix.Archiver.XML;
using QuariTo.AlbeNix.Archiver.Resources;

namespace QuariTo.AlbeNix.Archiver
{
	public static class Licensing
	{
        #region Members and Constructor

        /// <summary>
        /// Watches this archiver's own directory object. Its ObjectChanged event is what clears
        /// every licensing cache below.
        /// </summary>
        private static ADObjectMonitor adArchiverChangeMonitor = null;
        /// <summary>
        /// Holds the cached yes/no results for the archiver and for each agent, keyed by the two
        /// key strings below. It is built with a one-hour TimeSpan, unlike the agent caches, which
        /// are built with no argument.
        /// </summary>
        private static BufferedList archiverLicensingCache = new BufferedList(new TimeSpan(1, 0, 0));
        private static string cacheKeyArchiverLicenseIsValid = "ArchiverLicenseIsValid";
        /// <summary>
        /// Format pattern. The agent's ID fills {0}, so each agent gets its own entry in
        /// archiverLicensingCache alongside the archiver's single entry.
        /// </summary>
        private static string cacheKeyAgentLicenseIsValid = "AgentLicenseIsValid_{0}";

        /// <summary>
        /// Keyed by serial. Holds the int count of file system agents counted against that serial
        /// so far; see the counting step in ValidFileSystemAgentSerialNumbers.
        /// </summary>
        private static BufferedList agentFileSystemLicensingCache = new BufferedList();
        /// <summary>
        /// Keyed by agent ID. A non-null entry means the agent is treated as already counted, so
        /// checking it adds nothing to its serial's count.
        /// </summary>
        private static BufferedList agentFileSystemLicensingRegisteredCache = new BufferedList();
        /// <summary>
        /// Keyed by serial. Holds the ID of the first information store agent that claimed a
        /// non-evaluation serial, so another agent presenting the same serial is refused.
        /// </summary>
        private static BufferedList agentExchangeLicensingCache = new BufferedList();

        /// <summary>
        /// Maps each notification subject to the time it was last sent. It is built with a one-day
        /// TimeSpan and is read and written only by CreateLicenseNotification.
        /// </summary>
        private static BufferedList _LastLicenseNotificationList = new BufferedList(new TimeSpan(1, 0, 0, 0));

        /// <summary>
        /// Runs once, before the class is first used. It resolves this archiver through
        /// ADAccess.MyDistinguishedName and subscribes to changes of that object.
        /// </summary>
        static Licensing()
		{
            adArchiverChangeMonitor = new ADObjectMonitor(ADAccess.GetArchiver(ADAccess.MyDistinguishedName));
            adArchiverChangeMonitor.ObjectChanged += new EventHandler(adArchiverChangeMonitor_ObjectChanged);
		}

        /// <summary>
        /// A change to the archiver object can change its serials. For that reason all cached
        /// results, agent counts and serial bindings are dropped together, so stale counts cannot
        /// outlive the data they came from.
        /// </summary>
        private static void adArchiverChangeMonitor_ObjectChanged(object sender, EventArgs e)
        {
            // clean all archiver licensing cache
            archiverLicensingCache.RemoveAll();

            // clean all agent licensing cache
            agentFileSystemLicensingCache.RemoveAll();
            agentFileSystemLicensingRegisteredCache.RemoveAll();
            agentExchangeLicensingCache.RemoveAll();
        }

        #endregion

        #region Interface

        /// <summary>
        /// True when at least one serial passes MyValidArchiverSerialNumbers. The answer is cached,
        /// so the directory lookups, decoding and remote checks do not run on every read.
        /// </summary>
        public static bool ArchiverLicenseIsValid
        {
            // On a static member, Synchronized locks on the type. This getter therefore shares one
            // lock with AgentLicenseIsValid and CreateLicenseNotification, and two callers cannot
            // both miss the cache and recompute.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    
            get
            {
                // Null means there is no entry. A computed false is stored as a boxed bool rather
                // than null, so negative answers are cached as well.
                object tmpResult = archiverLicensingCache.Read(cacheKeyArchiverLicenseIsValid);
                if (tmpResult == null)
                {
                    // Building the list can send expiry or breach notifications as a side effect,
                    // so those are tied to cache misses.
                    tmpResult = (MyValidArchiverSerialNumbers.Count > 0);
                    archiverLicensingCache.Write(cacheKeyArchiverLicenseIsValid, tmpResult);
                }

                return (bool) tmpResult;
            }
        }

        /// <summary>
        /// Uses the same type-wide lock as the archiver check. The result goes into
        /// archiverLicensingCache under a per-agent key, so the archiver-object change handler
        /// clears agent answers too.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    
        public static bool AgentLicenseIsValid(LicenseInformation agentLicenseInfo)
        {
            // Example: an agent whose ID is "A1" reads and writes the entry
            // "AgentLicenseIsValid_A1".
            object tmpResult = archiverLicensingCache.Read(string.Format(cacheKeyAgentLicenseIsValid, agentLicenseInfo.ID));
            if (tmpResult == null)
            {
                // Each agent type is checked only against serials for its own engine.
                switch (agentLicenseInfo.AgentType)
                {
                    case AgentTypeEnum.FILESYSTEM_AGENT :
                        tmpResult = (ValidFileSystemAgentSerialNumbers(agentLicenseInfo).Count > 0);
                        break;
                    case AgentTypeEnum.INFORMATIONSTORE_AGENT :
                        tmpResult = (ValidExchangeAgentSerialNumbers(agentLicenseInfo).Count > 0);
                        break;
                }
                archiverLicensingCache.Write(string.Format(cacheKeyAgentLicenseIsValid, agentLicenseInfo.ID), tmpResult);
            }

            return (bool) tmpResult;
        }

        #endregion

        #region Archiver Serial Checking

        /// <summary>
        /// Returns the distinct serials in licInfo that decode as valid file system engine
        /// licenses. Evaluation serials pass whenever they decode, and they may trigger expiry
        /// notices. Other serials are counted per agent against their UserCount and are rejected
        /// once the count goes over it. An empty result is reported as an error and triggers a
        /// no-license notice.
        /// </summary>
        private static ArrayList ValidFileSystemAgentSerialNumbers(LicenseInformation licInfo)
        {
            ArrayList validSerials = new ArrayList();
            // Passed to every Decoder as its date argument, one serial at a time.
            DateTime installDate = licInfo.INSTALLATION_DATE;

            // With a null SERIAL list the loop is skipped and the method ends in the empty-result
            // report below.
            if (licInfo.SERIAL != null)
            {
                foreach (string serial in licInfo.SERIAL)
                {
                    // A serial that was already accepted is not decoded again. A duplicate of a
                    // rejected serial is decoded and counted again.
                    if ((!validSerials.Contains(serial)))
                    {
                        // The Decoder takes a list, so each serial is wrapped in a one-element
                        // list and judged on its own.
                        ArrayList serialArray = new ArrayList();
                        serialArray.Add(serial);

                        QuariTo.Licenses.Decoder serialDecoder = new QuariTo.Licenses.Decoder(serialArray, 1, installDate);
                        if (serialDecoder.IsValid && serialDecoder.Application == Constants.licFileSystemEngine)
                        {
                            // Handle evaluation types seperatly
                            if (serialDecoder.Type == Constants.licEvaluationType)
                            {
                                // The first notice fires only when expiry falls exactly seven
                                // calendar days from today, so an expiry on the 20th warns on the
                                // 13th. The second notice fires on the expiry day itself. Other
                                // days send nothing.
                                if (DateTime.Now.AddDays(7).Date.Equals(serialDecoder.Expires.Date))
                                {
                                    CreateLicenseNotification(
                                        ResourceUtils.GetString("PPA_LICENSING_FSAGENT_EXIPRE_7DAYS_SUBJECT", ADAccess.GetPropertyString(licInfo.ID, "cn")),
                                        ResourceUtils.GetString("PPA_LICENSING_FSAGENT_EXIPRE_7DAYS_BODY", ADAccess.GetPropertyString(licInfo.ID, "cn"))
                                    );
                                }
                                else if (DateTime.Now.Date.Equals(serialDecoder.Expires.Date))
                                {
                                    CreateLicenseNotification(
                                        ResourceUtils.GetString("PPA_LICENSING_FSAGENT_EXIPRE_1DAY_SUBJECT", ADAccess.GetPropertyString(licInfo.ID, "cn")),
                                        ResourceUtils.GetString("PPA_LICENSING_FSAGENT_EXIPRE_1DAY_BODY", ADAccess.GetPropertyString(licInfo.ID, "cn"))
                                    );
                                }

                                // Evaluation serials are accepted without any per-agent counting.
                                validSerials.Add(serial);
                            }
                            else
                            {
                                // Check if the agent has an ID in the licensing cache, otherwise it's not counted as installed
                                bool serialCountedByAgent = (agentFileSystemLicensingRegisteredCache.Read(licInfo.ID) != null);

                                // Verify that the serial hasn't been used in too many Agents
                                if (serialDecoder.UserCount > 0)
                                {
                                    object result = agentFileSystemLicensingCache.Read(serial);
                                    // The count is increased by one only for an agent that is not
                                    // in the registered cache. Example: UserCount 2, stored count
                                    // 2, unregistered agent gives 3 > 2, which is a breach. The
                                    // new total is written even on a breach and lasts until the
                                    // caches are cleared.
                                    int currentCount = (serialCountedByAgent ? 0 : 1) + (result == null ? 0 : (int) result);
                                    agentFileSystemLicensingCache.Write(serial, currentCount);
                                    if (currentCount > serialDecoder.UserCount)
                                    {
                                        ErrorReporting.Report(ErrorCodeEnum.LICENSE_INVALID, string.Format("Serial number '{0}' is entered in more File System agents than the licensing permits.", serial));

                                        CreateLicenseNotification(
                                            ResourceUtils.GetString("PPA_LICENSING_FSAGENT_LICENSE_BREACH_AGENTS_SUBJECT"),
                                            ResourceUtils.GetString("PPA_LICENSING_FSAGENT_LICENSE_BREACH_AGENTS_BODY", currentCount)
                                        );
                                        // The over-limit serial is left out of the result, and the
                                        // loop moves on to the next serial.
                                        continue;
                                    }
                                }

                                validSerials.Add(serial);
                            }
                        }
                    }
                }
            }

            // Empty covers several cases: no serials, none decoding validly, none for this engine,
            // or all of them over their limit.
            if(validSerials.Count == 0)
            {
                ErrorReporting.Report(ErrorCodeEnum.LICENSE_INVALID, string.Format("No serial number was found or serial expired."));

                CreateLicenseNotification(
                    ResourceUtils.GetString("PPA_LICENSING_FSAGENT_NO_VALID_LICENSE_SUBJECT", ADAccess.GetPropertyString(licInfo.ID, "cn")),
                    ResourceUtils.GetString("PPA_LICENSING_FSAGENT_NO_VALID_LICENSE_BODY", ADAccess.GetPropertyString(licInfo.ID, "cn"))
                );
            }

            return validSerials;
        }

        /// <summary>
        /// Same structure as the file system check, but for information store engine serials.
        /// Non-evaluation serials are not counted. Instead each is bound to the first agent ID that
        /// uses it, and a serial already bound to a different agent is rejected with an error and a
        /// notification.
        /// </summary>
        private static ArrayList ValidExchangeAgentSerialNumbers(LicenseInformation licInfo)
        {
            ArrayList validSerials = new ArrayList();
            DateTime installDate = licInfo.INSTALLATION_DATE;
            // Running total of UserCount over the accepted non-evaluation serials. The value -1
            // marks that some accepted serial had UserCount 0.
            int licSum = 0;

            if (licInfo.SERIAL != null)
            {
                foreach (string serial in licInfo.SERIAL)
                {
                    if ((!validSerials.Contains(serial)))
                    {
                        ArrayList serialArray = new ArrayList();
                        serialArray.Add(serial);

                        QuariTo.Licenses.Decoder serialDecoder = new QuariTo.Licenses.Decoder(serialArray, 1, installDate);
                        if (serialDecoder.IsValid && serialDecoder.Application == Constants.licInformationStoreEngine)
                        {
                            // Handle evaluation types seperatly
                            if (serialDecoder.Type == Constants.licEvaluationType)
                            {
                                if (DateTime.Now.AddDays(7).Date.Equals(serialDecoder.Expires.Date))
                                {
                                    CreateLicenseNotification(
                                        ResourceUtils.GetString("PPA_LICENSING_ISAGENT_EXIPRE_7DAYS_SUBJECT", ADAccess.GetPropertyString(licInfo.ID, "cn")),
                                        ResourceUtils.GetString("PPA_LICENSING_ISAGENT_EXIPRE_7DAYS_BODY", ADAccess.GetPropertyString(licInfo.ID, "cn"))
                                    );
                                }
                                else if (DateTime.Now.Date.Equals(serialDecoder.Expires.Date))
                                {
                                    CreateLicenseNotification(
                                        ResourceUtils.GetString("PPA_LICENSING_ISAGENT_EXIPRE_1DAY_SUBJECT", ADAccess.GetPropertyString(licInfo.ID, "cn")),
                                        ResourceUtils.GetString("PPA_LICENSING_ISAGENT_EXIPRE_1DAY_BODY", ADAccess.GetPropertyString(licInfo.ID, "cn"))
                                    );
                                }

                                // Evaluation serials skip the binding step, so several agents can
                                // hold the same evaluation serial.
                                validSerials.Add(serial);
                            }
                            else
                            {
                                // Check if a specific agent is mapping to the serial, atm there is no reason to have agents mapped to other serials then the ones defined in the license information store/computer class
                                // Otherwise the license counting will not be possible
                                object serialDomainAgentMapping = agentExchangeLicensingCache.Read(serial);
                                // The stored ID is compared as a string with this agent's ID, so
                                // the agent that first bound the serial passes its own later
                                // checks.
                                if ((serialDomainAgentMapping != null) && (!serialDomainAgentMapping.ToString().Equals(licInfo.ID)))
                                {
                                    ErrorReporting.Report(ErrorCodeEnum.LICENSE_INVALID, string.Format("Serial '{0}' already in use by another agent", serial));

                                    CreateLicenseNotification(
                                        ResourceUtils.GetString("PPA_LICENSING_ISAGENT_LICENSE_BREACH_AGENTS_SUBJECT", ADAccess.GetPropertyString(licInfo.ID, "cn")),
                                        ResourceUtils.GetString("PPA_LICENSING_ISAGENT_LICENSE_BREACH_AGENTS_BODY", ADAccess.GetPropertyString(licInfo.ID, "cn"))
                                    );
                                }
                                else
                                {
                                    if (serialDomainAgentMapping == null)
                                    {
                                        // The first agent to present the serial binds it until the
                                        // caches are cleared.
                                        agentExchangeLicensingCache.Write(serial, licInfo.ID);
                                    }

                                    // Verify that the licensing isn't broken
                                    if (serialDecoder.UserCount == 0)
                                    {
                                        // Once the total is -1 it stays -1. For UserCounts 5, 0, 3
                                        // the total goes 5, then -1, then stays -1.
                                        licSum = -1;
                                    }
                                    else if (licSum != -1)
                                    {
                                        licSum += serialDecoder.UserCount;
                                    }

                                    validSerials.Add(serial);
                                }
                            }
                        }
                    }
                }
            }

            if(validSerials.Count == 0)
            {
                ErrorReporting.Report(ErrorCodeEnum.LICENSE_INVALID, string.Format("No serial number was found or serial expired."));

                CreateLicenseNotification(
                    ResourceUtils.GetString("PPA_LICENSING_ISAGENT_NO_VALID_LICENSE_SUBJECT", ADAccess.GetPropertyString(licInfo.ID, "cn")),
                    ResourceUtils.GetString("PPA_LICENSING_ISAGENT_NO_VALID_LICENSE_BODY", ADAccess.GetPropertyString(licInfo.ID, "cn"))
                );
            }

            return validSerials;
        }

        /// <summary>
        /// Decodes every serial stored on this archiver's directory object and keeps those for the
        /// archiver engine or the additional archiver engine. Evaluation serials pass when they
        /// decode. Product archiver serials fail when another reachable archiver lists the same
        /// serial. Additional serials pass only if some archiver holds a production serial.
        /// </summary>
        private static ArrayList MyValidArchiverSerialNumbers 
		{
			get 
			{
                ArrayList mySerialNumbers = new ArrayList();

                // The activation stamp for the archiver service name is the date given to the
                // Decoder here, where the agent checks use the installation date.
                DateTime activatedDate = Stamp.GetStamp(Constants.servnameArchiver);
			    foreach (string serial in ADAccess.GetAlbeNixSerialNumbers(ADAccess.GetArchiver(ADAccess.MyDistinguishedName).Path))
			    {
					if ((!mySerialNumbers.Contains(serial)))
					{
						ArrayList serialArray = new ArrayList();
						serialArray.Add(serial);

						QuariTo.Licenses.Decoder serialDecoder = new QuariTo.Licenses.Decoder(serialArray, 1, activatedDate);
						// The outer test admits both application kinds, so a non-evaluation serial
						// always reaches one of the two else-if branches below.
						if (serialDecoder.IsValid && (serialDecoder.Application == Constants.licArchiverEngine || serialDecoder.Application == Constants.licArchiverAdditionalEngine))
						{
							// Handle evaluation types seperatly
							if (serialDecoder.Type == Constants.licEvaluationType)
							{
                                if (DateTime.Now.AddDays(7).Date.Equals(serialDecoder.Expires.Date))
                                {
                                    CreateLicenseNotification(
                                        ResourceUtils.GetString("PPA_LICENSING_EXIPRE_7DAYS_SUBJECT", ADAccess.GetPropertyString(Config.MyArchiver.Path, "cn")),
                                        ResourceUtils.GetString("PPA_LICENSING_EXIPRE_7DAYS_BODY", ADAccess.GetPropertyString(Config.MyArchiver.Path, "cn"))
                                    );
                                }
                                else if (DateTime.Now.Date.Equals(serialDecoder.Expires.Date))
                                {
                                    CreateLicenseNotification(
                                        ResourceUtils.GetString("PPA_LICENSING_EXIPRE_1DAY_SUBJECT", ADAccess.GetPropertyString(Config.MyArchiver.Path, "cn")),
                                        ResourceUtils.GetString("PPA_LICENSING_EXIPRE_1DAY_BODY", ADAccess.GetPropertyString(Config.MyArchiver.Path, "cn"))
                                    );
                                }

								mySerialNumbers.Add(serial);
							}
							else if (serialDecoder.Application.Equals(Constants.licArchiverEngine))
							{
                                // This can open a remoting connection to each other archiver that
                                // lists the serial, so it is the slowest step. It runs only for
                                // non-evaluation serials of the main archiver engine.
                                if (SerialIsUsedByOtherArchiver(serial))
                                {
								    ErrorReporting.Report(ErrorCodeEnum.LICENSE_INVALID, string.Format("Serial '{0}' already in use by another archiver", serial));

                                    CreateLicenseNotification(
                                        ResourceUtils.GetString("PPA_LICENSING_LICENSE_BREACH_ARCHIVERS_SUBJECT", ADAccess.GetPropertyString(Config.MyArchiver.Path, "cn")),
                                        ResourceUtils.GetString("PPA_LICENSING_LICENSE_BREACH_ARCHIVERS_BODY", ADAccess.GetPropertyString(Config.MyArchiver.Path, "cn"))
                                    );
                                }
                                else
                                {
								    mySerialNumbers.Add(serial);
                                }
							}
							else if (serialDecoder.Application.Equals(Constants.licArchiverAdditionalEngine))
							{
								// Additional archiver seilas are ok as long as there is a product serial in ANY archiver in the same domain.
								if (ProductionArchiverInstalled)
								{
									// ProductionArchiverInstalled scans every archiver, including
									// this one, so a production serial held by this archiver also
									// allows its additional serials.
									mySerialNumbers.Add(serial);
								}
								else
								{
									ErrorReporting.Report(ErrorCodeEnum.LICENSE_INVALID, string.Format("Serial '{0}' is an additional Archiver license, but no production serial number was found in the domain.", serial));
                                    CreateLicenseNotification(
                                        ResourceUtils.GetString("PPA_LICENSING_NO_PRODUCT_LICENSE_SUBJECT", ADAccess.GetPropertyString(Config.MyArchiver.Path, "cn")),
                                        ResourceUtils.GetString("PPA_LICENSING_NO_PRODUCT_LICENSE_BODY", ADAccess.GetPropertyString(Config.MyArchiver.Path, "cn"))
                                    );
                                }
							}
						}
					}
				}

				// Reached when no serial qualified, including the case where the directory object
				// lists none at all.
				if (mySerialNumbers.Count == 0)
				{
					ErrorReporting.Report(ErrorCodeEnum.LICENSE_INVALID, string.Format("No serial number was found or serial expired."));
                    CreateLicenseNotification(
                        ResourceUtils.GetString("PPA_LICENSING_NO_VALID_LICENSE_SUBJECT", ADAccess.GetPropertyString(Config.MyArchiver.Path, "cn")),
                        ResourceUtils.GetString("PPA_LICENSING_NO_VALID_LICENSE_BODY", ADAccess.GetPropertyString(Config.MyArchiver.Path, "cn"))
                    );
				}

				return mySerialNumbers;
			}
		}

		/// <summary>
		/// True as soon as any archiver lists a valid archiver-engine serial of product type, or of
		/// small-business type while this server is a small business server. Evaluation serials
		/// never count here. The Decoder is built without a date argument, unlike in the other
		/// checks.
		/// </summary>
		private static bool ProductionArchiverInstalled
		{
			get 
			{
				foreach (DirectoryEntry archiver in ADAccess.AllArchivers) 
				{
					foreach (string serial in ADAccess.GetAlbeNixSerialNumbers(archiver.Path))
					{
						ArrayList serialArray = new ArrayList();
						serialArray.Add(serial);
						Decoder serialDecoder = new Decoder(serialArray, 1);
						if (serialDecoder.IsValid && serialDecoder.Application == Constants.licArchiverEngine )
						{	
							// if server is small business then it must also be sm serial to be true
							if (serialDecoder.Type == Constants.licProductType ||
								(serialDecoder.Type == Constants.licSmallBusinessType && ServerInformation.IsSmallBusinessServer))
							{
								return true;
							}
						}
					}
				}

				return false;
			}
		}

        /// <summary>
        /// A serial counts as used elsewhere only if another archiver lists it and that archiver
        /// answers a remoting connection check. An archiver that cannot be reached is ignored, so
        /// the serial passes while that archiver is down.
        /// </summary>
        private static bool SerialIsUsedByOtherArchiver(string serial)
        {
            foreach (DirectoryEntry archiver in ADAccess.AllArchivers)
            {
                // Paths are compared to skip this archiver. The lookup of its own path is repeated
                // for each archiver in the loop.
                if (!archiver.Path.Equals(ADAccess.GetArchiver(ADAccess.MyDistinguishedName).Path))
                {
                    /* Check if it also contains the new serial */
                    if (ADAccess.GetAlbeNixSerialNumbers(archiver.Path).Contains(serial))
                    {
                        // Test if archiver is online
                        try
                        {
                            // The host name and remoting port are read from the other archiver's
                            // directory attributes.
                            QuariTo.AlbeNix.Archiver.Remoting.ConfigurationBase config = QuariTo.AlbeNix.Archiver.Remoting.Connect.GetConfigurationObject(ADAccess.GetPropertyString(archiver.Path, Constants.adHostAttribute), ADAccess.GetPropertyInt(archiver.Path, Constants.adRemotingPortAttribute));
                            config.VerifyConnection();
                            // Any exception from looking up, connecting or verifying is swallowed,
                            // and the search moves on to the next archiver.
                            return true;
                        }
                        catch
                        {
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Builds an HTML notification email whose sender and recipient come from the registry,
        /// then passes its XML form to ErrorReporting. A subject that is already in the one-day
        /// list is not sent again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]    
        private static void CreateLicenseNotification(string subject, string body)
        {
            // Throws notification only once a day per subject
            object sendDate = _LastLicenseNotificationList.Read(subject);
            // The key is the full subject text. Subjects built with an object's cn can differ from
            // object to object, so the same kind of notice for two agents is tracked separately.
            if (sendDate == null)
            {
                XML.NotificationEmail notificationConfig = new QuariTo.AlbeNix.Archiver.XML.NotificationEmail();
                notificationConfig.SUBJECT = subject;
                notificationConfig.BODY = body;
                notificationConfig.BODYTYPE = QuariTo.AlbeNix.Archiver.NotificationEmailBodyTypeEnum.HTML;
                notificationConfig.FROM = RegistryAccess.GetPPAString(Constants.regMonitoringMailNotificationFrom);
                notificationConfig.TO = RegistryAccess.GetPPAString(Constants.regMonitoringMailNotificationTo);
                ErrorReporting.Report(XMLExImp.ToDocument(typeof(XML.NotificationEmail), notificationConfig));

                // The subject is recorded only after reporting returns. If building or reporting
                // throws, nothing is recorded and the next call tries again.
                _LastLicenseNotificationList.Write(subject, DateTime.Now);
            }
        }

        #endregion
	}
}
