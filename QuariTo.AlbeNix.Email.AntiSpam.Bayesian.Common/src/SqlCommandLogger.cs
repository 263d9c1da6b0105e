/*
 * Writes a command's SQL text and its parameters to the log; it does nothing for a null command or
 * when debug logging is off.
 */
using System.Data.Common;
using System.Text;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common
{
    public static class SqlCommandLogger
    {
        public static void Debug(DbCommand cmd)
        {
            if (cmd == null)
                return;
            if (!Logger.Log.IsDebugEnabled)
                return;
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("Running query:");
            builder.AppendLine(cmd.CommandText);
            builder.AppendLine("");
            builder.AppendLine("with parameters:");
            foreach (DbParameter param in cmd.Parameters)
            {
                // For example, a parameter @id with value 5 gives "   [@id] = '5'", and a null
                // value prints as ''.
                builder.AppendLine(string.Format("   [{0}] = '{1}'", param.ParameterName, param.Value));
            }
            Logger.Log.Info(builder.ToString());
        }
    }
}
