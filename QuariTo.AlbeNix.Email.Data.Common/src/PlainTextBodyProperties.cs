/*
 * Finds the earliest offset in a plain-text message body that any disclaimer position map matches,
 * searching with maps from two sources. The first construction loads map components from the
 * product's Match path into a static list that all instances share. The constructor then stores
 * the body as given, plus an uppercased copy that is used for searching. TryGetCustomPosition
 * reads the PPE_DISCLAIMER_POS_MAPS setting through TableSettings and then walks the loaded
 * components, using only maps flagged Plain. A map that throws is logged and skipped, so one bad
 * map does not stop the search.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    public class PlainTextBodyProperties
    {
        /// <summary>
        /// Filled by the first constructor call and reused afterwards, so later instances skip both
        /// the load and its log lines.
        /// </summary>
        private static List<ICustomPositionComponent> components;

        private bool _debug;
        
        private IDataSessionManager _dsm;
        private IInstallation _installation;
        private Log _log;

        private string _plainBody;   //uppercased for quicker matching
        /// <summary>
        /// The body exactly as passed in, returned by PlainTextBody; offsets from
        /// TryGetCustomPosition are measured in the uppercased copy.
        /// </summary>
        private string _orgPlainBody;

        //====================================================

        public PlainTextBodyProperties(IDataSessionManager dsm, IInstallation installation, Log log, string plainBody)
        {
            _dsm = dsm;
            _installation = installation;
            _log = log;

            if (components == null)
            {
                // Nothing in this class resets the list, so changes at that path are not picked up
                // until the process restarts.
                components = CustomPositionMapLoader.LoadComponents(ProductInformation.GetPath(installation.Computer.ProductType, AlbeNixPathEnum.Match));
                
                int count;

                foreach (ICustomPositionComponent component in components)
                {
                    // Counts only Plain maps, the ones TryGetCustomPosition uses, for the
                    // per-component debug line.
                    count = 0;
                    foreach (ICustomDisclaimerPosition2 item in component.Maps)
                    {
                        if (item.Plain)
                            count++;
                    }
                    _log.DebugFormat("Loaded custom position component '{0}' ({1} plain text maps)", component.Code, count);
                }
            }
            
            _orgPlainBody = plainBody;
            // Searching an uppercased copy lets the literal maps, which are uppercased too, match
            // regardless of case.
            _plainBody = _orgPlainBody.ToUpper();
        }

        /// <summary>
        /// Turns on a debug line for each match that becomes the new earliest position; the
        /// load-time component summary is logged either way.
        /// </summary>
        public bool Debug
        {
            get { return _debug; }
            set { _debug = value; }
        }

        public string PlainTextBody
        {
            get { return _orgPlainBody; }
        }

        /// <summary>
        /// pos starts at -1, meaning no match, and drops whenever a map matches earlier. For
        /// example, a setting map at 120 and a component map at 45 give pos 45 and return true,
        /// while no match at all leaves -1 and returns false.
        /// </summary>
        public bool TryGetCustomPosition(out int pos)
        {
            pos = -1;

            //get custom position by maps from the settings
            using (TableSettings ts = new TableSettings(_installation, _dsm))
            {
                // Any failure while reading the setting, including Data that is not an
                // ICustomDisclaimerPositions, is logged as a warning and the component maps below
                // are still searched.
                try
                {
                    ISetting settingPosMaps = ts.GetSettingByName("PPE_DISCLAIMER_POS_MAPS");
                    if (settingPosMaps != null)
                    {
                        ICustomDisclaimerPositions items = settingPosMaps.Data as ICustomDisclaimerPositions;

                        foreach (ICustomDisclaimerPosition item in items.Items)
                        {
                            try
                            {
                                if (item.Plain)
                                {
                                    // Regex maps run against the uppercased body with IgnoreCase,
                                    // so a pattern written in lower case still matches.
                                    if (item.RegularExpression)
                                    {
                                        Match m = Regex.Match(_plainBody, item.Map, RegexOptions.IgnoreCase);
                                        if (m != null)
                                        {
                                            if (m.Success)
                                            {
                                                if ((m.Index != -1) && ((m.Index < pos) || (pos == -1)))
                                                {
                                                    pos = m.Index;

                                                    if (_debug)
                                                        _log.DebugFormat("Found disclaimer position map (regex) '{0}' at {1}", item.Map, pos);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The literal map is uppercased to match the case of the
                                        // body copy.
                                        int i = _plainBody.IndexOf(item.Map.ToUpper());
                                        if (i != -1)
                                        {
                                            if ((i < pos) || (pos == -1))
                                            {
                                                pos = i;

                                                if (_debug)
                                                    _log.DebugFormat("Found disclaimer position map '{0}' at {1}", item.Map, pos);
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                _log.Error(string.Format("Failed to check using component position map '{0}'", item.Map), ex);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    _log.Warn("PPE_DISCLAIMER_POS_MAPS settings not found.", ex);
                }
            }


            //get custom position by map from component details
            int position;
            foreach (ICustomPositionComponent component in components)
            {
                foreach (ICustomDisclaimerPosition2 item in component.Maps)
                {
                    if (item.Plain)
                    {
                        try
                        {
                            // Each component map searches through its own Find, with -1 meaning no
                            // match; the earliest offset across both sources wins.
                            position = item.Find(_plainBody);
                            if (position != -1)
                            {
                                if ((position < pos) || (pos == -1))
                                {
                                    pos = position;

                                    if (_debug)
                                        _log.DebugFormat("Found component position map '{0}' at {1} in component '{2}'", item.Map, pos, component.Code);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            _log.Error(string.Format("Failed to check using component position map '{0}'", item.Map), ex);
                        }
                    }
                }
            }
            return (pos != -1);
        }
    }
}
