using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Migration
{
    public partial class AlbeNix7Local
    {
        /// <summary>
        /// Reads a value from the legacy PP4_SYSPARAMS table (names matched without regard to case
        /// or surrounding spaces); an empty or missing value gives the default.
        /// </summary>
        private string GetSystemParameterCode4(string name, string defaultValue)
        {
            string value = defaultValue;
            CodeBase.Data4 d = GetTable("PP4_SYSPARAMS");
            CodeBase.Field4 nameField = new CodeBase.Field4(d, "NAME");
            CodeBase.Field4 valueField = new CodeBase.Field4(d, "VALUE");
            CodeBase.Relate4set r = new CodeBase.Relate4set(d);
            r.querySet("UPPER(NAME)='" + name.ToUpper().Trim().Replace("'", "") + "'");
            r.top();
            while (r.eof() == 0)
            {
                if (d.deleted() == 0 && nameField.str().ToUpper().Trim() == name.ToUpper().Trim())
                {
                    value = valueField.str();
                    break;
                }
                r.skip(1);
            }
            r.free();
            d.close();
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }

        /// <summary>Adds the system parameter, or updates it when it exists.</summary>
        private void SetSystemParameter(string name, string value)
        {
            using (TableSystemParameter t = new TableSystemParameter(_i, _pipe))
            {
                ISystemParameter p = t.GetSystemParameterByName(name);
                if (p == null)
                {
                    t.AddSystemParameter(_user, name, value);
                }
                else
                {
                    p.Name = name;
                    p.Value = value;
                    t.UpdateSystemParameter(_user, p);
                }
            }
        }
    }
}
