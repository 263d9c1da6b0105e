/*
 * Plain record that ties a charset name to its own id and a language id.
 */
using System;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Structs
{
    [Serializable]
    public struct CharsetStruct
    {
        public Int64 charsetId;
        public Int64 languageId;
        public String charset;
    }
}
