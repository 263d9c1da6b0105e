/*
 * Keeps a message's plain text body, both as given and as an upper-cased copy used for matching,
 * and finds a position in it. TryGetCustomPosition reads the installation's
 * PPE_DISCLAIMER_POS_MAPS setting through TableSettings. Over the entries marked Plain, it takes
 * the earliest index at which any map matches, by case-insensitive regex or by literal search. It
 * returns true with that index, or false with -1 when the setting is absent or nothing matches.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    public class TextBodyProperties
    {
        IDataSessionManager _dsm;
        IInstallation _installation;

        string _textBody;
        string _orgTextBody;
        
        public TextBodyProperties(IDataSessionManager dsm,IInstallation installation, string textBody)
        {
            _dsm = dsm;
            _installation = installation;

            _orgTextBody = textBody;
            _textBody = _orgTextBody.ToUpper();
        }
        public TextBodyProperties(IDataSessionManager dsm, IInstallation installation, Stream stm, Encoding encoding)
        {
            _dsm = dsm;
            _installation = installation;

            // Disposing the StreamReader also closes stm, so the caller's stream cannot be read
            // afterwards.
            using(StreamReader sr = new StreamReader(stm, encoding))
                _orgTextBody = sr.ReadToEnd();
            _textBody = _orgTextBody.ToUpper();
        }

        public string TextBody
        {
            get { return _orgTextBody; }
        }
        public bool TryGetCustomPosition(out int pos)
        {
            pos = -1;
            using (TableSettings table = new TableSettings(_installation, _dsm))
            {
                ISetting setting = table.GetSettingByName("PPE_DISCLAIMER_POS_MAPS");
                if (setting != null)
                {
                    // The setting's data must be an ICustomDisclaimerPositions, because the
                    // as-cast gives null for any other type.
                    ICustomDisclaimerPositions positions = setting.Data as ICustomDisclaimerPositions;

                    Match match;
                    int i;
                    foreach (ICustomDisclaimerPosition position in positions.Items)
                    {
                        if (position.Plain)
                        {
                            if (position.RegularExpression)
                            {
                                match = Regex.Match(_textBody, position.Map, RegexOptions.IgnoreCase);
                                // Keeps the smallest index over all maps: matches at 120 and then
                                // at 45 leave pos at 45, and -1 means nothing has matched yet.
                                if (match != null && match.Success && (match.Index != -1 && ((match.Index < pos) || pos==-1)))
                                    pos = match.Index;
                            }
                            else
                            {
                                // The map is upper-cased to match the upper-cased body, so the
                                // literal search ignores case as the regex does.
                                i = _textBody.IndexOf(position.Map.ToUpper());
                                if (i != -1)
                                {
                                    if ((i < pos) || pos == -1)
                                        pos = i;
                                }
                            }
                        }
                    }
                }
            }
            return pos != -1;
        }
    }
}
