using Quadaria.Utilities;

using CommandLine;
using CommandLine.Text;

using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Quadaria.Results.Report
{
  /// <summary>
  /// Turns text lines into report commands through CommandLineParser verbs.
  /// </summary>
  public static class CommandParser
  {
    public static IEnumerable<ReportCommand> Parse(IEnumerable<string> commands, MessageLogger logger = null)
    {
      var res = new List<ReportCommand>();
      var parser = Parser.Default;
      foreach (var commandLine in commands)
      {
        // Lines starting with '#' after trimming are treated as comments.
        var command = commandLine.Trim();
        if (command.Length == 0 || command.StartsWith("#"))
        {
          continue;
        }
        ParserResult<object> result = parser.ParseArguments(
          command.Split(' '),
          GetAvailableCommands(typeof(ReportCommand)).ToArray()
          );

        result
          .WithParsed<ReportCommand>((ReportCommand cmd) => res.Add(cmd))
          .WithNotParsed(errors =>
          {
            // Help requests are not failures: they log help text and add no command.
            if (
              errors.Any(e => e.Tag == ErrorType.HelpRequestedError) == false && errors.Any(e => e.Tag == ErrorType.HelpVerbRequestedError) == false)
            {
              logger?.Add($"Parsing command(s) failed. '{command}'", ErrorLevel.Error);
            }
            else
            {
              AddHelp(result, logger);
            }
          });
        // Parsing stops at the first logged error and returns null instead of a partial list.
        // Without a logger errors go unrecorded and parsing goes on.
        if (logger?.Error() == true)
        {
          return null;
        }
      }
      return res;
    }

    /// <summary>
    /// Gets all classes deriving from 'type'.
    /// </summary>
    /// <param name="type">The base type</param>
    /// <returns>Enumerator with all the classes from the executing assembly, deriving from the base class.</returns>
    private static IEnumerable<Type> GetAvailableCommands(Type type)
    {
      // Only concrete types carrying a Verb attribute count as commands; a new command needs that
      // attribute to be found.
      return Assembly.GetExecutingAssembly().GetTypes().Where(t => type.IsAssignableFrom(t) && t.GetCustomAttribute<VerbAttribute>() != null && !t.IsAbstract);
    }

    /// <summary>
    /// Adds the help text to the Logger.
    /// This includes the additional information added this class.
    /// </summary>
    /// <typeparam name="T">The type of the parser result.</typeparam>
    /// <param name="result">The result of the parse.</param>
    private static string AddHelp<T>(ParserResult<T> result, MessageLogger logger)
    {
      HelpText helpText = HelpText.AutoBuild(result,
          h =>
          {
            //configure help
            h.AdditionalNewLineAfterOption = false;
            h.AddDashesToOption = true;
            h.AddNewLineBetweenHelpSections = true;
            h.Heading = "Command Options:";
            h.Copyright = string.Empty;
            return h;
          },
          e => e,
          verbsIndex: true,
          maxDisplayWidth: 80);
      logger?.Add(helpText);
      return helpText.ToString();
    }

    /// <summary>
    /// Gets all the available commands deriving from any of  'types'.
    /// </summary>
    /// <param name="types">The base types</param>
    /// <returns>Enumerator with all the classes from the executing assembly, deriving from any base class.</returns>
    private static IEnumerable<Type> GetAvailableCommands(IEnumerable<Type> types)
    {
      return types.SelectMany(type => GetAvailableCommands(type));
    }
  }
}
