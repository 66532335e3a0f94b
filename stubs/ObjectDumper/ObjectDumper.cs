// Replacement of the object-dumping library: renders a value as readable text for console output.
using System.Collections;
using System.Linq;

namespace ObjectDumping
{
    public static class ObjectDumper
    {
        /// <summary>
        /// Text of a value: null as "null", a string quoted, a sequence as its dumped items in
        /// brackets, anything else by its ToString.
        /// </summary>
        public static string Dump(object value)
        {
            switch (value)
            {
                case null: return "null";
                case string s: return "\"" + s + "\"";
                case IEnumerable items: return "[" + string.Join(", ", items.Cast<object>().Select(Dump)) + "]";
                default: return value.ToString();
            }
        }
    }
}
