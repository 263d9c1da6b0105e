using System;
using System.Collections.Generic;
using System.Text;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Utility class to handle rtf body related functions for an EmailMessageProperties object.
    /// </summary>
    public class RtfBodyProperties
    {
        #region Fields 

        /// <summary>
        /// static object to cache the loaded custom positioning components
        /// </summary>
        static List<ICustomPositionComponent> components;
        private bool _debug;
        private QuariTo.Data.Common.IDataSessionManager _dsm;
        private QuariTo.Data.Common.IInstallation _installation;
        private QuariTo.Logging.Log _log;
        private byte[] _orgRtfBody;
        private byte[] _rtfBody;
        private bool _removeProtect;
        private string _bodyContent;
        private Encoding _encRtfReplace = CharsetEncoding.GetEncodingSafe("iso8859-1");

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="RtfBodyProperties"/> class.
        /// </summary>
        /// <param name="dsm">The <see cref="QuariTo.Data.Common.IDataSessionManager">IDataSessionManager</see>.</param>
        /// <param name="installation">The installation.</param>
        /// <param name="log">The <see cref="QuariTo.Logging.Log">Log</see>.</param>
        /// <param name="rtfBody">The RTF body.</param>
        /// <param name="removeProtect">if set to <c>true</c> [remove protect].</param>
        public RtfBodyProperties(
            QuariTo.Data.Common.IDataSessionManager dsm,
            QuariTo.Data.Common.IInstallation installation,
            QuariTo.Logging.Log log,
            byte[] rtfBody,
            bool removeProtect
        )
        {
            _dsm = dsm;
            _installation = installation;
            _log = log;

            // The component list is static and loaded only once, by the first instance; later
            // instances reuse it, whatever installation they were given.
            if (components == null)
            {
                components = CustomPositionMapLoader.LoadComponents(
                    AlbeNix.Email.Common.ProductInformation.GetPath(installation.Computer.ProductType,AlbeNix.Email.Common.AlbeNixPathEnum.InstalledComponents)
                );

                // Only maps with Rtf set are counted, because only those are consulted by
                // TryGetCustomPosition.
                foreach (ICustomPositionComponent component in components)
                {
                    int cnt = 0;
                    foreach (ICustomDisclaimerPosition2 map in component.Maps)
                    {
                        if (map.Rtf) cnt++;
                    }

                    _log.DebugFormat("Loaded custom position component '{0}' ({1} Rtf maps)", component.Code, cnt);
                }
            }

            _removeProtect = removeProtect;
            // The unmodified body is kept apart from the body that may be rewritten below.
            _orgRtfBody = rtfBody;
            if (removeProtect)
            {
                // The longer pattern must be replaced before the plain "\objattph", or its prefix
                // would be consumed first and the trailing "\'20" left behind.
                rtfBody = StringUtils.ByteReplace(rtfBody, @"\objattph\'20", "[[[[~#ATT#~]]", _encRtfReplace);
                rtfBody = StringUtils.ByteReplace(rtfBody, @"\objattph", "[~#ATT#~]", _encRtfReplace);
                // "\protect0" goes before "\protect" for the same reason: replacing "\protect"
                // first would leave a stray "0" in the text.
                rtfBody = StringUtils.ByteReplace(rtfBody, @"\protect0", "[~#PRO#~]", _encRtfReplace);
                rtfBody = StringUtils.ByteReplace(rtfBody, @"\protect", "[~#PR#~]", _encRtfReplace);
                // Trailing spaces are trimmed only after the markers are rewritten, so the
                // placeholder text stays in place.
                rtfBody = StringUtils.TrimTrailingSpaces(rtfBody);
            }
            _rtfBody = rtfBody;
        }

        #region Public properties

        /// <summary>
        /// Gets or sets a value indicating whether [debug].
        /// </summary>
        /// <value><c>true</c> if [debug]; otherwise, <c>false</c>.</value>
        public bool Debug
        {
            get
            {
                return _debug;
            }
            set
            {
                _debug = value;
            }
        }

        /// <summary>
        /// Gets the RTF body.
        /// </summary>
        /// <value>The RTF body.</value>
        public byte[] RtfBody
        {
            get
            {
                return _rtfBody;
            }
        }

        /// <summary>
        /// Gets the body content.
        /// </summary>
        /// <value>The body content.</value>
        private string BodyContent
        {
            get
            {
                // Plain text is converted once and cached; RtfBody never changes after
                // construction, so the cache cannot go stale.
                if (_bodyContent == null)
                    using (RtfUtils rtfUtils = new RtfUtils())
                    {
                        _bodyContent = rtfUtils.RtfToPlain(
                            Encoding.Default.GetString(RtfBody)
                        ).Replace("\r\n", "\n");
                    }
                return _bodyContent;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Search the document for the custom position tags and returns the relative position or -1;
        /// </summary>
        /// <param name="pos">The position.</param>
        /// <returns>
        /// 	<c>true</c> if a position was found; otherwise, <c>false</c>.
        /// </returns>
        public bool TryGetCustomPosition(out int pos)
        {
            // -1 means "not found"; every candidate below only replaces it when it is the first
            // hit or an earlier one, so the smallest position wins.
            pos = -1;

            using (TableSettings setSub = new TableSettings(_installation,_dsm))
            {
                try
                {
                    ISetting customPos = setSub.GetSettingByName("PPE_DISCLAIMER_POS_MAPS");
                    if (customPos != null)
                        using (RtfUtils rtfUtils = new RtfUtils())
                        {
                            // Maps marked as regular expressions are skipped here; only literal
                            // RTF maps are searched.
                            foreach (ICustomDisclaimerPosition map in (customPos.Data as ICustomDisclaimerPositions).Items)
                                if (map.Rtf && !map.RegularExpression)
                                    try
                                    {
                                        string pat = map.Map;

                                        // A "#WHOLEWORD#" prefix selects the whole-word search and
                                        // is stripped before the pattern is encoded.
                                        bool wholeWord = pat.StartsWith("#WHOLEWORD#");
                                        if (wholeWord) pat = pat.Substring("#WHOLEWORD#".Length);

                                        Int32 newpos = -1;

                                        if (wholeWord) newpos = rtfUtils.rtf_text_findex(
                                            this._rtfBody,
                                            Encoding.Default.GetBytes(pat)
                                        );
                                        else newpos = rtfUtils.rtf_text_find(
                                            this._rtfBody,
                                            Encoding.Default.GetBytes(pat)
                                        );

                                        // Example: hits at 120 and then 45 leave pos at 45; a
                                        // later hit at 300 is ignored.
                                        if (newpos != -1)
                                            if (newpos < pos || pos == -1)
                                            {
                                                pos = newpos;
                                                if (_debug) _log.DebugFormat("Found disclaimer position map '{0}' at {1}", map.Map, pos);
                                            }
                                    }
                                    catch (Exception ex2) { _log.Error(string.Format("Failed to check using component position map '{0}'", map.Map), ex2); }
                        }
                }
                catch (Exception ex1) { _log.Warn("PPE_DISCLAIMER_POS_MAPS settings not found.", ex1); }
            }

            // Component maps are checked after the stored maps and can only move the position
            // earlier.
            foreach (ICustomPositionComponent component in components)
                foreach (ICustomDisclaimerPosition2 map in component.Maps)
                {
                    if (map.Rtf)
                        try
                        {
                            Int32 newpos = map.FindRtf(this._rtfBody, true);

                            if (newpos != -1)
                                if (newpos < pos || pos == -1)
                                {
                                    pos = newpos;
                                    if (_debug) _log.DebugFormat("Found component position map '{0}' at {1} in component '{2}'", map.Map, pos, component.Code);
                                }
                        }
                        catch (Exception ex2) { _log.Error(string.Format("Failed to check using component position map '{0}'", map.Map), ex2); }
                }

            return (pos != -1);
        }

        #endregion

        #region Static methods

        /// <summary>
        /// Restores the RTF body protect by converting the un-protected text strings that was added
        /// to make trimming work for the placeholders and other relevant data back again to their
        /// corresponding protect tags.
        /// </summary>
        /// <param name="buf">The buffer.</param>
        /// <param name="enc">The <see cref="System.Text.Encoding">Encoding</see>.</param>
        /// <returns></returns>
        public static byte[] RtfBodyRestoreProtect(byte[] buf, Encoding enc)
        {
            // The input is cloned so the caller's buffer is not changed.
            byte[] b = (byte[])buf.Clone();

            // The longer placeholder is restored before its shorter prefix, mirroring the order
            // used in the constructor.
            b = StringUtils.ByteReplace(b, "[[[[~#ATT#~]]", @"\objattph\'20", enc);
            b = StringUtils.ByteReplace(b, "[~#ATT#~]", @"\objattph", enc);
            b = StringUtils.ByteReplace(b, "[~#PRO#~]", @"\protect0", enc);
            b = StringUtils.ByteReplace(b, "[~#PR#~]", @"\protect", enc);

            return b;
        }

        #endregion
    }
}
