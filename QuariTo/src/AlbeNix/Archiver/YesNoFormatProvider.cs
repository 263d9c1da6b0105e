/*
 * Formats a value as localized yes, no or unknown text, returning itself from GetFormat so it can
 * be passed straight to String.Format as the provider.
 */
using System;
using System.Text;
using QuariTo.AlbeNix.Archiver.Resources;

namespace QuariTo.AlbeNix.Archiver
{
    public class YesNoFormatProvider : ICustomFormatter, IFormatProvider
    {
        #region ICustomFormatter Members

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {

            try
            {
                if(arg is Boolean)
                {
                    return ((bool)arg) ? ResourceUtils.GetString("YESNOFORMATPROVIDER_YES") : ResourceUtils.GetString("YESNOFORMATPROVIDER_NO");
                }
                else if (arg is Int32)
                {
                    return ((int)arg == 1) ? ResourceUtils.GetString("YESNOFORMATPROVIDER_YES") : ResourceUtils.GetString("YESNOFORMATPROVIDER_NO");
                }
                else if (arg.ToString() == "")
                {
                    return ResourceUtils.GetString("YESNOFORMATPROVIDER_NO");
                }
                else
                {
                    return ResourceUtils.GetString("YESNOFORMATPROVIDER_UNKNOWN");
                }
            }
            catch
            {
                return ResourceUtils.GetString("YESNOFORMATPROVIDER_UNKNOWN");
            }
        }
        #endregion

        #region IFormatProvider Members

        public object GetFormat(Type formatType)
        {
            return this;
        }

        #endregion
    }
}
