// Plain stand-in of the Windows Script Host shell (IWshRuntimeLibrary.WshShell, IWshShortcut): a shortcut is written as a shell link file (header and the target as its relative path).
using System;
using System.IO;
using System.Text;

namespace IWshRuntimeLibrary
{
  public interface IWshShortcut
  {
    string FullName { get; }
    string Description { get; set; }
    string TargetPath { get; set; }
    void Save();
  }

  public class WshShell
  {
    /// <summary>
    /// A shortcut at the given path; nothing is written before Save.
    /// </summary>
    public object CreateShortcut(string pathLink) => new WshShortcut(pathLink);
  }

  internal class WshShortcut : IWshShortcut
  {
    internal WshShortcut(string fullName) { FullName = fullName; }

    public string FullName { get; }
    public string Description { get; set; } = string.Empty;
    public string TargetPath { get; set; } = string.Empty;

    /// <summary>
    /// Writes the link: the 76-byte header, then the description and the target as unicode
    /// strings, then the terminal block.
    /// </summary>
    public void Save()
    {
      if (string.IsNullOrEmpty(TargetPath)) throw new InvalidOperationException("The shortcut has no target.");
      using (var w = new BinaryWriter(File.Create(FullName)))
      {
        const int hasName = 0x4, hasRelativePath = 0x8, isUnicode = 0x80;
        w.Write(0x4C);
        w.Write(new Guid("00021401-0000-0000-C000-000000000046").ToByteArray());
        w.Write(hasName | hasRelativePath | isUnicode);
        w.Write(Directory.Exists(TargetPath) ? 0x10 : 0x80); // directory or normal file
        w.Write(new byte[24]); // creation, access and write times
        w.Write(0); // file size
        w.Write(0); // icon index
        w.Write(1); // show normal
        w.Write(new byte[10]); // hot key and reserved
        foreach (var s in new[] { Description, TargetPath })
        {
          w.Write((ushort)s.Length);
          w.Write(Encoding.Unicode.GetBytes(s));
        }
        w.Write(0);
      }
    }
  }
}
