using System;
using System.Text;
using System.Text.RegularExpressions;

namespace QuariTo.Common
{
    /// <summary>
    /// A text to search for filter words: the words of the text are the runs between the
    /// separator characters, and a whole-word match must start and end on such a boundary.
    /// </summary>
    public class TextSearcher
    {
        private readonly string _text;
        private readonly string _separators;

        public TextSearcher(string text, string separators)
        {
            _text = text ?? "";
            _separators = separators ?? "";
        }

        public string Text
        {
            get { return _text; }
        }

        /// <summary>True when text[index, index+length) is bounded by separators or the ends of the text.</summary>
        public bool IsWholeWord(int index, int length)
        {
            return (index == 0 || _separators.IndexOf(_text[index - 1]) >= 0) &&
                (index + length >= _text.Length || _separators.IndexOf(_text[index + length]) >= 0);
        }

        /// <summary>
        /// Counts the places where the expression is found (only the first unless multiple is set)
        /// and returns the first text found. Text expressions are searched as they are, wildcard
        /// '*' and '?' stand for characters within a word, and regular expressions give up after
        /// timeout (TimeSpan.MaxValue: no limit) with a RegexMatchTimeoutException.
        /// </summary>
        public bool Search(IFilterExpression expression, bool wholeWord, bool multiple, TimeSpan timeout, out int found, out string wordFound)
        {
            found = 0;
            wordFound = "";
            string value = expression.Value;
            if (String.IsNullOrEmpty(value))
                return false;
            string pattern;
            switch (expression.Type)
            {
                case FilterExpressionTypeEnum.Regex:
                    pattern = value;
                    break;
                case FilterExpressionTypeEnum.Wildcard:
                    string word = "[^" + Regex.Escape(_separators).Replace("]", "\\]") + "]";
                    StringBuilder sb = new StringBuilder();
                    foreach (char c in value)
                        sb.Append(c == '*' ? word + "*" : c == '?' ? word : Regex.Escape(c.ToString()));
                    pattern = sb.ToString();
                    break;
                default:
                    pattern = Regex.Escape(value);
                    break;
            }
            RegexOptions options = RegexOptions.CultureInvariant | (expression.CaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);
            Regex regex = new Regex(pattern, options, timeout == TimeSpan.MaxValue ? Regex.InfiniteMatchTimeout : timeout);
            for (Match m = regex.Match(_text); m.Success; m = m.NextMatch())
            {
                if (m.Length == 0 || (wholeWord && !IsWholeWord(m.Index, m.Length)))
                    continue;
                if (found++ == 0)
                    wordFound = m.Value;
                if (!multiple)
                    break;
            }
            return found > 0;
        }
    }
}
