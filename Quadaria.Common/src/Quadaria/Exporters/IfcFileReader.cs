/*
 * Imports an IFC file, or an already open Xbim IfcStore, into a Model by handing the store and the
 * reader's Settings to an IfcImportBuilder. The static constructor sets up the Xbim assembly
 * resolver before any reader instance exists.
 */
using Quadaria.Exporters.Ifc;
using Quadaria.Models;
using System;
using System.IO;
using Xbim.Ifc;

namespace Quadaria.Exporters
{
  public sealed class IfcFileReader
  {
    public const string FileExtension = ".ifc";

    static IfcFileReader()
    {
      XbimAssemblyResolver.Ensure();
    }

    public Model Read(string filePath, Utilities.MessageLogger logger = null)
    {
      if (string.IsNullOrWhiteSpace(filePath))
        throw new ArgumentException("The source file path must not be empty.", nameof(filePath));

      if (!File.Exists(filePath))
        throw new FileNotFoundException("The IFC file to import does not exist.", filePath);

      // The store opened here is disposed once Build returns; the store overload below leaves
      // disposal to its caller.
      using (var store = IfcStore.Open(filePath))
      {
        if (store == null)
          throw new ArgumentNullException(nameof(store));

        var builder = new IfcImportBuilder(Settings, logger);
        return builder.Build(store);
      }
    }

    public Model Read(IfcStore store, Utilities.MessageLogger logger = null)
    {
      if (store == null)
        throw new ArgumentNullException(nameof(store));

      if (store.Instances.Count == 0)
        throw new ArgumentException("The source store must not be empty.", nameof(store));

      var builder = new IfcImportBuilder(Settings, logger);
      return builder.Build(store);
    }

    public IfcImportSettings Settings { get; set; } = new IfcImportSettings();
  }
}
