using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;


namespace Quadaria.Utilities
{
  public static class UtilsExtensions
  {
    const double Epsilon = 1e-10;


    public static string ToStringInv(this double value)
    {
      return value.ToString(CultureInfo.InvariantCulture);
    }


    /// <summary>
    /// The absolute tolerance of 1e-10 does not scale with the magnitude of the value.
    /// </summary>
    public static bool IsZero(this double d)
    {
      return Math.Abs(d) < Epsilon;
    }

    /// <summary>
    ///   Retrieves a list of the individual enumerator constants of type <see cref=" Enum" /> that
    ///  were bitwise combined into the <paramref name="value" /> instance.
    /// </summary>
    /// <param name="value">
    ///   An <see cref=" Enum" /> instance consisting of enumeration constants that
    ///   were bitwise combined.
    /// </param>
    /// <returns>
    ///   An enumeration of <see cref="Enum" /> that correspond to the bitwise
    ///   combination that is represented by the <paramref name="value" />.
    /// </returns>
    public static IEnumerable<Enum> GetFlags(this Enum value)
    {
      return GetFlags(value, Enum.GetValues(value.GetType()).Cast<Enum>().ToArray());
    }

    /// <summary>
    ///   Returns the individual flags in <paramref name="value" />.
    /// </summary>
    /// <typeparam name="T">
    ///   The type of the enum to test, must derived directly from <see cref="Enum" />.
    /// </typeparam>
    /// <param name="value">
    ///   A flag enum from which the individual values are requested.
    /// </param>
    /// <returns>
    ///   An enumeration of the enumerator constants corresponding to
    ///   the values that make up the provided flag enum.
    /// </returns>
    public static IEnumerable<T> GetIndividualFlags<T>(this T value) where T : Enum
    {
      // Only single-bit members count as flags here, so a value made up of a composite member is
      // split into its single bits.
      return GetFlags(value, GetFlagValues(value.GetType()).ToArray()).Cast<T>();
    }


    /// <summary>
    ///   Gets the set of indivdual flags from an enum value.
    /// </summary>
    /// <param name="value">
    ///   The combined flag value to split up.
    /// </param>
    /// <param name="values">
    ///   The list of acceptable values the individual flags can have.
    /// </param>
    /// <returns>An enumeration of Enum values corresponding to
    ///  the individual flag set bits.</returns>
    static IEnumerable<Enum> GetFlags(Enum value, Enum[] values)
    {
      var valueLeft = Convert.ToUInt64(value);
      var results = new List<Enum>(values.Length);

      // Scanning from the last member down takes larger masks first, assuming Enum.GetValues
      // returns members sorted by unsigned magnitude. Composite members then absorb their bits
      // before the single bits do.
      for (var i = values.Length - 1; i >= 0; --i)
      {
        var mask = Convert.ToUInt64(values[i]);
        // Only a zero member at index 0 stops the scan. Any other zero mask passes the subset test
        // and would be added without reducing the remaining value.
        if (i == 0 && mask == 0)
          // skip the zero value
          break;
        if ((valueLeft & mask) != mask)
          continue;
        results.Add(values[i]);
        valueLeft -= mask;
      }

      // Bits left that no member covers mean the value cannot be fully split, so nothing is
      // returned rather than a partial list.
      if (valueLeft != 0)
        return Enumerable.Empty<Enum>();

      if (Convert.ToUInt64(value) != 0) // Input initially non-zero implies the result is also non-zero
        return results.AsEnumerable<Enum>().Reverse();

      // For a zero input, the zero member is returned only when the type defines one at index 0;
      // otherwise the result is empty.
      if (valueLeft == Convert.ToUInt64(value) && values.Length > 0 && Convert.ToUInt64(values[0]) == 0)
        return values.Take(1); // Input is zero, so the enumration must be the empty zero-value with the null name.
      return Enumerable.Empty<Enum>();
    }

    /// <summary>
    ///   Returns all the flag values that this type can have with power-of-two values.
    /// </summary>
    /// <param name="enumType">
    ///   A type that must derived from <see cref="Enum" />.
    /// </param>
    /// <returns>
    ///   An enumeration of the enumerator that consists only the enumerators of powers of
    ///  2.
    /// </returns>
    static IEnumerable<Enum> GetFlagValues(Type enumType)
    {
      // powerOfTwo only grows, which relies on the values arriving in ascending order. A value
      // that is not a power of two is skipped, and the pointer stays just above it for the next
      // member.
      ulong powerOfTwo = 1;
      var flags = Enum.GetValues(enumType).Cast<Enum>();

      foreach (var flag in flags)
      {
        var value = Convert.ToUInt64(flag);
        if (value == 0)
          continue;

        while (powerOfTwo < value)
          powerOfTwo <<= 1;
        if (powerOfTwo == value)
          yield return flag;
      }
    }
  }
}
