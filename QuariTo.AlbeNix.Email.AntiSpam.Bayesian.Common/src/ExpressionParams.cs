/*
 * Immutable bundle of a pattern, a replacement and two integer codes. Only the four-argument
 * constructor sets values, because the fields are readonly.
 */
using System;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common
{
    public class ExpressionParams
    {
        private readonly string _Pattern;
        public string Pattern
        {
            get { return _Pattern; }
        }
        private readonly int _Type;
        public int Type
        {
            get { return _Type; }
        }
        private readonly string _Replacement;
        public string Replacement
        {
            get { return _Replacement; }
        }
        private readonly int _Options;
        public int Options
        {
            get { return _Options; }
        }

        /// <summary>
        /// Leaves Pattern and Replacement null and Type and Options zero.
        /// </summary>
        public ExpressionParams()
        {
        }

        public ExpressionParams(String pattern, Int32 type, String replacement, Int32 options)
        {
            _Pattern = pattern;
            // Type and Options are stored as given, with no range check.
            _Type = type;
            _Replacement = replacement;
            _Options = options;
        }
    }
}
