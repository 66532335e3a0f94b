/*
 * Lets the user edit an INI configuration in an external editor, check the result, and merge
 * confirmed changes back into the live configuration. Start builds an instance and calls
 * CallEditor. CallEditor writes a temp copy and launches the editor through IniEditor, then awaits
 * editorExited. IniFileCheck handles both the editor's Exited event and the file watcher's Changed
 * events: it validates the temp file and completes editorExited once the process has exited. After
 * that, CallEditor parses the file again and either restarts the editor or shows a change summary
 * and saves.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Quadaria.Utilities
{
  public class IniEdit
  {
    readonly SimpleIniFile iniConf;
    /// <summary>
    /// Shows a message and returns the user's yes/no answer; CallEditor treats true as "restart" or
    /// "save".
    /// </summary>
    readonly Func<string, bool> msgbox;
    /// <summary>
    /// Replaced before every editor launch, so a completion left from an earlier run cannot release
    /// the next await.
    /// </summary>
    TaskCompletionSource<bool> editorExited = new TaskCompletionSource<bool>();
    private Process runningEditor = null;
    /// <summary>
    /// Set by IniEditor so IniFileCheck knows which file to validate.
    /// </summary>
    private string actualTempFile = null;

    public IniEdit(in SimpleIniFile aFile, in Func<string, bool> aMsgbox = null)
    {
      // The default prints to the console and answers false, so every restart or save question
      // counts as declined.
      bool noMsgbox(string s)
      {
        System.Console.WriteLine(s);
        return false;
      }

      iniConf = aFile;
      msgbox = aMsgbox == null ? noMsgbox : aMsgbox;
    }
    public static Task<bool> Start
      (SimpleIniFile aFile, Func<string, bool> aMsgbox = null, bool directly = false)
    {
      IniEdit Prepared = new IniEdit(in aFile, in aMsgbox);
      return Prepared.CallEditor(directly);
    }

    /// <summary>
    /// By default the temp file is opened through the shell. When ini_editor holds anything besides
    /// empty or "auto", that program is run with the temp file as its last argument. The returned
    /// process must still be running, because its exit marks the end of editing.
    /// </summary>
    public Process IniEditor(string tempFile)
    {
      Process proc = new Process();
      string line;

      actualTempFile = tempFile;

      var info = new ProcessStartInfo
      {
        UseShellExecute = true,
        ErrorDialog = true,
        FileName = tempFile,
      };

      // Each of "edit" and "Edit" that Contained finds among the file's verbs overwrites Verb, so
      // the later one wins.
      foreach (var verb in "edit|Edit".Split('|'))
      {
        if (MiniUtil.Contained(verb, info.Verbs))
        {
          info.Verb = verb;
        }
      }

      line = iniConf["ini_editor"]?.Value?.Trim();
      if (!(string.IsNullOrEmpty(line) || line == "auto"))
      {
        string[] addargs = Array.Empty<string>();
        // A value that is not an existing file is split at whitespace followed by '-' or '/'. For
        // example, "ed.exe -n /q" becomes program "ed.exe" with arguments "-n" and "/q", while an
        // existing path containing spaces stays whole.
        if (!File.Exists(line))
        {
          addargs = Regex.Split(line, @"\s+(?=[-/])");
          line = addargs[0];
          addargs = addargs.Skip(1).ToArray();
        }
        info.FileName = line;
        info.Verb = string.Empty;
        info.Arguments = string.Join(" ", addargs)
                               .AddSeparator(" ")
                         + "\"" + tempFile  + "\"";
        // On runtimes where ProcessStartInfo has ArgumentList, the quoted Arguments string is
        // dropped and each argument is added separately, the temp path unquoted.
        var argumentListProperty = info.GetType().GetProperty("ArgumentList");
        if (argumentListProperty != null)
        {
          info.Arguments = string.Empty;
          var argList = (ICollection<string>)argumentListProperty.GetValue(info);
          foreach (var arg in addargs.Append(tempFile))
          {
            argList.Add(arg);
          }
        }
      }

      proc.StartInfo = info;
      // Without this the Exited event is not raised.
      proc.EnableRaisingEvents = true;
      proc.Exited += IniFileCheck;
      if (!proc.Start())
      {
        throw new Exception("Not started. ...");
      }
      else if (proc.HasExited)
      {
        throw new Exception("Already started. No Control ...");
      }
      return proc;
    }

    /// <summary>
    /// Changed events validate each intermediate save while the editor runs. Errors are shown only
    /// while the editor is still open, because after exit CallEditor reports them itself. Only a
    /// Process sender that has exited completes editorExited; watcher events never do.
    /// </summary>
    private void IniFileCheck(object sender, EventArgs e)
    {
      if (actualTempFile != null && File.Exists(actualTempFile)) {
        try
        {
          SimpleIniFile iniFile = new SimpleIniFile();
          iniFile.ReadFromFile(actualTempFile, false);
          IniConfigType.TypeCheck(iniFile);
        }
        catch (Exception e0)
        {
          if (runningEditor?.HasExited != true)
          {
            msgbox(e0.Message);
          }
        }
      }
      if ((sender as Process)?.HasExited ?? false)
      {
        editorExited.TrySetResult(true);
      }
    }

    /// <summary>
    /// Close first, Kill only if Close throws, then dispose and null the field so CallEditor's
    /// "already opened" check passes.
    /// </summary>
    private void EnsureEditorIsClosed()
    {
      try
      {
        runningEditor?.Close();
      }
      catch
      {
        try
        {
          runningEditor.Kill();
        }
        catch { }
      }
      finally
      {
        runningEditor?.Dispose();
      }

      runningEditor = null;
    }

    /// <summary>
    /// Builds a heading from BoldSham of "N values what" plus "." or ":". Example: aef(2, "get
    /// deleted", ["a","b"]) gives the heading ending in ":" followed by a newline, four
    /// non-breaking spaces and "a, b"; a count of 0 gives only the heading ending in ".".
    /// </summary>
    internal static string aef(int cnt, string what, IEnumerable<string> list)
    => StringUtil.BoldSham($"{cnt} values {what}"
                                    + (cnt == 0 ? "." : ":")
                          ) + (cnt == 0
                                 ? string.Empty
                                 : "\n" + "\u00A0\u00A0\u00A0\u00A0" + string.Join(", ", list)
                              );

    public async Task<bool> CallEditor(bool directly = false)
    {
      if (runningEditor?.HasExited == false)
      {
        var e = "You have the editor already opened.";
        msgbox(e);
        return false;
      }

      DirectoryInfo tempDir = null;

      try
      {
        tempDir = PathUtil.TempSubdir();
        string tempFile = Path.Combine(tempDir.FullName, "temp.ini");
        string originFile = PathUtil.UserConfigPath(true);
        // The direct mode copies the raw user config file; otherwise the in-memory configuration
        // is written out for editing.
        if (directly)
        { // only for testing
          PathUtil.CopyFileOrCreateEmpty(originFile, tempFile);
        }
        else
        {
          iniConf.SaveForEditing(tempFile);
        }

        bool changed = false;

        while (true)
        {
          // Runs on every pass, so a restart first closes the previous editor and gets a fresh
          // completion source.
          EnsureEditorIsClosed();
          editorExited = new TaskCompletionSource<bool>();
          runningEditor = IniEditor(tempFile);
          if (runningEditor == null || runningEditor.HasExited)
          {
            throw new Exception("Something goes wrong. Editing must started in an own process. Maybe some configuration is needed.");
          }

          // Watches only temp.ini inside the private temp directory.
          var watcher = new FileSystemWatcher(tempDir.FullName)
          {
            NotifyFilter = NotifyFilters.Size
                         | NotifyFilters.LastWrite
                         | NotifyFilters.LastAccess
                         | NotifyFilters.CreationTime,
            Filter = Path.GetFileName(tempFile),
          };

          watcher.Changed += IniFileCheck;
          watcher.EnableRaisingEvents = true;

          bool restart = false;
          try
          {
            await editorExited.Task;
            int added = 0;
            IEnumerable<string> changedEntries = null;
            HashSet<string> deletedEntries = null;
            SimpleIniFile edited = new SimpleIniFile();
            try
            {
              edited.ReadFromFile(tempFile, false);
              IniConfigType.TypeCheck(edited);
            }
            catch (Exception e)
            {
              var msg = $"Nothing saved because of:\n"
                      + $"{e.Message}.\nRestart Editor?";
              restart = msgbox(msg);
              if (!restart)
              {
                e.Data["already"] = true;
                throw;
              }
            }
            if (!restart)
            {
              if (directly)
              { // only for testing
                var userCfgNow = File.ReadAllText(originFile);
                var userCfgNew = File.ReadAllText(tempFile);
                if (userCfgNow == userCfgNew)
                {
                  msgbox("=== Direct Edit: Unchanged ===\n"
                        +"No changes.");
                }
                else if (msgbox("=== Direct Edit ===\n"
                               +"Save changes?"))
                {
                  File.Copy(tempFile, originFile, true);
                }
              }
              else
              {
                // Deleted entries are user-config keys missing from the edited file, e.g. user
                // keys {a,b,c} and edited {a,c,d} give {b}.
                edited.MarkAsChangedBasedOn(iniConf);
                IEnumerable<string> fullUserData = iniConf.FromUserCfg(true)
                                                          .Select(i => i.Key);
                deletedEntries = fullUserData.Except(edited.Select(i=>i.Key).Intersect(fullUserData)).ToHashSet();

                SimpleIniFile result = iniConf;
                string tag = "#edited";
                changedEntries = result.IncorporateChangesFrom(edited, tag);
                // Counts every entry IncorporateChangesFrom returns, with null counted as 0.
                added          = changedEntries?.Count() ?? 0;
                var deleted    = deletedEntries.Count;
                var resultPath = StringUtil.Shorten(PathUtil.UserConfigPath(true),
                                                    38, null, 5);
                string message = StringUtil.LineTrim(
$@"=== Changes ===
                                     {aef(deleted,"get deleted",deletedEntries.ToList())}
                                     {aef(added,"have changed",changedEntries)}
                                     ┈┈┈┈┈┈┈┈┈┈┈┈┈┈┈┈┈┈┈┈┈┈┈┈┈┈┈┈┈┈┈┈┈┈┈┈┈┈┈┈┈
                                     {StringUtil.BoldSham("User config")} at {resultPath}:{"\n"}
                                     {StringUtil.PrefixLines(iniConf.AsText(false,true,true,false,deletedEntries)
                                                                   .WithoutBlankLines(),"",2)}", false, true);

                bool chk = msgbox(message);
                // Saves only when the user confirms and at least one entry changed or was deleted;
                // confirming with no differences returns false.
                changed = chk && (added > 0 || deleted > 0);
                if (changed)
                {
                  iniConf.Save(deletedEntries);
                }
              }
              // Runs after every non-restart pass, whether or not anything was saved.
              if (iniConf is IniConfigType typDump)
              {
                typDump.ReRead();
              }
              else
              {
                msgbox("no ini context, sync failed!");
              }
            }
          }
          finally
          {
            // Disposed on each pass so a restarted editor is not watched twice.
            watcher?.Dispose();
          }

          if (!restart)
            return changed;
        }
      }
      catch (Exception e)
      {
        string msg = $"Failed with:" + "\n" + $"{e.Message}!";
        if (!e.Data.Contains("already"))
        {
          msgbox(msg);
        }
        return false;
      }
      finally
      {
        // Runs on every exit path; failures while deleting the temp directory are ignored.
        EnsureEditorIsClosed();
        try
        {
          tempDir?.DeleteDirWithFiles("temp.ini");
        }
        catch { }
      }
    }

  }
}
