/*
 * Declares the categories the ETABS export works with, as enums nested in the builder, and the
 * exact names of the tables it fills. The mapper turns model data into these enum values and
 * builds element id prefixes from them. The table names are the keys under which rows are
 * collected, and Serialize later matches them against its own write order.
 */
namespace Quadaria.Exporters.ETABS
{
    internal sealed partial class EtabsBuilder
    {
        /// <summary>
        /// Type of a point object load.
        /// </summary>
        public enum PointObjectLoadType
        {
            /// <summary>
            /// VisitPointLoad uses FORCE and VisitPointDisplacement uses GROUNDDISP.
            /// </summary>
            FORCE,
            GROUNDDISP,
            TEMP
        }

        private enum AreaEdgeReleaseType
        {
            INPLANE,
            DIRECT,
            OUTOFPLANE,
            MOMENT,
            TWISTING
        }
        /// <summary>
        /// BuildCroSecMembrane picks ShellThin for a ModelShell and Membrane for any other
        /// membrane.
        /// </summary>
        private enum AreaModellingType
        {
            ShellThick,
            ShellThin,
            Membrane
        }
        /// <summary>
        /// MapAreaSectionType maps an AreaType to one of these values, and the value is appended to
        /// the section name, as in "CS1_Wall".
        /// </summary>
        private enum AreaSectionType
        {
            Slab,
            Deck,
            Wall,
        }
        /// <summary>
        /// NewElementId prefixes these with A, F and W. The membrane ClassifyElement returns only
        /// FLOOR or PANEL, and AREA is given to the openings cut from a planar surface.
        /// </summary>
        private enum AreaType
        {
            /// <summary>
            /// Opening 
            /// <para><seealso cref="AreaSectionType.Slab"/></para>
            /// </summary>
            AREA,
            /// <summary>
            /// Horisontal 
            /// <para><seealso cref="AreaSectionType.Slab"/></para>
            /// </summary>
            FLOOR,
            /// <summary>
            /// Vertical
            /// <para><seealso cref="AreaSectionType.Wall"/></para>
            /// </summary>
            PANEL
        }

        /// <summary>
        /// Identifier specifying group type within "GROUPS" table
        /// </summary>
        private enum ElementType
        {
            /// <summary>
            /// Supports, loads, loopasigns
            /// </summary>
            POINT,
            /// <summary>
            /// Joints, Loads
            /// </summary>
            LINE,
            /// <summary>
            /// Joints, Loads
            /// </summary>
            AREA
        }
        private enum FrameObjectLoadDistributedType
        {
            UNI,
            TRAP
        }
        private enum FrameObjectLoadTemperatureType
        {
            TEMP,
            TEMPGRAD2,
            TEMPGRAD3
        }
        /// <summary>
        /// MapFrameSectionShape picks a value from the cross-section type, with General as its
        /// fallback for any other beam section.
        /// </summary>
        private enum FrameSectionShape
        {
            General,
            Steel_I,
            Steel_Channel,
            Steel_Tee,
            Steel_Angle,
            Steel_Tube,
            Steel_Pipe,
            Steel_Rod,
            Concrete_Rectangular,
            Concrete_Trapezoid,
            Concrete_Circle,
            Concrete_Tee,
            Concrete_L,
            Concrete_Box,
            Concrete_Pipe
        }
        /// <summary>
        /// ClassifyElement returns COLUMN for exactly vertical members, BEAM for exactly horizontal
        /// ones and BRACE otherwise. NewElementId prefixes them with C, B and D.
        /// </summary>
        private enum FrameType
        {
            BEAM,
            BRACE,
            COLUMN
        }

        /// <summary>
        /// MapMaterialType maps both concrete families to Concrete, reinforcing steel to Rebar, and
        /// any family it does not list to Other.
        /// </summary>
        private enum MaterialType
        {
            Steel,
            Concrete,
            Aluminum,
            ColdFormed,
            Rebar,
            Tendon,
            Masonry,
            Other
        }
        
        private enum ShellObjectLoadType
        {
            TEMP,
            UNI,
            NONUNI
        }

        /// <summary>
        /// Each name is matched character for character against Serializer.TableOrder, and
        /// Serialize writes only the names listed there.
        /// </summary>
        private static class TableNames
        {
            public const string AnalysisOptions = "ANALYSIS OPTIONS";
            public const string AreaAssigns = "AREA ASSIGNS";
            public const string AreaConnectivities = "AREA CONNECTIVITIES";
            public const string AreaCurveData = "AREA CURVE DATA";
            public const string ConcreteSections = "CONCRETE SECTIONS";
            public const string Controls = "CONTROLS";
            public const string DiaphragmNames = "DIAPHRAGM NAMES";
            public const string FrameHingeAssignments = "FRAME HINGE ASSIGNMENTS";
            public const string FrameHingeProperties = "FRAME HINGE PROPERTIES";
            public const string FrameSections = "FRAME SECTIONS";
            public const string FrameObjectLoads = "FRAME OBJECT LOADS";
            public const string Groups = "GROUPS";
            public const string LineAssigns = "LINE ASSIGNS";
            public const string LineConnectivities = "LINE CONNECTIVITIES";
            public const string LineCurveData = "LINE CURVE DATA";
            public const string LineSpringProperties = "LINE SPRING PROPERTIES";
            public const string LinkProperties = "LINK PROPERTIES";
            public const string LoadCombinations = "LOAD COMBINATIONS";
            public const string LoadCases = "LOAD CASES";
            public const string LoadPatterns = "LOAD PATTERNS";
            public const string Log = "LOG";
            public const string MassSources = "MASS SOURCES";
            public const string MaterialProperties = "MATERIAL PROPERTIES";
            public const string PointAssigns = "POINT ASSIGNS";
            public const string PointCoordinates = "POINT COORDINATES";
            public const string PointObjectLoads = "POINT OBJECT LOADS";
            public const string ProgramInformation = "PROGRAM INFORMATION";
            public const string ProjectInformation = "PROJECT INFORMATION";
            public const string RebarDefinitions = "REBAR DEFINITIONS";
            public const string ShellObjectLoads = "SHELL OBJECT LOADS";
            public const string SlabProperties = "SLAB PROPERTIES";
            public const string DeckProperties = "DECK PROPERTIES";
            public const string WallProperties = "WALL PROPERTIES";
            public const string Stories = "STORIES - IN SEQUENCE FROM TOP";
        }
    }
}
