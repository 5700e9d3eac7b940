// Stand-in for the lower-case `simplejson` JSON library that ships with the QC SDK (QCSDKAndroid,
// QCSDKManager): JSONNode.Parse (a real parser), objects built with an initializer of string, bool and
// int values, AsObject, the key indexer with its implicit string value, and ToString as JSON text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace simplejson
{
    public abstract class JSONNode
    {
        public virtual JSONNode this[string key] { get => null; set { } }
        public virtual JSONObject AsObject => this as JSONObject;
        /// <summary>The text of a string, number or bool; null for objects, arrays and null.</summary>
        public virtual string Value => null;

        internal abstract void Write(StringBuilder sb);

        public override string ToString()
        {
            var sb = new StringBuilder();
            Write(sb);
            return sb.ToString();
        }

        public static implicit operator JSONNode(string s) => s == null ? new JSONNull() : new JSONString(s);
        public static implicit operator JSONNode(bool b) => new JSONBool(b);
        public static implicit operator JSONNode(int n) => new JSONNumber(n.ToString(CultureInfo.InvariantCulture));
        public static implicit operator string(JSONNode node) => node?.Value;

        public static JSONNode Parse(string json)
        {
            int i = 0;
            var node = new Parser(json).ReadValue(ref i);
            return node;
        }

        internal static void WriteString(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    default:
                        if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
                        else sb.Append(c);
                        break;
                }
            }
            sb.Append('"');
        }

        sealed class Parser
        {
            readonly string s;
            public Parser(string s) { this.s = s ?? throw new ArgumentNullException(nameof(s)); }

            void Skip(ref int i) { while (i < s.Length && char.IsWhiteSpace(s[i])) i++; }

            Exception Error(int i, string what) => new FormatException("JSON: " + what + " at " + i);

            public JSONNode ReadValue(ref int i)
            {
                Skip(ref i);
                if (i >= s.Length) throw Error(i, "unexpected end");
                char c = s[i];
                if (c == '{')
                {
                    var obj = new JSONObject();
                    i++; Skip(ref i);
                    if (i < s.Length && s[i] == '}') { i++; return obj; }
                    while (true)
                    {
                        Skip(ref i);
                        if (i >= s.Length || s[i] != '"') throw Error(i, "key expected");
                        string key = ReadString(ref i);
                        Skip(ref i);
                        if (i >= s.Length || s[i] != ':') throw Error(i, "':' expected");
                        i++;
                        obj[key] = ReadValue(ref i);
                        Skip(ref i);
                        if (i < s.Length && s[i] == ',') { i++; continue; }
                        if (i < s.Length && s[i] == '}') { i++; return obj; }
                        throw Error(i, "',' or '}' expected");
                    }
                }
                if (c == '[')
                {
                    var arr = new JSONArray();
                    i++; Skip(ref i);
                    if (i < s.Length && s[i] == ']') { i++; return arr; }
                    while (true)
                    {
                        arr.Items.Add(ReadValue(ref i));
                        Skip(ref i);
                        if (i < s.Length && s[i] == ',') { i++; continue; }
                        if (i < s.Length && s[i] == ']') { i++; return arr; }
                        throw Error(i, "',' or ']' expected");
                    }
                }
                if (c == '"') return new JSONString(ReadString(ref i));
                if (Word(ref i, "true")) return new JSONBool(true);
                if (Word(ref i, "false")) return new JSONBool(false);
                if (Word(ref i, "null")) return new JSONNull();
                int start = i;
                while (i < s.Length && "+-0123456789.eE".IndexOf(s[i]) >= 0) i++;
                if (i == start || !double.TryParse(s.Substring(start, i - start), NumberStyles.Float, CultureInfo.InvariantCulture, out _))
                    throw Error(start, "value expected");
                return new JSONNumber(s.Substring(start, i - start));
            }

            bool Word(ref int i, string w)
            {
                if (string.CompareOrdinal(s, i, w, 0, w.Length) != 0) return false;
                i += w.Length;
                return true;
            }

            string ReadString(ref int i)
            {
                var sb = new StringBuilder();
                i++;
                while (true)
                {
                    if (i >= s.Length) throw Error(i, "unterminated string");
                    char c = s[i++];
                    if (c == '"') return sb.ToString();
                    if (c != '\\') { sb.Append(c); continue; }
                    if (i >= s.Length) throw Error(i, "unterminated escape");
                    char e = s[i++];
                    switch (e)
                    {
                        case 'n': sb.Append('\n'); break;
                        case 'r': sb.Append('\r'); break;
                        case 't': sb.Append('\t'); break;
                        case 'b': sb.Append('\b'); break;
                        case 'f': sb.Append('\f'); break;
                        case 'u':
                            if (i + 4 > s.Length) throw Error(i, "bad \\u escape");
                            sb.Append((char)int.Parse(s.Substring(i, 4), NumberStyles.HexNumber));
                            i += 4;
                            break;
                        default: sb.Append(e); break;
                    }
                }
            }
        }
    }

    public class JSONObject : JSONNode
    {
        readonly List<KeyValuePair<string, JSONNode>> items = new List<KeyValuePair<string, JSONNode>>();

        /// <summary>A missing key reads as null; setting a key replaces its value in place.</summary>
        public override JSONNode this[string key]
        {
            get
            {
                foreach (var kv in items) if (kv.Key == key) return kv.Value;
                return null;
            }
            set
            {
                for (int i = 0; i < items.Count; i++)
                {
                    if (items[i].Key == key) { items[i] = new KeyValuePair<string, JSONNode>(key, value ?? new JSONNull()); return; }
                }
                items.Add(new KeyValuePair<string, JSONNode>(key, value ?? new JSONNull()));
            }
        }

        public int Count => items.Count;

        internal override void Write(StringBuilder sb)
        {
            sb.Append('{');
            for (int i = 0; i < items.Count; i++)
            {
                if (i > 0) sb.Append(',');
                WriteString(sb, items[i].Key);
                sb.Append(':');
                items[i].Value.Write(sb);
            }
            sb.Append('}');
        }
    }

    public class JSONArray : JSONNode
    {
        public readonly List<JSONNode> Items = new List<JSONNode>();

        internal override void Write(StringBuilder sb)
        {
            sb.Append('[');
            for (int i = 0; i < Items.Count; i++)
            {
                if (i > 0) sb.Append(',');
                Items[i].Write(sb);
            }
            sb.Append(']');
        }
    }

    public class JSONString : JSONNode
    {
        readonly string value;
        public JSONString(string value) { this.value = value; }
        public override string Value => value;
        internal override void Write(StringBuilder sb) => WriteString(sb, value);
    }

    public class JSONNumber : JSONNode
    {
        readonly string text;
        public JSONNumber(string text) { this.text = text; }
        public override string Value => text;
        internal override void Write(StringBuilder sb) => sb.Append(text);
    }

    public class JSONBool : JSONNode
    {
        readonly bool value;
        public JSONBool(bool value) { this.value = value; }
        public override string Value => value ? "true" : "false";
        internal override void Write(StringBuilder sb) => sb.Append(Value);
    }

    public class JSONNull : JSONNode
    {
        internal override void Write(StringBuilder sb) => sb.Append("null");
    }
}
