/*
 * Appends lines to one shared log file, created and overwritten on first use, flushing after each
 * line; MethodIn and MethodOut indent lines by two spaces per open level.
 */
using System.IO;


namespace Quadaria.Utilities
{
  public class FileLogger
  {
    static FileLogger instance;
    readonly StreamWriter writer_;
    int indent;


    FileLogger(string path)
    {
      writer_ = new StreamWriter(path, false);
    }


    public static FileLogger Instance()
    {
      var path = @"C:/temp/quadaria3d.log";
      if (instance == null)
        instance = new FileLogger(path);
      return instance;
    }


    public void addLine(string line)
    {
      writer_.WriteLine(line);
      writer_.Flush();
    }


    public void MethodIn(string msg)
    {
      Instance().addLine(string.Empty.PadRight(indent) + msg);
      indent += 2;
    }


    public void MethodOut(string msg)
    {
      indent -= 2;
      // Clamping stops PadRight from throwing on an unmatched MethodOut.
      indent = indent < 0 ? 0 : indent;
      Instance().addLine(string.Empty.PadRight(indent) + msg);
    }
  }
}
