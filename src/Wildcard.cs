using System.Text.RegularExpressions;

namespace foldshot
{
    /// <summary>
    /// File-name wildcard over the whole name: '*' is any run of characters, '?' exactly one, every
    /// other character is literal.
    /// </summary>
    public class Wildcard : Regex
    {
        public Wildcard(string pattern, RegexOptions options)
            : base("^" + Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$", options)
        {
        }
    }
}
