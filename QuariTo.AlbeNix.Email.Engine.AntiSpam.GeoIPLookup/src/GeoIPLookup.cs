/*
 * Checks a message against stored country-block rules and returns the resulting anti-spam status,
 * along with the actions of the rules that matched. Each rule, enabled or not, is logged as an
 * ENTRY under the COUNTRY_BLOCK item of the supplied diagnostic tree. Enabled rules are compared
 * with the countries found for the SMTP command and message fork. A rule whose action stops
 * processing marks the message as spam and ends the scan.
 */
using System;
using System.Collections.Generic;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;

using QuariTo.Data;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Engine.AntiSpam
{
	public class GeoIPLookup : IDisposable
	{
		private IDataSessionManager _dsm;
		private IInstallation _installation;
		private IProcessDocumentItem _pdi;

		public GeoIPLookup( IDataSessionManager dsm, IInstallation installation, IProcessDocumentItem pdi )
		{
			_dsm = dsm;
			_installation = installation;
		    _pdi = pdi;
		}

		/// <summary>
		/// Status starts from the fork's current value and is only ever changed to SPAM; action is
		/// never null, even when nothing matches.
		/// </summary>
		public AntiSpamStatusEnum Check( ISmtpCommand cmd, IEmailMessageFork fork, out List<IGenericAction> action )
		{
		    action = new List<IGenericAction>();

            IProcessDocumentItem pdiGeoIp = _pdi.GetOrAddItem("COUNTRY_BLOCK");
            AntiSpamStatusEnum antiSpamStatus = fork.AntiSpamStatus;
            try
            {
                using (StopWatch sw = new StopWatch(pdiGeoIp))
                using (TableGeoIp tableGeoIp = new TableGeoIp(_installation, _dsm))
                {
                    foreach (var geoIp in tableGeoIp.GeoIps)
                    {
                        var pdiEntry = pdiGeoIp.AddItem("ENTRY");
                        pdiEntry.AddAttribute("id", geoIp.Id);
                        pdiEntry.AddAttribute("name", geoIp.Name);
                        pdiEntry.AddAttribute("enabled", geoIp.Enabled);

                        if (!geoIp.Enabled)
                            continue;

                        // A fresh CountryLookup is built for every enabled rule, so the countries
                        // are fetched again for each rule.
                        using (var tableGeoIpElem = new TableGeoIpElem(tableGeoIp))
                        using (var countryLookup = new CountryLookup(_dsm, _installation))
                        {
                            foreach (var country in countryLookup.GetGeoIpCountries(cmd, fork))
                            {
                                var geoIpElem = tableGeoIpElem.GetGeoIpElemByCountry(geoIp, country);
                                if (geoIpElem == null)
                                    continue;

                                pdiEntry.AddAttribute("foundName", country.Name);
                                pdiEntry.AddAttribute("foundCode", country.Code);

                                // One entry is added per matching country, so two matched
                                // countries under one rule add the same action twice.
                                action.Add(geoIp.GenericAction);

                                if (geoIp.GenericAction.StopProcessing)
                                {
                                    antiSpamStatus = AntiSpamStatusEnum.SPAM;
                                    break;
                                }
                            }
                        }

                        // This also fires if the fork was already SPAM on entry, ending the scan
                        // after the first enabled rule.
                        if (antiSpamStatus == AntiSpamStatusEnum.SPAM)
                            break;
                    }
                }
            }
            finally
            {
                // Runs even if a lookup throws, so the summary attributes are written before the
                // exception propagates.
                pdiGeoIp.AddAttribute( "triggered", ( action.Count > 0 ) );
                pdiGeoIp.AddAttribute("result", antiSpamStatus.ToString());
            }

            return antiSpamStatus;
		}

        public void Dispose()
        { }
    }
}
