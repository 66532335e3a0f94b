// Replacement of Xbim.Common.Step21: the file header and the ISO 10303-21 (STEP physical file) writer and reader.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Xbim.Common.Step21
{
    public enum XbimSchemaVersion { Ifc4, Ifc2X3, Unsupported }

    public interface IStepFileHeader
    {
        StepFileDescription FileDescription { get; }
        StepFileName FileName { get; }
        StepFileSchema FileSchema { get; }
    }

    public class StepFileDescription
    {
        public IList<string> Description { get; } = new List<string>();
        public string ImplementationLevel { get; set; } = "2;1";
    }

    public class StepFileName
    {
        public string Name { get; set; } = "";
        public string TimeStamp { get; set; } = DateTime.Now.ToString("s", CultureInfo.InvariantCulture);
        public IList<string> AuthorName { get; } = new List<string>();
        public IList<string> Organization { get; } = new List<string>();
        public string PreprocessorVersion { get; set; } = "";
        public string OriginatingSystem { get; set; } = "";
        public string AuthorizationName { get; set; } = "";
    }

    public class StepFileSchema
    {
        public IList<string> Schemas { get; } = new List<string>();
    }

    public class StepFileHeader : IStepFileHeader
    {
        public StepFileDescription FileDescription { get; } = new StepFileDescription();
        public StepFileName FileName { get; } = new StepFileName();
        public StepFileSchema FileSchema { get; } = new StepFileSchema();
    }

    /// <summary>An enumeration or boolean token (.NAME.) read from a file.</summary>
    internal sealed class StepEnum
    {
        public readonly string Name;
        public StepEnum(string name) { Name = name; }
    }

    /// <summary>A typed parameter (IFCLABEL('x')) read from a file.</summary>
    internal sealed class StepTyped
    {
        public readonly string Name;
        public readonly object Raw;
        public StepTyped(string name, object raw) { Name = name; Raw = raw; }
    }

    internal sealed class StepRef
    {
        public readonly int Label;
        public StepRef(int label) { Label = label; }
    }

    /// <summary>Writes a model as an ISO 10303-21 file.</summary>
    internal static class StepWriter
    {
        public static void Write(TextWriter w, IStepFileHeader header, IEnumerable<IPersistEntity> entities)
        {
            w.WriteLine("ISO-10303-21;");
            w.WriteLine("HEADER;");
            w.WriteLine("FILE_DESCRIPTION(" + List(header.FileDescription.Description) + "," + Str(header.FileDescription.ImplementationLevel) + ");");
            StepFileName n = header.FileName;
            w.WriteLine("FILE_NAME(" + string.Join(",", Str(n.Name), Str(n.TimeStamp), List(n.AuthorName), List(n.Organization),
                Str(n.PreprocessorVersion), Str(n.OriginatingSystem), Str(n.AuthorizationName)) + ");");
            w.WriteLine("FILE_SCHEMA(" + List(header.FileSchema.Schemas) + ");");
            w.WriteLine("ENDSEC;");
            w.WriteLine("DATA;");
            foreach (PersistEntity e in entities.Cast<PersistEntity>())
                w.WriteLine("#" + e.EntityLabel + "=" + e.GetType().Name.ToUpperInvariant() + "(" + string.Join(",", e.Values.Select(Value)) + ");");
            w.WriteLine("ENDSEC;");
            w.WriteLine("END-ISO-10303-21;");
        }

        static string List(IEnumerable<string> items) => "(" + string.Join(",", items.Select(Str)) + ")";

        static string Str(string s)
        {
            var b = new StringBuilder("'");
            foreach (char c in s ?? "")
            {
                if (c == '\'') b.Append("''");
                else if (c == '\\') b.Append("\\\\");
                else if (c < 32 || c > 126) b.Append("\\X2\\").Append(((int)c).ToString("X4")).Append("\\X0\\");
                else b.Append(c);
            }
            return b.Append('\'').ToString();
        }

        static string Value(object v)
        {
            switch (v)
            {
                case null: return "$";
                case Selected s: return s.Value.GetType().Name.ToUpperInvariant() + "(" + Value(s.Value) + ")";
                case IPersistEntity e: return "#" + e.EntityLabel;
                case string s: return Str(s);
                case bool b: return b ? ".T." : ".F.";
                case Enum e: return "." + e + ".";
                case double d: return Real(d);
                case int _:
                case long _: return Convert.ToString(v, CultureInfo.InvariantCulture);
                case IExpressValueType t: return Value(t.Value);
                case IEnumerable items: return "(" + string.Join(",", items.Cast<object>().Select(Value)) + ")";
                default: throw new NotSupportedException("No STEP form for " + v.GetType());
            }
        }

        static string Real(double d)
        {
            string s = d.ToString("R", CultureInfo.InvariantCulture);
            int exp = s.IndexOfAny(new[] { 'E', 'e' });
            string mantissa = exp < 0 ? s : s.Substring(0, exp);
            if (!mantissa.Contains("."))
                mantissa += ".";
            return exp < 0 ? mantissa : mantissa + "E" + s.Substring(exp + 1);
        }
    }

    /// <summary>Reads an ISO 10303-21 file into the header and raw entity records.</summary>
    internal sealed class StepReader
    {
        readonly string _text;
        int _pos;

        StepReader(string text) { _text = text; }

        public static void Read(string text, StepFileHeader header, Action<int, string, List<object>> entity)
        {
            var r = new StepReader(text);
            r.Expect("ISO-10303-21");
            r.Expect(";");
            r.Expect("HEADER");
            r.Expect(";");
            while (true)
            {
                string keyword = r.Keyword();
                if (keyword == "ENDSEC") { r.Expect(";"); break; }
                List<object> p = r.Params();
                r.Expect(";");
                if (keyword == "FILE_DESCRIPTION")
                {
                    header.FileDescription.Description.Clear();
                    foreach (object d in (List<object>)p[0]) header.FileDescription.Description.Add((string)d);
                    header.FileDescription.ImplementationLevel = p[1] as string;
                }
                else if (keyword == "FILE_NAME")
                {
                    StepFileName n = header.FileName;
                    n.Name = p[0] as string;
                    n.TimeStamp = p[1] as string;
                    n.AuthorName.Clear();
                    foreach (object a in (List<object>)p[2]) n.AuthorName.Add((string)a);
                    n.Organization.Clear();
                    foreach (object o in (List<object>)p[3]) n.Organization.Add((string)o);
                    n.PreprocessorVersion = p[4] as string;
                    n.OriginatingSystem = p[5] as string;
                    n.AuthorizationName = p[6] as string;
                }
                else if (keyword == "FILE_SCHEMA")
                {
                    header.FileSchema.Schemas.Clear();
                    foreach (object s in (List<object>)p[0]) header.FileSchema.Schemas.Add((string)s);
                }
            }
            r.Expect("DATA");
            r.Expect(";");
            while (true)
            {
                r.Skip();
                // Reading ends at the first DATA section's ENDSEC, so neither further DATA
                // sections, which ISO 10303-21 allows, nor the closing END-ISO-10303-21 line is
                // read.
                if (r.Peek() != '#') { r.Expect("ENDSEC"); break; }
                r._pos++;
                int label = (int)r.Integer();
                r.Expect("=");
                // A complex instance, written #n=(A(...)B(...));, is not read here: Keyword finds
                // no letter at its opening parenthesis and throws a FormatException.
                string name = r.Keyword();
                List<object> values = r.Params();
                r.Expect(";");
                entity(label, name, values);
            }
        }

        char Peek() => _pos < _text.Length ? _text[_pos] : '\0';

        void Skip()
        {
            while (_pos < _text.Length)
            {
                if (char.IsWhiteSpace(_text[_pos])) _pos++;
                else if (_text[_pos] == '/' && _pos + 1 < _text.Length && _text[_pos + 1] == '*')
                {
                    int end = _text.IndexOf("*/", _pos + 2, StringComparison.Ordinal);
                    _pos = end < 0 ? _text.Length : end + 2;
                }
                else break;
            }
        }

        void Expect(string token)
        {
            Skip();
            if (string.CompareOrdinal(_text, _pos, token, 0, token.Length) != 0)
                throw new FormatException($"STEP file: \"{token}\" expected at position {_pos}.");
            _pos += token.Length;
        }

        string Keyword()
        {
            Skip();
            int start = _pos;
            while (_pos < _text.Length && (char.IsLetterOrDigit(_text[_pos]) || _text[_pos] == '_' || _text[_pos] == '-')) _pos++;
            if (start == _pos)
                throw new FormatException($"STEP file: keyword expected at position {_pos}.");
            return _text.Substring(start, _pos - start).ToUpperInvariant();
        }

        long Integer()
        {
            int start = _pos;
            while (_pos < _text.Length && char.IsDigit(_text[_pos])) _pos++;
            return long.Parse(_text.Substring(start, _pos - start), CultureInfo.InvariantCulture);
        }

        List<object> Params()
        {
            Expect("(");
            var list = new List<object>();
            Skip();
            if (Peek() == ')') { _pos++; return list; }
            while (true)
            {
                list.Add(Param());
                Skip();
                char c = _text[_pos++];
                if (c == ')') return list;
                if (c != ',') throw new FormatException($"STEP file: ',' or ')' expected at position {_pos - 1}.");
            }
        }

        object Param()
        {
            Skip();
            char c = Peek();
            switch (c)
            {
                case '$':
                case '*': _pos++; return null;
                case '(': return Params();
                case '#': _pos++; return new StepRef((int)Integer());
                case '\'': return String();
                case '.':
                    int end = _text.IndexOf('.', _pos + 1);
                    string token = _text.Substring(_pos + 1, end - _pos - 1);
                    _pos = end + 1;
                    return new StepEnum(token);
            }
            if (char.IsLetter(c))
            {
                string name = Keyword();
                List<object> inner = Params();
                return new StepTyped(name, inner.Count == 1 ? inner[0] : inner);
            }
            int start = _pos;
            while (_pos < _text.Length && "+-0123456789.Ee".IndexOf(_text[_pos]) >= 0) _pos++;
            string number = _text.Substring(start, _pos - start);
            if (number.IndexOfAny(new[] { '.', 'E', 'e' }) >= 0)
                return double.Parse(number, NumberStyles.Float, CultureInfo.InvariantCulture);
            return long.Parse(number, CultureInfo.InvariantCulture);
        }

        string String()
        {
            var b = new StringBuilder();
            _pos++;
            while (true)
            {
                char c = _text[_pos++];
                if (c == '\'')
                {
                    if (Peek() != '\'') return b.ToString();
                    _pos++;
                    b.Append('\'');
                }
                else if (c == '\\' && Peek() == '\\') { _pos++; b.Append('\\'); }
                else if (c == '\\' && string.CompareOrdinal(_text, _pos, "X2\\", 0, 3) == 0)
                {
                    _pos += 3;
                    while (string.CompareOrdinal(_text, _pos, "\\X0\\", 0, 4) != 0)
                    {
                        b.Append((char)int.Parse(_text.Substring(_pos, 4), NumberStyles.HexNumber));
                        _pos += 4;
                    }
                    _pos += 4;
                }
                else b.Append(c);
            }
        }
    }

    /// <summary>Turns raw values read from a file into the types the entity properties ask for.</summary>
    internal static class StepValue
    {
        static Dictionary<string, Type> _valueTypes;

        static Type ValueType(string name)
        {
            if (_valueTypes == null)
            {
                var types = new Dictionary<string, Type>();
                // The IFC4 defined types come first; an IFC2x3 type only fills a name IFC4 lacks.
                foreach (Type t in typeof(StepValue).Assembly.GetTypes()
                    .Where(t => t.IsValueType && typeof(IExpressValueType).IsAssignableFrom(t))
                    .OrderBy(t => t.Namespace.StartsWith("Xbim.Ifc4") ? 0 : 1))
                    if (!types.ContainsKey(t.Name.ToUpperInvariant()))
                        types[t.Name.ToUpperInvariant()] = t;
                _valueTypes = types;
            }
            return _valueTypes.TryGetValue(name, out Type type) ? type : null;
        }

        public static object Convert(object raw, Type target)
        {
            if (raw is Selected s)
                raw = s.Value;
            Type underlying = Nullable.GetUnderlyingType(target);
            if (underlying != null)
                return raw == null ? null : Convert(raw, underlying);
            if (raw == null || target.IsInstanceOfType(raw))
                return raw;
            if (target.IsGenericType && target.GetGenericTypeDefinition() == typeof(IItemSet<>))
                target = typeof(ItemSet<>).MakeGenericType(target.GetGenericArguments());
            if (target.IsGenericType && target.GetGenericTypeDefinition() == typeof(ItemSet<>))
            {
                var set = (IList)Activator.CreateInstance(target);
                Type element = target.GetGenericArguments()[0];
                foreach (object item in (IEnumerable)raw)
                    set.Add(Convert(item, element));
                return set;
            }
            if (raw is StepTyped typed)
            {
                Type type = ValueType(typed.Name)
                    ?? throw new FormatException($"STEP file: unknown defined type {typed.Name}.");
                return Convert(Convert(typed.Raw, type), target);
            }
            if (raw is IExpressValueType value && !typeof(IExpressValueType).IsAssignableFrom(target))
                return Convert(value.Value, target);
            if (target.IsEnum)
                return Enum.Parse(target, ((StepEnum)raw).Name, true);
            if (target == typeof(bool))
                return ((StepEnum)raw).Name == "T";
            if (target == typeof(double) || target == typeof(long) || target == typeof(int) || target == typeof(string))
                return System.Convert.ChangeType(raw, target, CultureInfo.InvariantCulture);
            if (target.IsValueType && typeof(IExpressValueType).IsAssignableFrom(target))
            {
                Type inner = ((IExpressValueType)Activator.CreateInstance(target)).UnderlyingSystemType;
                return Activator.CreateInstance(target, Convert(raw, inner));
            }
            throw new InvalidCastException($"STEP file: a {raw.GetType().Name} value cannot be read as {target.Name}.");
        }
    }
}
