// Stand-in of the visual-scripting host's GH_IO: an archive of objects that write and read themselves.
using System;
using System.IO;
using System.Xml.Linq;

namespace GH_IO
{
  /// <summary>An object that stores itself into an archive chunk and reads itself back.</summary>
  public interface GH_ISerializable
  {
    bool Write(Serialization.GH_IWriter writer);
    bool Read(Serialization.GH_IReader reader);
  }
}

namespace GH_IO.Serialization
{
  public class GH_Archive
  {
    GH_Chunk root;
    public GH_Archive() { root = new GH_Chunk("Root") { archive = this }; }
    /// <summary>The file the archive was read from or written to, if any.</summary>
    public string Path { get; private set; }
    public bool IsPath => !string.IsNullOrEmpty(Path);

    public GH_IWriter GetRootNode => root;
    public GH_IReader RootNode => root;

    public bool AppendObject(GH_ISerializable obj, string name) => obj.Write(root.CreateChunk(name));
    public bool ExtractObject(GH_ISerializable obj, string name)
    {
      var chunk = root.FindChunk(name);
      return chunk != null && obj.Read(chunk);
    }

    public string Serialize_Xml() => new XDocument(root.ToXml()).ToString();
    public bool Deserialize_Xml(string xml)
    {
      try { root = GH_Chunk.FromXml(XDocument.Parse(xml).Root); root.archive = this; return true; }
      catch (Exception) { return false; }
    }

    public bool WriteToFile(string path, bool overwrite, bool createBackup)
    {
      if (File.Exists(path))
      {
        if (!overwrite) return false;
        if (createBackup) File.Copy(path, path + "~", true);
      }
      File.WriteAllText(path, Serialize_Xml());
      Path = path;
      return true;
    }
    public bool ReadFromFile(string path)
    {
      if (!File.Exists(path) || !Deserialize_Xml(File.ReadAllText(path))) return false;
      Path = path;
      return true;
    }
  }
}
