namespace Quadaria.Properties
{
  using System;

  public partial class Resources
  {

    /// <summary>
    ///   Returns the cached resource property for LoadCombinator
    /// </summary>
    public static System.Drawing.Bitmap LoadCombinator
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("LoadCombinator", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for LoadLineBlock
    /// </summary>
    public static System.Drawing.Bitmap LoadLineBlock
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("LoadLineBlock", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for LoadLineConcentrated
    /// </summary>
    public static System.Drawing.Bitmap LoadLineConcentrated
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("LoadLineConcentrated", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for LoadLineGap
    /// </summary>
    public static System.Drawing.Bitmap LoadLineGap
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("LoadLineGap", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for LoadLineImperfection
    /// </summary>
    public static System.Drawing.Bitmap LoadLineImperfection
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("LoadLineImperfection", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for LoadLineInitialStrain
    /// </summary>
    public static System.Drawing.Bitmap LoadLineInitialStrain
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("LoadLineInitialStrain", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for LoadLinePoly
    /// </summary>
    public static System.Drawing.Bitmap LoadLinePoly
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("LoadLinePoly", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for LoadLineTemperature
    /// </summary>
    public static System.Drawing.Bitmap LoadLineTemperature
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("LoadLineTemperature", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for LoadLineTrapezoidal
    /// </summary>
    public static System.Drawing.Bitmap LoadLineTrapezoidal
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("LoadLineTrapezoidal", resourceCulture)));
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Places or retrievess path of local Example Folder.
    /// </summary>
    public static string LocalExamples
    {
      get
      {
        return ResourceManager.GetString("LocalExamples", resourceCulture);
      }
    }

    /// <summary>
    ///   Returns the cached resource property for LocalVector
    /// </summary>
    public static System.Drawing.Bitmap LocalVector
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("LocalVector", resourceCulture)));
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Local y-orientations of the truss elements.
    /// </summary>
    public static string LocalYOrientationsOfTheTrussElements
    {
      get
      {
        return ResourceManager.GetString("LocalYOrientationsOfTheTrussElements", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Local z-orientations of the truss elements.
    /// </summary>
    public static string LocalZOrientationsOfTheTrussElements
    {
      get
      {
        return ResourceManager.GetString("LocalZOrientationsOfTheTrussElements", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Longitudinal axes of the beams.
    /// </summary>
    public static string LongitudinalAxesOfTheBeams
    {
      get
      {
        return ResourceManager.GetString("LongitudinalAxesOfTheBeams", resourceCulture);
      }
    }

    /// <summary>
    ///   Returns the cached resource property for Loop
    /// </summary>
    public static System.Drawing.Bitmap Loop
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Loop", resourceCulture)));
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Lower limit of the size range..
    /// </summary>
    public static string LowerLimitSizeRange
    {
      get
      {
        return ResourceManager.GetString("LowerLimitSizeRange", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Lower tolerance limit of the range for normal forces corresponding to the transition from compression to tension..
    /// </summary>
    public static string LTol
    {
      get
      {
        return ResourceManager.GetString("LTol", resourceCulture);
      }
    }

    /// <summary>
    ///   Returns the cached resource property for MakeBeamSet
    /// </summary>
    public static System.Drawing.Bitmap MakeBeamSet
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("MakeBeamSet", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for Mapper
    /// </summary>
    public static System.Drawing.Bitmap Mapper
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Mapper", resourceCulture)));
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to MapToRange.
    /// </summary>
    public static string MapToRange
    {
      get
      {
        return ResourceManager.GetString("MapToRange", resourceCulture);
      }
    }

    /// <summary>
    ///   Returns the cached resource property for MatchCrossSection
    /// </summary>
    public static System.Drawing.Bitmap MatchCrossSection
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("MatchCrossSection", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for Material
    /// </summary>
    public static System.Drawing.Bitmap Material
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Material", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for MaterialProperties
    /// </summary>
    public static System.Drawing.Bitmap MaterialProperties
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("MaterialProperties", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for materialPropertiesModifier
    /// </summary>
    public static System.Drawing.Bitmap materialPropertiesModifier
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("materialPropertiesModifier", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for MaterialSelection
    /// </summary>
    public static System.Drawing.Bitmap MaterialSelection
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("MaterialSelection", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for MaterialSelektor
    /// </summary>
    public static System.Drawing.Bitmap MaterialSelektor
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("MaterialSelektor", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for MaterialTableFromFile
    /// </summary>
    public static System.Drawing.Bitmap MaterialTableFromFile
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("MaterialTableFromFile", resourceCulture)));
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Maximum number of iterations for the dynamic relaxation of the internal truss angles..
    /// </summary>
    public static string MaximumNumberOfIterationsForTheDynamicRelaxationOfTheInternalTrussAngles
    {
      get
      {
        return ResourceManager.GetString("MaximumNumberOfIterationsForTheDynamicRelaxationOfTheInternalTrussAngles", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Maximum iterations of the dynamic relaxation of internal truss angles..
    /// </summary>
    public static string MaximumRelaxationIterations
    {
      get
      {
        return ResourceManager.GetString("MaximumRelaxationIterations", resourceCulture);
      }
    }

    /// <summary>
    ///   Returns the cached resource property for MDNearestNeigbor
    /// </summary>
    public static System.Drawing.Bitmap MDNearestNeigbor
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("MDNearestNeigbor", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for MeshBreps
    /// </summary>
    public static System.Drawing.Bitmap MeshBreps
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("MeshBreps", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for MeshLoad
    /// </summary>
    public static System.Drawing.Bitmap MeshLoad
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("MeshLoad", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for MeshToPointLoad
    /// </summary>
    public static System.Drawing.Bitmap MeshToPointLoad
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("MeshToPointLoad", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for MeshToShell
    /// </summary>
    public static System.Drawing.Bitmap MeshToShell
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("MeshToShell", resourceCulture)));
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Metric..
    /// </summary>
    public static string Metric
    {
      get
      {
        return ResourceManager.GetString("Metric", resourceCulture);
      }
    }

    /// <summary>
    ///   Returns the cached resource property for mMesh_Analyse
    /// </summary>
    public static System.Drawing.Bitmap mMesh_Analyse
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("mMesh_Analyse", resourceCulture)));
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Model to SAF.
    /// </summary>
    public static string ModelToSAF
    {
      get
      {
        return ResourceManager.GetString("ModelToSAF", resourceCulture);
      }
    }

    /// <summary>
    ///   Returns the cached resource property for ModelViewer
    /// </summary>
    public static System.Drawing.Bitmap ModelViewer
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ModelViewer", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for ModelViewer_pUI
    /// </summary>
    public static System.Drawing.Bitmap ModelViewer_pUI
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ModelViewer_pUI", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for ModifyBeam
    /// </summary>
    public static System.Drawing.Bitmap ModifyBeam
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ModifyBeam", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for ModifyCrossSection
    /// </summary>
    public static System.Drawing.Bitmap ModifyCrossSection
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ModifyCrossSection", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for ModifyElement
    /// </summary>
    public static System.Drawing.Bitmap ModifyElement
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ModifyElement", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for ModifyModel
    /// </summary>
    public static System.Drawing.Bitmap ModifyModel
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ModifyModel", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for ModifyShell
    /// </summary>
    public static System.Drawing.Bitmap ModifyShell
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ModifyShell", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for ModifyShellCrossSection
    /// </summary>
    public static System.Drawing.Bitmap ModifyShellCrossSection
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ModifyShellCrossSection", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for NaturalVibration
    /// </summary>
    public static System.Drawing.Bitmap NaturalVibration
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("NaturalVibration", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for NearestNeigbors
    /// </summary>
    public static System.Drawing.Bitmap NearestNeigbors
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("NearestNeigbors", resourceCulture)));
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Neg. values (0..1)..
    /// </summary>
    public static string NegValues
    {
      get
      {
        return ResourceManager.GetString("NegValues", resourceCulture);
      }
    }

    /// <summary>
    ///   Returns the cached resource property for NodalDisplacements
    /// </summary>
    public static System.Drawing.Bitmap NodalDisplacements
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("NodalDisplacements", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for NodeForces
    /// </summary>
    public static System.Drawing.Bitmap NodeForces
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("NodeForces", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for Nodes
    /// </summary>
    public static System.Drawing.Bitmap Nodes
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Nodes", resourceCulture)));
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to N Sub..
    /// </summary>
    public static string NSub
    {
      get
      {
        return ResourceManager.GetString("NSub", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to number of Subdivisions.
    /// </summary>
    public static string NumberOfSubdivisions
    {
      get
      {
        return ResourceManager.GetString("NumberOfSubdivisions", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Number of truss subdivisions in surface u direction..
    /// </summary>
    public static string NumberOfTrussSubdivisionsInSurfaceUDirection
    {
      get
      {
        return ResourceManager.GetString("NumberOfTrussSubdivisionsInSurfaceUDirection", resourceCulture);
      }
    }

    /// <summary>
    ///   Returns the cached resource property for Oasys_Quadaria
    /// </summary>
    public static System.Drawing.Bitmap Oasys_Quadaria
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Oasys_Quadaria", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for OptimizeCrossSection
    /// </summary>
    public static System.Drawing.Bitmap OptimizeCrossSection
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("OptimizeCrossSection", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for OptimizeCrossSectionDeflection
    /// </summary>
    public static System.Drawing.Bitmap OptimizeCrossSectionDeflection
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("OptimizeCrossSectionDeflection", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for OptimizeCrossSectionUtilisation
    /// </summary>
    public static System.Drawing.Bitmap OptimizeCrossSectionUtilisation
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("OptimizeCrossSectionUtilisation", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for OptimizeReinforcement
    /// </summary>
    public static System.Drawing.Bitmap OptimizeReinforcement
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("OptimizeReinforcement", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for OrientateElement
    /// </summary>
    public static System.Drawing.Bitmap OrientateElement
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("OrientateElement", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for OrientBeam
    /// </summary>
    public static System.Drawing.Bitmap OrientBeam
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("OrientBeam", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for OrientCrossSection
    /// </summary>
    public static System.Drawing.Bitmap OrientCrossSection
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("OrientCrossSection", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for ParamsBeam
    /// </summary>
    public static System.Drawing.Bitmap ParamsBeam
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ParamsBeam", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for ParamsCrossSection
    /// </summary>
    public static System.Drawing.Bitmap ParamsCrossSection
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ParamsCrossSection", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for ParamsGraph
    /// </summary>
    public static System.Drawing.Bitmap ParamsGraph
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ParamsGraph", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for ParamsGravity
    /// </summary>
    public static System.Drawing.Bitmap ParamsGravity
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ParamsGravity", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for ParamsMaterial
    /// </summary>
    public static System.Drawing.Bitmap ParamsMaterial
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ParamsMaterial", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for ParamsModel
    /// </summary>
    public static System.Drawing.Bitmap ParamsModel
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ParamsModel", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for ParamsPointLoads
    /// </summary>
    public static System.Drawing.Bitmap ParamsPointLoads
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ParamsPointLoads", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for ParamsSupport
    /// </summary>
    public static System.Drawing.Bitmap ParamsSupport
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ParamsSupport", resourceCulture)));
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Perimeter.
    /// </summary>
    public static string Perimeter
    {
      get
      {
        return ResourceManager.GetString("Perimeter", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Perimeter curves of the elements&apos; cross section..
    /// </summary>
    public static string PerimeterCurvesOfTheElementsCrossSection
    {
      get
      {
        return ResourceManager.GetString("PerimeterCurvesOfTheElementsCrossSection", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Physical Units.
    /// </summary>
    public static string PhysicalUnits
    {
      get
      {
        return ResourceManager.GetString("PhysicalUnits", resourceCulture);
      }
    }

    /// <summary>
    ///   Returns the cached resource property for PointLoad
    /// </summary>
    public static System.Drawing.Bitmap PointLoad
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PointLoad", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for PointLoadBuilder
    /// </summary>
    public static System.Drawing.Bitmap PointLoadBuilder
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PointLoadBuilder", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for PointMass
    /// </summary>
    public static System.Drawing.Bitmap PointMass
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PointMass", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for PolylineLoad
    /// </summary>
    public static System.Drawing.Bitmap PolylineLoad
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PolylineLoad", resourceCulture)));
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Populates a surface with a truss. The default main direction is u..
    /// </summary>
    public static string PopulatesASurfaceWithATrussTheDefaultMainDirectionIsU
    {
      get
      {
        return ResourceManager.GetString("PopulatesASurfaceWithATrussTheDefaultMainDirectionIsU", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Pos. values (0..1)..
    /// </summary>
    public static string PosValues
    {
      get
      {
        return ResourceManager.GetString("PosValues", resourceCulture);
      }
    }

    /// <summary>
    ///   Returns the cached resource property for PrescribedDisplacement
    /// </summary>
    public static System.Drawing.Bitmap PrescribedDisplacement
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PrescribedDisplacement", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for PreTen
    /// </summary>
    public static System.Drawing.Bitmap PreTen
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PreTen", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for PrincipalShellForceDirections
    /// </summary>
    public static System.Drawing.Bitmap PrincipalShellForceDirections
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PrincipalShellForceDirections", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for PrincipalShellMomentLines
    /// </summary>
    public static System.Drawing.Bitmap PrincipalShellMomentLines
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PrincipalShellMomentLines", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for PrincipalShellStressDirections
    /// </summary>
    public static System.Drawing.Bitmap PrincipalShellStressDirections
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PrincipalShellStressDirections", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for PrincipalShellStressStrainLines
    /// </summary>
    public static System.Drawing.Bitmap PrincipalShellStressStrainLines
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PrincipalShellStressStrainLines", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for PrincipalShellStressStrains
    /// </summary>
    public static System.Drawing.Bitmap PrincipalShellStressStrains
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PrincipalShellStressStrains", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for PrincipalStrains
    /// </summary>
    public static System.Drawing.Bitmap PrincipalStrains
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PrincipalStrains", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for PrincipleMomentLines
    /// </summary>
    public static System.Drawing.Bitmap PrincipleMomentLines
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PrincipleMomentLines", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for PrincTrans
    /// </summary>
    public static System.Drawing.Bitmap PrincTrans
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PrincTrans", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for ProximityStitch
    /// </summary>
    public static System.Drawing.Bitmap ProximityStitch
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ProximityStitch", resourceCulture)));
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Range.
    /// </summary>
    public static string Range
    {
      get
      {
        return ResourceManager.GetString("Range", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Reaction Ind..
    /// </summary>
    public static string ReactInd
    {
      get
      {
        return ResourceManager.GetString("ReactInd", resourceCulture);
      }
    }

    /// <summary>
    ///   Returns the cached resource property for ReactionForces
    /// </summary>
    public static System.Drawing.Bitmap ReactionForces
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ReactionForces", resourceCulture)));
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Reaction Index.
    /// </summary>
    public static string ReactionIndex
    {
      get
      {
        return ResourceManager.GetString("ReactionIndex", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Reaction View.
    /// </summary>
    public static string ReactionView
    {
      get
      {
        return ResourceManager.GetString("ReactionView", resourceCulture);
      }
    }

    /// <summary>
    ///   Returns the cached resource property for ReactionViewIcon
    /// </summary>
    public static System.Drawing.Bitmap ReactionViewIcon
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ReactionViewIcon", resourceCulture)));
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Plots displacement values on a Rhino model view..
    /// </summary>
    public static string ReactionViewQuadaria3D
    {
      get
      {
        return ResourceManager.GetString("ReactionViewQuadaria3D", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Plots displacement values on a Rhino model view..
    /// </summary>
    public static string ReactionViewQuadaria3D_pUI
    {
      get
      {
        return ResourceManager.GetString("ReactionViewQuadaria3D_pUI", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Reactions.
    /// </summary>
    public static string Reacts
    {
      get
      {
        return ResourceManager.GetString("Reacts", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Reference Mesh.
    /// </summary>
    public static string ReferenceMesh
    {
      get
      {
        return ResourceManager.GetString("ReferenceMesh", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Reference Surface.
    /// </summary>
    public static string ReferenceSurf
    {
      get
      {
        return ResourceManager.GetString("ReferenceSurf", resourceCulture);
      }
    }

    /// <summary>
    ///   Returns the cached resource property for RefineMesh
    /// </summary>
    public static System.Drawing.Bitmap RefineMesh
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("RefineMesh", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for RefineMeshContainer
    /// </summary>
    public static System.Drawing.Bitmap RefineMeshContainer
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("RefineMeshContainer", resourceCulture)));
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Ref. Mesh.
    /// </summary>
    public static string RefMesh
    {
      get
      {
        return ResourceManager.GetString("RefMesh", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Ref. Surface.
    /// </summary>
    public static string RefSurface
    {
      get
      {
        return ResourceManager.GetString("RefSurface", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Relax.
    /// </summary>
    public static string Relax
    {
      get
      {
        return ResourceManager.GetString("Relax", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Relax Angles.
    /// </summary>
    public static string RelaxAngles
    {
      get
      {
        return ResourceManager.GetString("RelaxAngles", resourceCulture);
      }
    }

    /// <summary>
    ///   Returns the cached resource property for Remesh
    /// </summary>
    public static System.Drawing.Bitmap Remesh
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Remesh", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for RemoveByNormalForce
    /// </summary>
    public static System.Drawing.Bitmap RemoveByNormalForce
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("RemoveByNormalForce", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for RemoveDuplicateLines
    /// </summary>
    public static System.Drawing.Bitmap RemoveDuplicateLines
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("RemoveDuplicateLines", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for RemoveDuplicatePoints
    /// </summary>
    public static System.Drawing.Bitmap RemoveDuplicatePoints
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("RemoveDuplicatePoints", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for RemoveDupLines
    /// </summary>
    public static System.Drawing.Bitmap RemoveDupLines
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("RemoveDupLines", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for RemoveDupPoints
    /// </summary>
    public static System.Drawing.Bitmap RemoveDupPoints
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("RemoveDupPoints", resourceCulture)));
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Report.
    /// </summary>
    public static string Report
    {
      get
      {
        return ResourceManager.GetString("Report", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Report.
    /// </summary>
    public static string ReportNickname
    {
      get
      {
        return ResourceManager.GetString("ReportNickname", resourceCulture);
      }
    }

    /// <summary>
    ///   Returns the cached resource property for ResultantSectionForces
    /// </summary>
    public static System.Drawing.Bitmap ResultantSectionForces
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ResultantSectionForces", resourceCulture)));
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Rotational spring stiffness 0 at the support if there is no rigid support defined..
    /// </summary>
    public static string RotationalSpringStiffness0AtTheSupportIfThereIsNoRigidSupportDefined
    {
      get
      {
        return ResourceManager.GetString("RotationalSpringStiffness0AtTheSupportIfThereIsNoRigidSupportDefined", resourceCulture);
      }
    }

    /// <summary>
    ///   Returns the cached resource property for RSTAB5_Quadaria
    /// </summary>
    public static System.Drawing.Bitmap RSTAB5_Quadaria
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("RSTAB5_Quadaria", resourceCulture)));
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to S.
    /// </summary>
    public static string S
    {
      get
      {
        return ResourceManager.GetString("S", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Scale KNm to M.
    /// </summary>
    public static string ScaleKNmToM
    {
      get
      {
        return ResourceManager.GetString("ScaleKNmToM", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Scale KN to M.
    /// </summary>
    public static string ScaleKNToM
    {
      get
      {
        return ResourceManager.GetString("ScaleKNToM", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Scales resulting forces from [kN] to model-length [m]..
    /// </summary>
    public static string ScalesResultingForcesFromKNmToM
    {
      get
      {
        return ResourceManager.GetString("ScalesResultingForcesFromKNmToM", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Scales resulting forces from [kN] to model-length [m]..
    /// </summary>
    public static string ScalesResultingForcesFromKNToM
    {
      get
      {
        return ResourceManager.GetString("ScalesResultingForcesFromKNToM", resourceCulture);
      }
    }

    /// <summary>
    ///   Returns the cached resource property for SectionForces
    /// </summary>
    public static System.Drawing.Bitmap SectionForces
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SectionForces", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for SelectBeam
    /// </summary>
    public static System.Drawing.Bitmap SelectBeam
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SelectBeam", resourceCulture)));
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Select Language for components..
    /// </summary>
    public static string SelectLanguageForComponents
    {
      get
      {
        return ResourceManager.GetString("SelectLanguageForComponents", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Sets the maximum size of reaction force and moment vector symbols..
    /// </summary>
    public static string SetsTheMaximumSizeOfReactionForceAndMomentVectorSymbols
    {
      get
      {
        return ResourceManager.GetString("SetsTheMaximumSizeOfReactionForceAndMomentVectorSymbols", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Sets the minimum size of reaction force and moment vector symbols..
    /// </summary>
    public static string SetsTheMinimumSizeOfReactionForceAndMomentVectorSymbols
    {
      get
      {
        return ResourceManager.GetString("SetsTheMinimumSizeOfReactionForceAndMomentVectorSymbols", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Sets the scale for annotations..
    /// </summary>
    public static string SetsTheScaleForAnnotations
    {
      get
      {
        return ResourceManager.GetString("SetsTheScaleForAnnotations", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Sets the size range for mapping reaction force or moment values to drawing units for the corresponding symbols..
    /// </summary>
    public static string SetsTheSizeRangeForMappingReactionForceOrMomentValuesToDrawingUnitsForTheCorrespondingSymbols
    {
      get
      {
        return ResourceManager.GetString("SetsTheSizeRangeForMappingReactionForceOrMomentValuesToDrawingUnitsForTheCorrespondingSymbols", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Sets the thickness of rendered reaction vectors..
    /// </summary>
    public static string SetsTheThicknessOfRenderedReactionVectors
    {
      get
      {
        return ResourceManager.GetString("SetsTheThicknessOfRenderedReactionVectors", resourceCulture);
      }
    }

    /// <summary>
    ///   Returns the cached resource property for Settings
    /// </summary>
    public static System.Drawing.Bitmap Settings
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Settings", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for ShellCrossSection
    /// </summary>
    public static System.Drawing.Bitmap ShellCrossSection
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ShellCrossSection", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for ShellForceFlowLines
    /// </summary>
    public static System.Drawing.Bitmap ShellForceFlowLines
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ShellForceFlowLines", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for ShellIsoLines
    /// </summary>
    public static System.Drawing.Bitmap ShellIsoLines
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ShellIsoLines", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for ShellSection
    /// </summary>
    public static System.Drawing.Bitmap ShellSection
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ShellSection", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for ShellVecResults_Force
    /// </summary>
    public static System.Drawing.Bitmap ShellVecResults_Force
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ShellVecResults_Force", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for ShellVecResults_Stress
    /// </summary>
    public static System.Drawing.Bitmap ShellVecResults_Stress
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ShellVecResults_Stress", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for ShellViewer
    /// </summary>
    public static System.Drawing.Bitmap ShellViewer
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ShellViewer", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for ShellViewer_pUI
    /// </summary>
    public static System.Drawing.Bitmap ShellViewer_pUI
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ShellViewer_pUI", resourceCulture)));
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Show components.
    /// </summary>
    public static string ShowComponents
    {
      get
      {
        return ResourceManager.GetString("ShowComponents", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Show document specific values.
    /// </summary>
    public static string ShowDocumentSpecificValues
    {
      get
      {
        return ResourceManager.GetString("ShowDocumentSpecificValues", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Show negative values.
    /// </summary>
    public static string ShowNegativeValues
    {
      get
      {
        return ResourceManager.GetString("ShowNegativeValues", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Show paths to files with user settings.
    /// </summary>
    public static string ShowPathsToFilesWithUserSettings
    {
      get
      {
        return ResourceManager.GetString("ShowPathsToFilesWithUserSettings", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Show positive values.
    /// </summary>
    public static string ShowPositiveValues
    {
      get
      {
        return ResourceManager.GetString("ShowPositiveValues", resourceCulture);
      }
    }

    /// <summary>
    ///   Returns the cached resource property for SimpleStitch
    /// </summary>
    public static System.Drawing.Bitmap SimpleStitch
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SimpleStitch", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for SimplifyModel
    /// </summary>
    public static System.Drawing.Bitmap SimplifyModel
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SimplifyModel", resourceCulture)));
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Sizes the reaction force and moment symbols by mapping the reaction values to a range of drawing units..
    /// </summary>
    public static string SizesTheReactionForceAndMomentSymbolsByMappingTheReactionValuesToARangeOfDrawingUnits
    {
      get
      {
        return ResourceManager.GetString("SizesTheReactionForceAndMomentSymbolsByMappingTheReactionValuesToARangeOfDrawingUnits", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Sizes the reaction force and moment symbols by scaling them according to the scaling factors given below..
    /// </summary>
    public static string SizesTheReactionForceAndMomentSymbolsByScalingThemAccordingToTheScalingFactorsGivenBelow
    {
      get
      {
        return ResourceManager.GetString("SizesTheReactionForceAndMomentSymbolsByScalingThemAccordingToTheScalingFactorsGivenBelow", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Specific Energy.
    /// </summary>
    public static string SpecificEnergy
    {
      get
      {
        return ResourceManager.GetString("SpecificEnergy", resourceCulture);
      }
    }

    /// <summary>
    ///   Returns the cached resource property for SpringBeam
    /// </summary>
    public static System.Drawing.Bitmap SpringBeam
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SpringBeam", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for SpringProfile
    /// </summary>
    public static System.Drawing.Bitmap SpringProfile
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SpringProfile", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for StackedStitch
    /// </summary>
    public static System.Drawing.Bitmap StackedStitch
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("StackedStitch", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for Support
    /// </summary>
    public static System.Drawing.Bitmap Support
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Support", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for SupportAgent
    /// </summary>
    public static System.Drawing.Bitmap SupportAgent
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SupportAgent", resourceCulture)));
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Surf2Truss.
    /// </summary>
    public static string Surf2Truss
    {
      get
      {
        return ResourceManager.GetString("Surf2Truss", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Surface for creating a truss..
    /// </summary>
    public static string SurfaceForCreatingTruss
    {
      get
      {
        return ResourceManager.GetString("SurfaceForCreatingTruss", resourceCulture);
      }
    }

    /// <summary>
    ///   Returns the cached resource property for SurfaceToTruss
    /// </summary>
    public static System.Drawing.Bitmap SurfaceToTruss
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SurfaceToTruss", resourceCulture)));
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Surface to ttruss as a Quadaria3D component..
    /// </summary>
    public static string SurfaceToTrussQuadaria3DSurf2Truss
    {
      get
      {
        return ResourceManager.GetString("SurfaceToTrussQuadaria3DSurf2Truss", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Swap UV.
    /// </summary>
    public static string SwapUV
    {
      get
      {
        return ResourceManager.GetString("SwapUV", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Swap UV Directions.
    /// </summary>
    public static string SwapUVDirections
    {
      get
      {
        return ResourceManager.GetString("SwapUVDirections", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Target dir..
    /// </summary>
    public static string TargetDir
    {
      get
      {
        return ResourceManager.GetString("TargetDir", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Target Post Direction.
    /// </summary>
    public static string TargetPostDirection
    {
      get
      {
        return ResourceManager.GetString("TargetPostDirection", resourceCulture);
      }
    }

    /// <summary>
    ///   Returns the cached resource property for TemperatureLoad
    /// </summary>
    public static System.Drawing.Bitmap TemperatureLoad
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TemperatureLoad", resourceCulture)));
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to This component helps to render reaction force and moment components. It displays scaled the reaction symbols. Can exclude values outside given ranges..
    /// </summary>
    public static string ThisComponentHelpsToRenderReactionForceAndMomentComponentsItDisplaysScaledTheReactionSymbolsCanExcludeValuesOutsideGivenRanges
    {
      get
      {
        return ResourceManager.GetString("ThisComponentHelpsToRenderReactionForceAndMomentComponentsItDisplaysScaledTheReactionSymbolsCanExcludeValuesOutsideGivenRanges", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Tolerance for finding a dynamic relaxation solution..
    /// </summary>
    public static string ToleranceForFindingADynamicRelaxationSolution
    {
      get
      {
        return ResourceManager.GetString("ToleranceForFindingADynamicRelaxationSolution", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to To Range.
    /// </summary>
    public static string ToRange
    {
      get
      {
        return ResourceManager.GetString("ToRange", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Translational spring stiffness 0 at the support if there is no rigid support defined..
    /// </summary>
    public static string TranslationalSpringStiffness0AtTheSupportIfThereIsNoRigidSupportDefined
    {
      get
      {
        return ResourceManager.GetString("TranslationalSpringStiffness0AtTheSupportIfThereIsNoRigidSupportDefined", resourceCulture);
      }
    }

    /// <summary>
    ///   Returns the cached resource property for TrapezoidalLineLoad
    /// </summary>
    public static System.Drawing.Bitmap TrapezoidalLineLoad
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TrapezoidalLineLoad", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for TrapezoidalProfile
    /// </summary>
    public static System.Drawing.Bitmap TrapezoidalProfile
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TrapezoidalProfile", resourceCulture)));
      }
    }

    /// <summary>
    ///   Returns the cached resource property for TrapezoidalProfileBeam
    /// </summary>
    public static System.Drawing.Bitmap TrapezoidalProfileBeam
    {
      get
      {
        return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TrapezoidalProfileBeam", resourceCulture)));
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to True = default. If true only compression members shall survive. If false only tension members shall survive..
    /// </summary>
    public static string TrueDefaultIfOnlyCompressionMembersShallSurvive
    {
      get
      {
        return ResourceManager.GetString("TrueDefaultIfOnlyCompressionMembersShallSurvive", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Truss Type.
    /// </summary>
    public static string TrussType
    {
      get
      {
        return ResourceManager.GetString("TrussType", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Tutorial Files.
    /// </summary>
    public static string Tutorials
    {
      get
      {
        return ResourceManager.GetString("Tutorials", resourceCulture);
      }
    }

    /// <summary>
    ///   Looks up a localized string similar to Type of truss to be generated; 1: Pratt truss, 2: Warren truss, 3: Warren truss with verticals, 4: K truss, 5: Diamond, 6: Diamond Straight, 7: Vierendeel truss..
    /// </summary>
    public static string TypeOfTrussToBeGenerated1PrattTruss2WarrenTruss3WarrenTrussWithVerticals4KTruss5Diamond6DiamondStraight7VierendeelTruss
    {
      get
      {
        return ResourceManager.GetString("TypeOfTrussToBeGenerated1PrattTruss2WarrenTruss3WarrenTrussWithVerticals4KTruss5Diamond6Diam" +
                "ondStraight7VierendeelTruss", resourceCulture);
      }
    }
  }
}
