// Stands in for the SimpleJSON library (not available from any registry):
// a small real JSON parser holding only the members the game calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace SimpleJSON
{
    public class JSONNode
    {
        /// <summary>
        /// Missing keys and out-of-range indexes return this shared node, whose Value is null. Its
        /// Count is 0 and its AsInt is 0.
        /// </summary>
        private static readonly JSONNode _empty = new JSONNode(null, null, null);
        private readonly Dictionary<string, JSONNode> _members;
        private readonly List<JSONNode> _items;
        private readonly string _value;

        internal JSONNode(Dictionary<string, JSONNode> members, List<JSONNode> items, string value)
        {
            _members = members;
            _items = items;
            _value = value;
        }

        public JSONNode this[string key] =>
            _members != null && key != null && _members.TryGetValue(key, out JSONNode node) ? node : _empty;

        public JSONNode this[int index] =>
            _items != null && index >= 0 && index < _items.Count ? _items[index] : _empty;

        public int Count => _items?.Count ?? _members?.Count ?? 0;

        public string Value => _value;

        // Truncates a fraction; 0 when not a number or out of the int range.
        public int AsInt =>
            TryNumber(out double number) && number > -2147483649.0 && number < 2147483648.0 ? (int)number : 0;

        /// <summary>
        /// SimpleJSON's AsBool uses bool.TryParse on the value and otherwise returns true for any
        /// non-empty value. Here any number counts as true unless it is 0, and other text is true
        /// only when it is exactly "true", so "0" or "yes" differ.
        /// </summary>
        public bool AsBool => TryNumber(out double number) ? number != 0 : _value == "true";

        public static implicit operator string(JSONNode node) => node?.Value;

        private bool TryNumber(out double number)
        {
            return double.TryParse(_value, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        }
    }

    public static class JSON
    {
        private static readonly Regex _number = new Regex(@"\G-?[0-9]+(\.[0-9]+)?([eE][+-]?[0-9]+)?");

        public static JSONNode Parse(string text)
        {
            text = text ?? string.Empty;
            int pos = 0;
            JSONNode node = ParseValue(text, ref pos);
            SkipSpace(text, ref pos);
            if (pos != text.Length)
            {
                throw Error("unexpected text after the value", pos);
            }
            return node;
        }

        private static JSONNode ParseValue(string text, ref int pos)
        {
            char c = SkipSpace(text, ref pos);
            if (c == '{' || c == '[')
            {
                pos++;
                var members = c == '{' ? new Dictionary<string, JSONNode>() : null;
                var items = c == '[' ? new List<JSONNode>() : null;
                char close = c == '{' ? '}' : ']';
                if (!TryConsume(text, ref pos, close))
                {
                    do
                    {
                        if (members == null)
                        {
                            items.Add(ParseValue(text, ref pos));
                            continue;
                        }
                        SkipSpace(text, ref pos);
                        string key = ParseString(text, ref pos);
                        Expect(text, ref pos, ':');
                        members[key] = ParseValue(text, ref pos);
                    }
                    while (TryConsume(text, ref pos, ','));
                    Expect(text, ref pos, close);
                }
                return new JSONNode(members, items, null);
            }
            if (c == '"')
            {
                return new JSONNode(null, null, ParseString(text, ref pos));
            }
            foreach (string word in new[] { "true", "false", "null" })
            {
                if (string.CompareOrdinal(text, pos, word, 0, word.Length) == 0)
                {
                    pos += word.Length;
                    return new JSONNode(null, null, word == "null" ? null : word);
                }
            }
            Match number = _number.Match(text, pos);
            if (!number.Success)
            {
                throw Error(pos >= text.Length ? "unexpected end of text" : "invalid value", pos);
            }
            pos += number.Length;
            return new JSONNode(null, null, number.Value);
        }

        private static string ParseString(string text, ref int pos)
        {
            Expect(text, ref pos, '"');
            var sb = new StringBuilder();
            while (pos < text.Length && text[pos] != '"')
            {
                char c = text[pos++];
                if (c != '\\')
                {
                    sb.Append(c);
                    continue;
                }
                int at = "\"\\/bfnrtu".IndexOf(pos < text.Length ? text[pos++] : '\0');
                if (at < 0)
                {
                    throw Error("invalid escape", pos - 1);
                }
                if (at < 8)
                {
                    sb.Append("\"\\/\b\f\n\r\t"[at]);
                    continue;
                }
                if (pos + 4 > text.Length || !int.TryParse(text.AsSpan(pos, 4), NumberStyles.AllowHexSpecifier,
                    CultureInfo.InvariantCulture, out int code))
                {
                    throw Error("invalid \\u escape", pos);
                }
                sb.Append((char)code);
                pos += 4;
            }
            if (pos >= text.Length)
            {
                throw Error("unterminated string", pos);
            }
            pos++;
            return sb.ToString();
        }

        private static char SkipSpace(string text, ref int pos)
        {
            while (pos < text.Length && " \t\n\r".IndexOf(text[pos]) >= 0)
            {
                pos++;
            }
            return pos < text.Length ? text[pos] : '\0';
        }

        private static bool TryConsume(string text, ref int pos, char c)
        {
            if (SkipSpace(text, ref pos) != c)
            {
                return false;
            }
            pos++;
            return true;
        }

        private static void Expect(string text, ref int pos, char c)
        {
            if (!TryConsume(text, ref pos, c))
            {
                throw Error("expected '" + c + "'", pos);
            }
        }

        private static FormatException Error(string message, int pos)
        {
            return new FormatException("JSON: " + message + " at position " + pos);
        }
    }
}
