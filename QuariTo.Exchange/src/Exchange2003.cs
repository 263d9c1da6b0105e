/*
 * Sets a mailbox's Outlook Web Access signature and compose-font options by writing Exchange
 * schema properties through ExOLEDB. Each setter opens its own ExOLEDB for the mailbox alias, the
 * domain names and the optional credentials, writes its properties, and disposes it at the end of
 * a using block. The alias is looked up in Active Directory from the email address the first time
 * it is needed.
 */
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web;
using System.Runtime;
using System.Security;
using ADODB;
using System.DirectoryServices;
using System.Xml.Serialization;
using System.Drawing;

namespace QuariTo.Exchange
{
    public class Exchange2003 : IDisposable
    {
        /// <summary>
        /// Cached alias. It stays null until EmailAlias is first read or is assigned directly.
        /// </summary>
        string _emailAlias = null;
        string _emailAddress;
        List<string> _domainNames = new List<string>();
        string _userName;
        string _password;

        #region properties

        public string EmailAddress
        {
            get { return this._emailAddress; }
        }

        public string EmailAlias
        {
            get
            {
                // A null or empty alias triggers the Active Directory lookup by email address, and
                // the result is cached. Assigning a non-empty alias beforehand skips the lookup.
                if (String.IsNullOrEmpty(_emailAlias))
                    _emailAlias = ActiveDirectory.GetMailNickname(_emailAddress);
                return _emailAlias;
            }
            set { _emailAlias = value; }
        }

        public List<string> DomainNames
        {
            get { return _domainNames; }
            // The setter swaps the whole list, and the next ExOLEDB that is opened uses it.
            set { _domainNames = value; }
        }

        public string UserName
        {
            get { return _userName; }
        }

        public string Password
        {
            get { return _password; }
        }

        #endregion

        public Exchange2003(string emailAddress)
        {
            _emailAddress = emailAddress;
        }

        /// <summary>
        /// These credentials are passed to every ExOLEDB that is opened. The single-argument
        /// constructor leaves them null.
        /// </summary>
        public Exchange2003(string emailAddress, string userName, string password)
            : this(emailAddress)
        {
            _userName = userName;
            _password = password;
        }

        public void SetOWASignature(string signature, SignatureFormat signatureType)
        {
            using (ExOLEDB owaData = new ExOLEDB(EmailAlias, _domainNames, this.UserName, this.Password))
            {
                // A format other than HTML or PlainText writes no signature text, but
                // autoaddsignature below is still set to true.
                switch (signatureType)
                {
                    case SignatureFormat.HTML:
                        owaData.SetProperty("http://schemas.microsoft.com/exchange/signaturehtml", signature);
                        break;
                    case SignatureFormat.PlainText:
                        owaData.SetProperty("http://schemas.microsoft.com/exchange/signaturetext", signature);
                        break;
                }
                owaData.SetProperty("http://schemas.microsoft.com/exchange/autoaddsignature", true);
            }
        }

        public void SetOWAFont(Font font, Color color)
        {
            using (ExOLEDB owaData = new ExOLEDB(EmailAlias, _domainNames, this.UserName, this.Password))
            {
                owaData.SetProperty("http://schemas.microsoft.com/exchange/composefontname", font.Name);
                // FontUtils converts the point size, the color and the style flags into the values
                // OWA stores.
                owaData.SetProperty("http://schemas.microsoft.com/exchange/composefontsize", FontUtils.GetOWAHtmlFontSize(font.Size));
                owaData.SetProperty("http://schemas.microsoft.com/exchange/composefontcolor", FontUtils.GetOWAFontColor(color));
                owaData.SetProperty("http://schemas.microsoft.com/exchange/composefontflags", FontUtils.GetOWAFontFlags(font.Style));
            }
        }

        /// <summary>
        /// Returns true without opening any Exchange connection.
        /// </summary>
        public bool Test()
        {
            return true;
        }


        #region IDisposable Members

        /// <summary>
        /// Nothing is released here, since each ExOLEDB is disposed inside its own method.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
