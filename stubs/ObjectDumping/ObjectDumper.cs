// Replacement of the ObjectDumping library's ObjectDumper: dumps an object's public properties and fields as text.
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Text;

namespace ObjectDumping
{
  public static class ObjectDumper
  {
    /// <summary>
    /// Simple values as text; collections item by item; other objects as "Type { Name = value, ... }"
    /// down to <paramref name="depth"/> levels.
    /// </summary>
    public static string Dump(object element, int depth = 3)
    {
      // The output is a single line, such as Type { Name = value }. ObjectDumper.NET's default
      // console style instead prints the type in braces and then each member on its own indented
      // line.
      var text = new StringBuilder();
      Write(text, element, depth);
      return text.ToString();
    }

    private static void Write(StringBuilder text, object element, int depth)
    {
      if (element == null) { text.Append("null"); return; }
      var type = element.GetType();
      if (element is string s) { text.Append('"').Append(s).Append('"'); return; }
      if (type.IsPrimitive || type.IsEnum || element is decimal || depth <= 0) { text.Append(element); return; }
      if (element is IEnumerable items)
      {
        text.Append('[');
        bool first = true;
        foreach (var item in items)
        {
          if (!first) text.Append(", ");
          Write(text, item, depth - 1);
          first = false;
        }
        text.Append(']');
        return;
      }
      text.Append(type.Name).Append(" { ");
      var members = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
        .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
        .Select(p => (p.Name, Get: (System.Func<object>)(() => p.GetValue(element))))
        .Concat(type.GetFields(BindingFlags.Public | BindingFlags.Instance)
          .Select(f => (f.Name, Get: (System.Func<object>)(() => f.GetValue(element)))));
      bool firstMember = true;
      foreach (var (name, get) in members)
      {
        if (!firstMember) text.Append(", ");
        text.Append(name).Append(" = ");
        object value;
        try { value = get(); } catch (TargetInvocationException e) { value = e.InnerException?.Message; }
        Write(text, value, depth - 1);
        firstMember = false;
      }
      text.Append(" }");
    }
  }
}
