/*
 * Turns lines of combination rules into CombinationSentence objects, using a Piglet parser that
 * the constructor configures once. Each line is either empty (blanks or a '#' comment) or has the
 * form name = expression. The expression mixes identifiers, numbers, parentheses and the operators
 * | + - & * /. Reduce functions build the tree bottom-up, dispatching on whether each operand is a
 * CombinationExpression or a numeric CombinationFactor, and they throw ParseException where the
 * grammar allows a combination but the operand types do not. Parse feeds the lines one at a time
 * and wraps any error with the line's index.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Piglet.Parser;

namespace Quadaria.Loads.Combination
{
  public class RulesParser
  {
    /// <summary>
    /// Shared compiled pattern that every identifier must match after its quotes are stripped; the
    /// rule text itself lives in UtilsRegularExpression.
    /// </summary>
    private static readonly Regex UnicodeIdentifierRegex = new Regex(
        Utilities.UtilsRegularExpression.LoadCaseNameWithDollarAtTheEnd,
        RegexOptions.Compiled);
    /// <summary>
    /// Built once per RulesParser and reused for every line in Parse.
    /// </summary>
    private readonly IParser<object> parser_;

    public RulesParser()
    {
      var config = ParserFactory.Configure<object>();

      // Digits with an optional fractional part, parsed with the invariant culture so '.' is
      // always the decimal separator, e.g. "1.35" becomes 1.35.
      var number = config.CreateTerminal(@"\d*(\.\d+)?",
        (string f) => Double.Parse(f, NumberStyles.Number, CultureInfo.InvariantCulture));
      // Three alternatives: an unquoted run containing no whitespace, '=', operator, parenthesis
      // or '#'; a double-quoted name; or a single-quoted name. The closing quote is optional.
      var id = config.CreateTerminal(@"[^\s=\|\+\-&\*/\(\)#]+|""[^""]+[""]?|'[^']+'?",
                                     delegate (String f)
                                     {
                                       // Strips quote characters from both ends, so "A" and 'A'
                                       // both yield A before the pattern check.
                                       var m = f.Trim('\'').Trim('"');
                                       if (!UnicodeIdentifierRegex.IsMatch(m))
                                       {
                                         throw new ParseException(
                                             "Invalid identifier '" + m + "'. Identifiers must start " +
                                             "with a letter or underscore and contain only letters, digits, or underscores, " +
                                             "optionally ending with $ or *."
                                         );
                                       }

                                       return m;
                                     });

      // declare terminals in ascending binding strength
      var or = config.CreateTerminal(@"\|");
      var plus = config.CreateTerminal(@"\+");
      var minus = config.CreateTerminal(@"-");
      var and = config.CreateTerminal(@"&");
      var scale = config.CreateTerminal(@"\*");
      var divide = config.CreateTerminal(@"/");

      // define precedence/associativity in ascending order of precedence
      config.LeftAssociative(or);
      config.LeftAssociative(plus, minus);
      config.LeftAssociative(and);
      config.LeftAssociative(scale);
      config.LeftAssociative(divide);

      // this is used to explicitly mark unary negation as having the higest precedence, i.e. -A*B = (-A)*B != -(A*B)
      var unaryMinusPrecedence = config.LeftAssociative();

      // definition of start symbol
      var start = config.CreateNonTerminal();
      var condition = config.CreateNonTerminal();
      // The empty production lets blank or comment-only lines reduce to null, which Parse skips.
      start.AddProduction().SetReduceFunction(s => null);
      start.AddProduction(id, "=", condition).SetReduceFunction(s => new Tuple<string, CombinationExpression>((string)s[0], (CombinationExpression)s[2]));

      // definition of expressions
      condition.AddProduction(condition, or, condition).SetReduceFunction(s =>
      {
        // Accepts two expressions or two numeric factors; a number mixed with an expression is
        // rejected.
        if (s[0] is CombinationExpression && s[2] is CombinationExpression) return ((CombinationExpression)s[0]).Or((CombinationExpression)s[2]);
        if (s[0] is CombinationFactor && s[2] is CombinationFactor) return ((CombinationFactor)s[0]).Or((CombinationFactor)s[2]);
        throw new ParseException(
          "Illegal '|'-combination of incompatible terms '" + s[0].ToString() + "' and '" +
          s[2].ToString() + "'.");
      });
      // Joins two expressions with And, but adds two factors numerically.
      condition.AddProduction(condition, plus, condition).SetReduceFunction(s =>
      {
        if (s[0] is CombinationExpression && s[2] is CombinationExpression) return ((CombinationExpression)s[0]).And((CombinationExpression)s[2]);
        if (s[0] is CombinationFactor && s[2] is CombinationFactor) return ((CombinationFactor)s[0]).Plus((CombinationFactor)s[2]);
        throw new ParseException(
          "Illegal '+'-combination of incompatible terms '" + s[0].ToString() + "' and '" +
          s[2].ToString() + "'.");
      });

      // Reuses the '+' logic with the right operand negated, so A-B gives the same result as
      // A+(-B).
      condition.AddProduction(condition, minus, condition).SetReduceFunction(s =>
      {
        if (s[0] is CombinationExpression && s[2] is CombinationExpression) return ((CombinationExpression)s[0]).And(((CombinationExpression)s[2]).Neg());
        if (s[0] is CombinationFactor && s[2] is CombinationFactor) return ((CombinationFactor)s[0]).Plus(((CombinationFactor)s[2]).Neg());
        throw new ParseException(
          "Illegal '-'-combination of incompatible terms '" + s[0].ToString() + "' and '" +
          s[2].ToString() + "'.");
      });

      // Defined only between two expressions, and maps to AndLF.
      condition.AddProduction(condition, and, condition).SetReduceFunction(s =>
      {
        if (s[0] is CombinationExpression && s[2] is CombinationExpression) return ((CombinationExpression)s[0]).AndLF((CombinationExpression)s[2]);
        throw new ParseException(
          "Illegal '&'-combination of incompatible terms '" + s[0].ToString() + "' and '" +
          s[2].ToString() + "'.");
      });
      // Either operand order works: 1.35*G and G*1.35 both call Scaled on the expression with the
      // factor, and two numbers multiply.
      condition.AddProduction(condition, scale, condition).SetReduceFunction(s =>
      {
        if (s[0] is CombinationExpression && s[2] is CombinationFactor) return ((CombinationExpression)s[0]).Scaled((CombinationFactor)s[2]);
        if (s[2] is CombinationExpression && s[0] is CombinationFactor) return ((CombinationExpression)s[2]).Scaled((CombinationFactor)s[0]);
        if (s[0] is CombinationFactor && s[2] is CombinationFactor) return ((CombinationFactor)s[0]).Scaled((CombinationFactor)s[2]);
        throw new ParseException(
          "Illegal '*'-combination of incompatible terms '" + s[0].ToString() + "' and '" +
          s[2].ToString() + "'.");
      });
      // Allowed only between numbers and done by scaling with the inverse, e.g. 3/2 becomes 3
      // scaled by 0.5.
      condition.AddProduction(condition, divide, condition).SetReduceFunction(s =>
      {
        if (s[0] is CombinationFactor && s[2] is CombinationFactor) return ((CombinationFactor)s[0]).Scaled(((CombinationFactor)s[2]).Inverse());
        throw new ParseException(
          "Illegal '/'-combination of incompatible terms '" + s[0].ToString() + "' and '" +
          s[2].ToString() + ".");
      });
      // Parentheses only group; the inner value passes through unchanged.
      condition.AddProduction("(", condition, ")").SetReduceFunction(s => s[1]);
      condition.AddProduction(number).SetReduceFunction(s => new CombinationFactor((double)s[0]));
      // Every identifier becomes a CombinationFactored leaf, whether it names a load case, a rule
      // or a wildcard; RulesVisitorExpander.VisitFACT later decides which.
      condition.AddProduction(id).SetReduceFunction(s => new CombinationFactored((string)s[0]));
      // Negates either kind of operand; anything that is not an expression is cast to
      // CombinationFactor.
      var negation = condition.AddProduction(minus, condition);
      negation.SetReduceFunction(s =>
      {
        if (s[1] is CombinationExpression) return ((CombinationExpression)s[1]).Neg();
        return ((CombinationFactor)s[1]).Neg();
      });

      negation.SetPrecedence(unaryMinusPrecedence);

      // Literal tokens such as "=", "(" and ")" are escaped rather than read as regex, and the
      // lexer drops whitespace and '#' comments up to the end of the line.
      config.LexerSettings.EscapeLiterals = true;
      config.LexerSettings.Ignore = new[] { @"\s+", @"#.*" };
      parser_ = config.CreateParser();
    }

    /// <summary>
    /// Returns the text before the first '.', e.g. "Env.max" gives "Env"; a name without '.' comes
    /// back unchanged.
    /// </summary>
    public static string ResultCombinationName(string res_combi_name)
    {
      string[] terms = res_combi_name.Split('.');
      if (terms.Length == 0)
      {
        throw new System.Exception(res_combi_name +
          " is not a valid result-combination name." +
          " There is no '." + "'extension for specifying the property to" +
          " minimize or maximize.");
      }
      return terms[0];
    }

    /// <summary>
    /// Each line is parsed on its own, so a rule cannot span lines. The index counts from 0 and
    /// advances for every line, blank ones included, so it matches the line's position in the
    /// input.
    /// </summary>
    public List<CombinationSentence> Parse(IEnumerable<String> lines)
    {
      var sentences = new List<CombinationSentence>();
      int line = 0;
      foreach (var l in lines)
      {
        try
        {
          var tuple = (Tuple<string, CombinationExpression>)parser_.Parse(l);
          if (tuple != null)
          {
            // The identifier pattern accepts a trailing $, but it is rejected here as a rule name;
            // the exception is caught below and gets the line prefix like any other error.
            if (tuple.Item1.EndsWith("$"))
            {
              throw new System.Exception("'$' in " + tuple.Item1 + " not allowed on the left hand side of expressions.");
            }
            sentences.Add(new CombinationSentence(line, tuple.Item1, tuple.Item2));
          }
        }
        catch (Piglet.Lexer.LexerException e)
        {
          // Each catch rethrows a plain Exception with the line index, so the first bad line
          // aborts the call and no sentences are returned.
          throw new System.Exception("Error in line " + line.ToString() + ":" + e.LineContents + "\n" + e.Message);
        }
        catch (ParseException e)
        {
          throw new System.Exception("Error in line " + line.ToString() + ": " + e.Message);
        }
        catch (System.Exception e)
        {
          throw new System.Exception("Error in line " + line.ToString() + ":" + e.Message);
        }
        ++line;
      }
      return sentences;
    }
  }
}
