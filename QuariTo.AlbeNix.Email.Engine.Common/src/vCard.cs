/*
 * Builds the text of a version 2.1 vCard for one directory object, reading each attribute through
 * ADCache when ToString is called. Callers may first hide fields with ExcludeField or bring them
 * back with ShowAllFields. ToString consults only the excluded list, the culture and the object.
 * Name, organisation, title, address and URL values go through FormatStringValue, which picks an
 * encoding by culture; phone and email values are written as they are.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using QuariTo.ActiveDirectory;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
    public class vCard
    {
        private const string vCardVersion = "2.1";
        private CultureInfo _ci;

        private ILdapObject _ldapObj;
        /// <summary>
        /// Fields left out of ToString; ExcludeField keeps this list free of duplicates.
        /// </summary>
        List<vCardField> excluded_fields;

        public enum vCardField
        {
            N,
            FN,
            ORG,
            TITLE,
            TEL_WORK_VOICE,
            TEL_CELL_VOICE,
            TEL_WORK_FAX,
            ADR_WORK,
            URL_WORK,
            EMAIL_PREF_INTERNET
        }

        #region Constructors
        public vCard(CultureInfo culture, ILdapObject ldapObj)
        {
            _ci = culture;
            _ldapObj = ldapObj;
            excluded_fields = new List<vCardField>();
        }

        public void ShowAllFields()
        {
            excluded_fields.Clear();
        }

        /// <summary>
        /// Takes names as they are written in the card: "TEL;WORK;VOICE" maps to TEL_WORK_VOICE
        /// once each ';' becomes '_'. Names that Enum.Parse rejects, such as wrong case or unknown
        /// fields, are skipped silently.
        /// </summary>
        public void ExcludeField(List<string> fieldList)
        {
            foreach (string strField in fieldList)
            {
                try
                {
                    ExcludeField((vCardField)Enum.Parse(typeof(vCardField), strField.Replace(";", "_")));
                }
                catch
                {
                }
            }
        }

        public void ExcludeField(vCardField field)
        {
            if (!excluded_fields.Contains(field))
                excluded_fields.Add(field);
        }
        #endregion

        #region Public Methods
        public override string ToString()
        {
            StringBuilder vcard = new StringBuilder();


            string strLastname = StringUtils.StripLineBreaks(ADCache.GetAttribute(_ldapObj, "sn"), "\r\n ");
            string strFirstname = StringUtils.StripLineBreaks(ADCache.GetAttribute(_ldapObj, "givenName"), "\r\n ");
            string strMiddlename = StringUtils.StripLineBreaks(ADCache.GetAttribute(_ldapObj, "middleName"), "\r\n ");
            string strFullname = StringUtils.StripLineBreaks(ADCache.GetAttribute(_ldapObj, "displayName"), "\r\n ");

            // Structured N value in the order last;first;middle; with a trailing empty part. For
            // example, sn "L", givenName "F" and no middle name give "L;F;;".
            string strVCfullname = string.Concat(new string[] { strLastname, ";", strFirstname, ";", strMiddlename, ";" });

            string strEmail = StringUtils.StripLineBreaks(ADCache.GetAttribute(_ldapObj, "mail"), "\r\n ");
            string strCompany = StringUtils.StripLineBreaks(ADCache.GetAttribute(_ldapObj, "company"), "\r\n ");
            string strDepartment = StringUtils.StripLineBreaks(ADCache.GetAttribute(_ldapObj, "department"), "\r\n ");
            string strTitle = StringUtils.StripLineBreaks(ADCache.GetAttribute(_ldapObj, "title"), "\r\n ");
            string strWork_Voice = StringUtils.StripLineBreaks(ADCache.GetAttribute(_ldapObj, "telephoneNumber"), "\r\n ");
            string strCell_Voice = StringUtils.StripLineBreaks(ADCache.GetAttribute(_ldapObj, "mobile"), "\r\n ");
            string strWork_Fax = StringUtils.StripLineBreaks(ADCache.GetAttribute(_ldapObj, "facsimileTelephoneNumber"), "\r\n ");
            string strPOBox = StringUtils.StripLineBreaks(ADCache.GetAttribute(_ldapObj, "postOfficeBox"), "\r\n ");
            // Unlike the other values, the street does not pass through StripLineBreaks. Its line
            // breaks reach FormatStringValue, which switches to quoted-printable when it finds
            // Environment.NewLine in non-Japanese cultures.
            string strWork_Address = ADCache.GetAttribute(_ldapObj, "streetAddress");
            string strExt_Address = "";
            string strLocality = StringUtils.StripLineBreaks(ADCache.GetAttribute(_ldapObj, "l"), "\r\n ");
            string strRegion = StringUtils.StripLineBreaks(ADCache.GetAttribute(_ldapObj, "st"), "\r\n ");
            string strCode = StringUtils.StripLineBreaks(ADCache.GetAttribute(_ldapObj, "postalCode"), "\r\n ");
            string strCountry = StringUtils.StripLineBreaks(ADCache.GetAttribute(_ldapObj, "co"), "\r\n ");
            // Seven parts in vCard ADR order: PO box, extended address (always empty here),
            // street, locality, region, postal code and country.
            string strVCAddress = strPOBox + ";" + strExt_Address + ";" + strWork_Address + ";" + strLocality + ";" + strRegion + ";" + strCode + ";" + strCountry;
            string strWork_URL = StringUtils.StripLineBreaks(ADCache.GetAttribute(_ldapObj, "wWWHomePage"), "\r\n ");

            vcard.AppendLine("BEGIN:VCARD");
            vcard.AppendLine(string.Format("VERSION:{0}", vCardVersion));

            // Each line is written unless its field is excluded. For N, FN, ORG, TITLE, ADR and
            // URL, FormatStringValue supplies the separator, either ':' or ';QUOTED-PRINTABLE:'.
            if (excluded_fields.Contains(vCardField.N) == false)
                vcard.AppendLine(string.Format("N{0}", FormatStringValue(strVCfullname)));
            if (excluded_fields.Contains(vCardField.FN) == false)
                vcard.AppendLine(string.Format("FN{0}", FormatStringValue(strFullname)));
            if (excluded_fields.Contains(vCardField.ORG) == false)
                vcard.AppendLine(string.Format("ORG{0}", FormatStringValue(strCompany)));
            if (excluded_fields.Contains(vCardField.TITLE) == false)
                vcard.AppendLine(string.Format("TITLE{0}", FormatStringValue(strTitle)));
            // Phone and email values get a fixed ':' and skip FormatStringValue, so neither
            // culture conversion nor quoted-printable applies to them.
            if (excluded_fields.Contains(vCardField.TEL_WORK_VOICE) == false)
                vcard.AppendLine(string.Format("TEL;WORK;VOICE:{0}", strWork_Voice));
            if (excluded_fields.Contains(vCardField.TEL_CELL_VOICE) == false)
                vcard.AppendLine(string.Format("TEL;CELL;VOICE:{0}", strCell_Voice));
            if (excluded_fields.Contains(vCardField.TEL_WORK_FAX) == false)
                vcard.AppendLine(string.Format("TEL;WORK;FAX:{0}", strWork_Fax));
            if (excluded_fields.Contains(vCardField.ADR_WORK) == false)
                vcard.AppendLine(string.Format("ADR;WORK{0}", FormatStringValue(strVCAddress)));
            if (excluded_fields.Contains(vCardField.URL_WORK) == false)
                vcard.AppendLine(string.Format("URL;WORK{0}", FormatStringValue(strWork_URL)));
            if (excluded_fields.Contains(vCardField.EMAIL_PREF_INTERNET) == false)
                vcard.AppendLine(string.Format("EMAIL;PREF;INTERNET:{0}", strEmail));

            vcard.AppendLine(string.Format("END:VCARD"));

            return vcard.ToString() ;
        }
        #endregion

        private string FormatStringValue(string val)
        {
            // Only the culture names "ja" and "ja-JP" take the Japanese path. That path never uses
            // quoted-printable and turns CRLF into a space after the byte conversion.
            switch(_ci.Name)
            {
                case "ja":
                case "ja-JP":
                    return string.Format(":{0}", ToJapanese(val).Replace("\r\n", " "));
            }

            // Checks for Environment.NewLine only, so on a CRLF platform a value with just a bare
            // '\n' is written as plain ':' text.
            if (val.Contains(Environment.NewLine) == true)
            {
                return string.Format(";QUOTED-PRINTABLE:{0}", FormatStringValueQuotedPrintable(val));
            }
            else
            {
                return string.Format(":{0}", val);
            }
        }

        // Reference http://tools.ietf.org/html/rfc2045
        private string FormatStringValueQuotedPrintable (string val)
        {
            StringBuilder stringBuilder = new StringBuilder();
            int charPos = 0;
            int maxLineLength = 70;

            // CRLF is folded to LF first so each line break is handled once. A lone '\r' later
            // falls into the control-character branch and becomes =0D.
            string scrubbedValue = val.Replace("\r\n", "\n");
            for (int i = 0; i < scrubbedValue.Length; i++)
            {
                char currChar = scrubbedValue[i];
                string stringToAppend = "";

                if (currChar == '\n')
                {
                    // new line
                    stringToAppend = string.Format("=0D=0A=\r\n");
                    // The break text is 9 characters long, so charPos becomes -9 and the += below
                    // brings it back to 0 for the new line.
                    charPos = -stringToAppend.Length; // negative so there's no wrapping line appended
                }
                else if (((int)currChar) < ((int)' ') || currChar > '~' || currChar == '=')
                {
                    // control characters or binaries or '=', written as their bytes in the
                    // code page the caller writes the card in
                    string charText = (char.IsHighSurrogate(currChar) && i + 1 < scrubbedValue.Length) ? scrubbedValue.Substring(i++, 2) : currChar.ToString();
                    // A surrogate pair is taken as one unit, and i skips its second half. Each
                    // byte of the Encoding.Default form becomes =XX, e.g. '=' becomes "=3D".
                    foreach (byte charByte in Encoding.Default.GetBytes(charText))
                        stringToAppend += string.Format("={0}", charByte.ToString("X2"));
                }
                else
                {
                    // well, this one seems fine
                    stringToAppend = currChar.ToString();
                }

                // wrap long line
                if (charPos + stringToAppend.Length > maxLineLength)
                {
                    // This is a soft line break placed before any token that would pass 70
                    // characters; tokens are never split. For example, at charPos 69 a 3-character
                    // "=3D" would reach 72, so the break is written first and the token starts the
                    // next line.
                    stringBuilder.Append("=\r\n");
                    charPos = 0;
                }
                stringBuilder.Append(stringToAppend);
                charPos += stringToAppend.Length;
            }

            return stringBuilder.ToString();
        }

        private static string ToJapanese(string unicodeStrings)
        {
            // Converts the text to the multibyte bytes of code page 932 and stores each byte as
            // one char. The result holds byte values 0 to 255 rather than readable characters.
            byte[] bytMB = System.Text.Encoding.Convert(Encoding.Unicode, Encoding.GetEncoding(932), Encoding.Unicode.GetBytes(unicodeStrings));
            StringBuilder sb = new StringBuilder();
            foreach (byte bytOne in bytMB)
                sb.Append((char)bytOne);
            return sb.ToString();
        }
    }
}
