using System.Collections.Generic;
using Quadaria.CrossSections;
using Quadaria.CrossSections.Geometry;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Joints;
using Quadaria.Loads;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Supports;
using Quadaria.Utilities;
using Xbim.Ifc;
using Xbim.Ifc2x3.ProfilePropertyResource;
using Xbim.Ifc4.Interfaces;

namespace Quadaria.Exporters.Ifc
{
    /// <summary>
    /// Converts a parsed <see cref="IfcStore"/> into a Quadaria <see cref="Model"/>.
    ///
    /// Elements of the analytical view (IfcStructuralCurveMember / IfcStructuralSurfaceMember) are read
    /// together with the Quadaria property sets attached to them, with cross sections, materials and
    /// supports taken from their assignments.
    /// </summary>
    internal sealed partial class IfcImportBuilder
    {
        /// <summary>
        /// Prefix of every log message, so that import messages can be told apart from those of the
        /// model assembly.
        /// </summary>
        private const string LogPrefix = "IFC Import";
        private readonly Quadaria.Exporters.IfcImportSettings _settings;
        private readonly MessageLogger _logger;

        private IfcStore _ifcStore;
        private bool _isIfc4;
        private FemMaterial _defaultMaterial;
        /// <summary>
        /// Counter for generated element ids; it only grows, so each "IFC_E&lt;n&gt;" is unique
        /// within one builder.
        /// </summary>
        private int _generatedIdCounter;

        const double ParallelTolerance = 1.0E-06;
        private readonly CrossSectionShapeBuilder _croSecShapeBuilder = new CrossSectionShapeBuilder();
        private const string _defFamily = "IFC";
        private const string _defCountry = "";
        /// <summary>
        /// Loaded lazily by MatchCatalogue; it stays null while no table path is configured.
        /// </summary>
        private CroSecTable _croSecCatalogue;
        /// <summary>
        /// Set once a load attempt fails, so an unreadable table is neither read again nor warned
        /// about again.
        /// </summary>
        private bool _croSecCatalogueLoadFailed;
        /// <summary>
        /// Built lazily on first use, keyed by profile label; when a profile carries several
        /// property entities, the first one wins.
        /// </summary>
        private Dictionary<int, Xbim.Ifc4.ProfileResource.IfcProfileProperties> _profileProps4OfProfile;
        private Dictionary<int, IfcStructuralProfileProperties> _profileProps2x3OfProfile;
        /// <summary>
        /// Keyed by IfcMaterial label and filled on the first material conversion; the values are
        /// still in project units.
        /// </summary>
        private Dictionary<int, MaterialProperties> _materialProps;

        public IfcImportBuilder(Quadaria.Exporters.IfcImportSettings settings, MessageLogger logger = null)
        {
            // A null settings argument falls back to the defaults, so the rest of the class never
            // checks _settings for null.
            _settings = settings ?? new Quadaria.Exporters.IfcImportSettings();
            // The logger may be null; every log call goes through ?. and is then silently dropped.
            _logger = logger;
        }

        /// <summary>Collected analytical data.</summary>
        private readonly List<Point3> _points = new List<Point3>();
        /// <summary>
        /// BuilderBeam and BuilderShell instances in creation order; this list is handed to the
        /// assembly unchanged.
        /// </summary>
        private readonly List<BuilderElement> _elements = new List<BuilderElement>();
        private readonly List<Support> _supports = new List<Support>();
        private readonly List<Load> _loads = new List<Load>();
        private readonly List<Joint> _joints = new List<Joint>();

        /// <summary>Resolution maps shared by all sub-steps.</summary>
        private readonly Dictionary<int, int> _nodeOfLabel = new Dictionary<int, int>();
        /// <summary>
        /// Exact-coordinate lookup: nodes merge only when their coordinates match exactly, with no
        /// tolerance.
        /// </summary>
        private readonly Dictionary<Point3, int> _nodeOfPosition = new Dictionary<Point3, int>();
        private readonly Dictionary<int, IIfcMaterialSelect> _materialSelectOfObject = new Dictionary<int, IIfcMaterialSelect>();
        private readonly Dictionary<int, IfcStructuralProfileProperties> _profileProps2x3OfObject =
            new Dictionary<int, IfcStructuralProfileProperties>();
        private readonly Dictionary<int, QuadariaElementPset> _psetOfObject = new Dictionary<int, QuadariaElementPset>();
        /// <summary>
        /// Maps an object to the label of the IfcRelDefinesByProperties that attached
        /// Quadaria_Element; GroupSurfaceMembers uses it to merge surface members into one shell.
        /// </summary>
        private readonly Dictionary<int, int> _psetGroupOfObject = new Dictionary<int, int>();
        /// <summary>
        /// Maps a structural action label to the name of its LOAD_CASE group; actions missing here
        /// fall back to "LC0".
        /// </summary>
        private readonly Dictionary<int, string> _caseOfAction = new Dictionary<int, string>();

        /// <summary>Creation caches (decoded once and shared by all referencing elements).</summary>
        private readonly Dictionary<int, FemMaterial> _materialCache = new Dictionary<int, FemMaterial>();
        private readonly Dictionary<int, CroSec_Beam> _profileCache = new Dictionary<int, CroSec_Beam>();
        private readonly Dictionary<int, CroSec_Shell> _layerSetCache = new Dictionary<int, CroSec_Shell>();

        /// <summary>Imported 1D members, indexed by the label of their IfcStructuralCurveMember.</summary>
        private readonly Dictionary<int, BuilderBeam> _beamOfMember = new Dictionary<int, BuilderBeam>();
        /// <summary>
        /// Straight start-to-end length of each member in base units, the divisor for load
        /// positions along the member.
        /// </summary>
        private readonly Dictionary<int, double> _lengthOfMember = new Dictionary<int, double>();
        private readonly Dictionary<int, Point3> _startOfMember = new Dictionary<int, Point3>();

        /// <summary>Labels of objects that already participate in the analytical view (members, elements, patterns);
        /// physical elements of such objects must not be auto-converted again.</summary>
        private readonly HashSet<int> _analyticalLabels = new HashSet<int>();

        /// <summary>Deduplicated warnings/remarks.</summary>
        private readonly HashSet<string> _warned = new HashSet<string>();
        private readonly Dictionary<int, IIfcPropertySet> _jointLinePsetOfObject = new Dictionary<int, IIfcPropertySet>();

        /// <summary>
        /// Passes everything collected to AssembleModel.solve. Cross sections and materials are
        /// passed as empty lists because they travel attached to the elements.
        /// </summary>
        private Model Assemble()
        {
            // An empty element list is only warned about; assembly still runs so that the caller
            // always gets a model back.
            if (_elements.Count == 0)
                AddWarning($"{LogPrefix}: no structural elements were found in the file.");

            Model model;
            string messages, err;
            bool warn;
            double lim;
            Point3 loc;

            AssembleModel.solve(_points, _elements, _supports, _loads, new List<CroSec>(), new List<FemMaterial>(),
                new List<ElemSet>(), _joints, _settings.LimitDist,
                out model, out messages, out lim, out loc, out err, out warn);

            if (!string.IsNullOrEmpty(messages)) _logger?.Add(messages);
            // err is reported only when the assembly also raised its warn flag, so a non-empty err
            // without that flag is dropped.
            if (warn && !string.IsNullOrEmpty(err)) AddWarning(err);
            return model;
        }
    }
}
