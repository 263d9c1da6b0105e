using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace QuariTo.Common
{
    /// <summary>
    /// How a filter expression's value is compared. The numbers are stored; the extra names are
    /// the ones callers use for the same kind.
    /// </summary>
    public enum FilterExpressionTypeEnum : short
    {
        /// <summary>Whole value, equal.</summary>
        Text = 0,
        [XmlIgnore] Simple = Text,
        [XmlIgnore] SimpleExpression = Text,
        [XmlIgnore] Literal = Text,
        [XmlIgnore] Value = Text,
        [XmlIgnore] ExactValueMatch = Text,
        [XmlIgnore] IS_EXACTLY = Text,
        [XmlIgnore] TableFilter_equal = Text,
        /// <summary>'*' (any run) and '?' (any one character) over the whole value.</summary>
        Wildcard = 1,
        [XmlIgnore] Wild = Wildcard,
        [XmlIgnore] Like = Wildcard,
        /// <summary>Regular expression found anywhere in the value.</summary>
        Regex = 2,
        [XmlIgnore] RegEx = Regex,
        [XmlIgnore] RegExpr = Regex,
        /// <summary>An Active Directory group, compared by its name or path.</summary>
        Active_Directory_Group = 3,
        /// <summary>The expression appears anywhere in the value.</summary>
        Contains = 4,
        /// <summary>The value ends with the expression (e.g. a domain).</summary>
        MatchEnds = 5
    }

    public interface IFilterExpression
    {
        string Value { get; set; }
        FilterExpressionTypeEnum Type { get; set; }
        bool CaseSensitive { get; set; }
        int Hash { get; }
        bool Match(string value);
        bool Search(TextSearcher searcher, bool wholeWord, bool multiple, TimeSpan timeout, out int found, out string wordFound);
    }

    [Serializable]
    public class FilterExpression : IFilterExpression
    {
        private string _value = "";
        private FilterExpressionTypeEnum _type;
        private bool _caseSensitive;
        [NonSerialized]
        private Regex _regex;

        public FilterExpression() { }

        public FilterExpression(string value, FilterExpressionTypeEnum type, bool caseSensitive)
        {
            _value = value ?? "";
            _type = type;
            _caseSensitive = caseSensitive;
        }

        public FilterExpression(string value, bool isRegex, bool isWildcard, bool caseSensitive)
            : this(value, isRegex ? FilterExpressionTypeEnum.Regex : isWildcard ? FilterExpressionTypeEnum.Wildcard : FilterExpressionTypeEnum.Text, caseSensitive)
        {
        }

        public string Value
        {
            get { return _value; }
            set { _value = value ?? ""; _regex = null; }
        }

        public FilterExpressionTypeEnum Type
        {
            get { return _type; }
            set { _type = value; _regex = null; }
        }

        public bool CaseSensitive
        {
            get { return _caseSensitive; }
            set { _caseSensitive = value; _regex = null; }
        }

        /// <summary>Hash of the lower-cased value, the key under which text entries are stored.</summary>
        [XmlIgnore]
        public int Hash
        {
            get { return StringUtils.GetHashCode32(_value.ToLower()); }
        }

        public bool Match(string value)
        {
            if (value == null) return false;
            StringComparison cmp = _caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            switch (_type)
            {
                case FilterExpressionTypeEnum.Wildcard:
                case FilterExpressionTypeEnum.Regex:
                    return GetRegex().IsMatch(value);
                case FilterExpressionTypeEnum.Contains:
                    return value.IndexOf(_value, cmp) >= 0;
                case FilterExpressionTypeEnum.MatchEnds:
                    return value.EndsWith(_value, cmp);
                default:
                    return string.Equals(value, _value, cmp);
            }
        }

        /// <summary>Looks for this expression in the searcher's text (see TextSearcher.Search).</summary>
        public bool Search(TextSearcher searcher, bool wholeWord, bool multiple, TimeSpan timeout, out int found, out string wordFound)
        {
            return searcher.Search(this, wholeWord, multiple, timeout, out found, out wordFound);
        }

        private Regex GetRegex()
        {
            if (_regex == null)
            {
                RegexOptions options = RegexOptions.CultureInvariant | (_caseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);
                _regex = new Regex(_type == FilterExpressionTypeEnum.Wildcard ? WildcardToRegex(_value) : _value, options);
            }
            return _regex;
        }

        /// <summary>An anchored regular expression for a '*' / '?' pattern.</summary>
        public static string WildcardToRegex(string pattern)
        {
            StringBuilder sb = new StringBuilder("^");
            foreach (char c in pattern)
            {
                if (c == '*') sb.Append(".*");
                else if (c == '?') sb.Append('.');
                else sb.Append(System.Text.RegularExpressions.Regex.Escape(c.ToString()));
            }
            return sb.Append('$').ToString();
        }

        public override string ToString()
        {
            return _value;
        }

        /// <summary>
        /// A predicate for List.Find: an expression is found when it matches the value (or, for an
        /// address with alsoDomain, its domain).
        /// </summary>
        public class FindFilterExpression
        {
            private readonly List<string> _values = new List<string>();

            public FindFilterExpression(string value)
            {
                _values.Add(value);
            }

            public FindFilterExpression(IEmailAddress address, bool alsoDomain)
            {
                _values.Add(address.Address);
                if (alsoDomain) _values.Add(address.EmailDomain);
            }

            public bool MatchFilterExpressionPredicate(IFilterExpression expression)
            {
                if (expression == null) return false;
                foreach (string v in _values) if (expression.Match(v)) return true;
                return false;
            }
        }
    }

    [Serializable]
    public class FilterExpressionList : List<IFilterExpression>
    {
        public FilterExpressionList() { }

        public void Add(string value, bool isRegex, bool isWildcard, bool caseSensitive)
        {
            Add(new FilterExpression(value, isRegex, isWildcard, caseSensitive));
        }
    }
}
