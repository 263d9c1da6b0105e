/*
 * Adds a last run time and an untyped object for further properties.
 */
using System;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    public interface IRuleUpdateSettingsEx2 : IRuleUpdateSettingsEx
    {
        DateTime LastRun
        {
            get;
            set;
        }
        Object AdditionalProperties
        {
            get;
            set;
        }
    }
}
