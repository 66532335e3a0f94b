/*
 * Holds the options for an IFC export, each with a default value, and works out where the
 * cross-section name alias table is read from.
 */
namespace Quadaria.Exporters.Ifc
{
	using System;
	using Elements;
	using Geometry;
	using Loads;
	using Utilities;
	using Xbim.Ifc;
	using Xbim.Ifc2x3.UtilityResource;
	using Xbim.Ifc4.Interfaces;

	internal sealed partial class IfcExportBuilder : ExportBuilder<IfcStore>, IModelLoadVisitor<ModelElement>
	{
	}

	public sealed class IfcExportSettings
	{
		public const string DefaultCroSecAliasTable = "CrossSectionNameAliases.csv";
		public IfcSchemaVersion Schema { get; set; }
		public string ApplicationName { get; } = "Quadaria3D";
		public string ApplicationDeveloper { get; } = "Quadaria3D";
		/// <summary>
		/// Uses the version of the executing assembly, and falls back to "3.0" when that version is
		/// null.
		/// </summary>
		public string Version { get; set; } = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version?.ToString() ?? "3.0";
		public string FileName { get; set; } = "QuadariaModel.ifc";
		public string ProjectName { get; set; } = "Quadaria3D Project";
		public string SiteName { get; set; } = "Site";
		public string BuildingName { get; set; } = "Building";
		public string StoreyName { get; set; } = "Storey";
		public string Author { get; set; } = "Quadaria3D";
		public string Organization { get; set; } = "None";
		public bool PhysicalRepresentation { get; set; }
		private string _croSecAliasTablePath;
		public string CroSecNameAliasPath {
			get {
				// A null or empty stored value falls back to DefaultCroSecAliasTable.
				string aliasFile = string.IsNullOrEmpty(_croSecAliasTablePath) ? DefaultCroSecAliasTable : _croSecAliasTablePath;
				// A value holding either directory separator, such as "tables/aliases.csv", is
				// taken as a path and returned as is; a bare file name goes to
				// PathUtil.CrossSectionsDir.
				if (aliasFile.IndexOfAny(new[] { System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar }) >= 0) {
					return aliasFile;
				}

				return PathUtil.CrossSectionsDir(aliasFile);
			}
			// Stores the raw value, so the fallback and path resolution run again on every read.
			set => _croSecAliasTablePath = value;
		}

		public bool IncludeResults { get; set; }
	}
}
