using System.Collections.Generic;
using System.Drawing;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Materials;
using Quadaria.Supports;
using Quadaria.Utilities;

namespace Quadaria.Factories
{
    /// <summary>
    /// Stateless factory for beams and shells and for taking elements apart.
    /// </summary>
    public class FactoryPart
    {
        /// <summary>
        /// Default tolerance of 0.005, marked as 5 mm, the same as in FactoryModel.
        /// </summary>
        const double limitDistanceDefault = 5.0 / 1000; // 5mm
        #region solve

        /// <summary>
        /// Disassemble elements.
        /// </summary>
        /// <param name="elem">element</param>
        /// <param name="points">all points needed to build elements</param>
        /// <param name="mainAxis">element main line axis and guid</param>
        /// <param name="crosec">element cross section</param>
        /// <param name="jointConditions">joint conditions at both ends</param>
        /// <param name="material">element material</param>
        /// <param name="ecceLoc">element eccentricity in local coordinate system</param>
        /// <param name="ecceGlo">element eccentricity in global coordinate system</param>
        /// <param name="localPlane">beam orientation in plane</param>
        /// <param name="bklLenY">Buckling length of the beam with respect to the buckled in Y direction</param>
        /// <param name="bklLenZ">Buckling length of the beam with respect to the buckled in Z direction</param>
        /// <param name="bklLenLt">Buckling length of the beam (in lateral-torsional buckling)</param>
        /// <param name="zg">vertical position</param>
        /// <param name="x_ori">local x direction</param>
        /// <param name="z_ori">local z direction</param>
        /// <param name="alpha">Rotation angle in degrees around the local x-axis.</param>
        public virtual void DisassembleElement(BuilderElement elem,
          out IReadOnlyList<Point3> points,
          out Line3 mainAxis,
          out CroSec crosec,
          out List<double> jointConditions,
          out FemMaterial material,
          out Vector3 ecceLoc,
          out Vector3 ecceGlo,
          out Plane3 localPlane, out double bklLenY, out double bklLenZ, out double bklLenLt, out double zg, out Vector3? x_ori, out Vector3? z_ori, out double alpha)
        {
            // Eccentricities and zg are converted with this cm converter, so those outputs are in
            // cm, while other lengths stay in model units.
            UnitConversion conv = UnitsConversionFactory.Conv().cm();
            points = elem.Pos.Points();
            mainAxis = new Line3(points);
            crosec = elem.crosec;
            jointConditions = new List<double>();
            // Twelve entries, two ends with six degrees of freedom each; -1 means no condition
            // set.
            for (int i = 0; i < 12; i++) jointConditions.Add(-1);

            if (elem is BuilderBeam beam && beam.joint != null)
            {
                // A null entry in the joint's condition array becomes -1, so free and unset
                // degrees of freedom look the same in the output.
                for (int i = 0; i < 12; i++)
                    jointConditions[i] = beam.joint.c[i] ?? -1;
            }

            material = elem.crosec.material;
            ecceLoc = conv.toUnit(elem.ecce_loc);
            ecceGlo = conv.toUnit(elem.ecce_glo);

            var huh = elem.Ori.CooSys(elem.Pos);
            var localX = huh[0];
            var localY = huh[1];

            // With no points the plane is null, so callers must check for it.
            localPlane = points.Count > 0 ? new Plane3(points[0], localX, localY) : null;

            // These defaults stay in the outputs for elements that are not straight lines, because
            // the method returns early below.
            bklLenY = 0;
            bklLenZ = 0;
            bklLenLt = 0;
            zg = 0;
            x_ori = null;
            z_ori = null;
            alpha = 0;
            if (!(elem is BuilderElementStraightLine eStraight))
                return;

            zg = conv.toUnit(eStraight.lg);
            x_ori = eStraight.Ori.XOri;
            z_ori = eStraight.Ori.ZOri;
            alpha = eStraight.Ori.Alpha;
            bklLenY = eStraight.BucklingLength(BuilderElementStraightLine.BucklingDir.bklY);
            bklLenZ = eStraight.BucklingLength(BuilderElementStraightLine.BucklingDir.bklZ);
            bklLenLt = eStraight.BucklingLength(BuilderElementStraightLine.BucklingDir.bklLT);
        }

        /// <summary>
        /// Creates a beam between two points with given cross-section and orientation.
        /// </summary>
        /// <param name="in_ind_a">index of the first point of the model geometry points</param>
        /// <param name="in_ind_b">index of the second point of the model geometry points</param>
        /// <param name="identifier">beam id string</param>
        /// <param name="crosec">beam cross-section</param> 
        /// <param name="zOri">out-of-plane orientation</param>
        /// <param name="color">beam color</param>
        public virtual BuilderBeam IndexToBeam(int in_ind_a, int in_ind_b,
          string identifier,
          CroSec crosec = null,
          Vector3? zOri = null,
          Color? color = null)
        {
            // A fresh GuidGenerator is created on each call, so guids are not coordinated between
            // separate calls.
            Quadaria.Elements.IndexToBeam.solve(in_ind_a, in_ind_b, zOri, color, identifier, crosec, new GuidGenerator(), out BuilderBeam solution);

            return solution;
        }

        /// <summary>
        /// Creates a beams from lines. The incoming model has already geometry.
        /// </summary>
        /// <param name="curves">
        /// list of lines to be used as beam in the solver. Optional characteristics are configured 
        /// into the beam instance indexed according to the line in the input
        /// </param>
        /// <param name="identifiers">
        /// list of element identifiers for the beams defined by lines. List should be the same 
        /// size of lines otherwise the beams without identifiers receive an empty string
        /// </param>
        /// <param name="crosecs">
        /// list of cross-sections given to beams
        /// </param>
        /// <param name="info">
        /// Information about the beams defined
        /// </param>
        /// <param name="outNodes">Node objects</param>
        /// <param name="limitDist">
        /// distance tolerance to point identification at solve time
        /// </param>
        /// <param name="bending"> Flag to indicate if beam is model with bending </param>
        /// <param name="zOris">
        /// list of vectors for each beam aligning the orientation of the local 
        /// z-axis of the beam to the undeformed structure. The vector gets projected
        /// to the local cross-section plane to get the beam local x- and z-axis.
        /// </param>
        /// <param name="colors">
        /// list of colors for each beam
        /// </param>
        /// <param name="points">
        /// A list of points which are joined into the model as new nodes
        /// </param>
        /// <param name="newNodes">
        /// true if one requires a beam to be returned which does not join but generates new nodes if 
        /// there beam end nodes are already defined in the input model
        /// </param>
        /// <param name="removeDup">
        /// true if one requires the input model to have removed all duplicate nodes at the beginning of the
        /// operation on this input point list.
        /// </param>
        public virtual System.Collections.Generic.List<BuilderBeam> LineToBeam(System.Collections.Generic.List<Line3> curves,
          System.Collections.Generic.List<string> identifiers,
          System.Collections.Generic.List<CroSec> crosecs,
          MessageLogger info,
          out System.Collections.Generic.List<Point3> outNodes,
          bool bending = true,
          double limitDist = limitDistanceDefault,
          System.Collections.Generic.List<Vector3> zOris = null,
          System.Collections.Generic.List<Color> colors = null,
          System.Collections.Generic.List<Point3> points = null,
          bool newNodes = true,
          bool removeDup = true)
        {
            // Null identifiers become one empty-string entry. The comment above says beams without
            // identifiers receive an empty string.
            identifiers = identifiers ?? new System.Collections.Generic.List<string>() { string.Empty };
            zOris = zOris ?? new System.Collections.Generic.List<Vector3>();
            colors = colors ?? new System.Collections.Generic.List<Color>();
            points = points ?? new System.Collections.Generic.List<Point3>();
            crosecs = crosecs ?? new System.Collections.Generic.List<CroSec>();

            Quadaria.Elements.LineToBeam.solve(
              points,
              curves,
              newNodes,
              removeDup,
              limitDist,
              zOris,
              identifiers,
              colors,
              crosecs,
              new System.Collections.Generic.List<double>(),
              bending,
              new GuidGenerator(),
              out outNodes,
              out System.Collections.Generic.List<BuilderBeam> beams,
              out string msg
            );

            // The solve message is always appended, so info must not be null.
            info.Add(msg);
            return beams;
        }

        /// <summary>
        /// Creates a list of beams from a single line. The incoming model has already geometry.
        /// </summary>
        /// <param name="line">
        /// line to be used as beam in the solver. Optional characteristics are configured to the beam instance
        /// </param>
        /// <param name="id">
        /// element identifier for the beams defined by the line string. If empty, it defaults the beam to an empty string
        /// </param>
        /// <param name="crosec">
        /// cross-section given to the beam
        /// </param>
        /// <param name="info">
        /// Information about the beams defined
        /// </param>
        /// <param name="outNodes">Node objects</param>
        /// <param name="limitDist">
        /// distance tolerance to point identification at solve time
        /// </param>
        /// <param name="bending"> Flag to indicate if beam is model with bending </param>
        /// <param name="zOris">
        /// list of vectors for each beam aligning the orientation of the local 
        /// z-axis of the beam to the undeformed structure. The vector gets projected
        /// to the local cross-section plane to get the beam local x- and z-axis.
        /// </param>
        /// <param name="colors">
        /// list of colors for each beam
        /// </param>
        /// <param name="points">
        /// A list of points which are joined into the model as new nodes
        /// </param>
        /// <param name="newNodes">
        /// true if one requires a beam to be returned which does not join but generates new nodes if 
        /// there beam end nodes are already defined in the input model
        /// </param>
        /// <param name="removeDup">
        /// true if one requires the input model to have removed all duplicate nodes at the beginning of the
        /// operation on this input point list.
        /// </param>
        public virtual List<BuilderBeam> LineToBeam(Line3 line,
          string id,
          CroSec crosec,
          MessageLogger info,
          out List<Point3> outNodes,
          bool bending = true,
          double limitDist = limitDistanceDefault,
          List<Vector3> zOris = null,
          List<Color> colors = null,
          List<Point3> points = null,
          bool newNodes = true,
          bool removeDup = true)
        {
            List<Line3> lines = new List<Line3> { line };
            List<string> ids = new List<string>() { id };
            // A null cross-section becomes an empty list rather than a list holding null.
            List<CroSec> crosecs = crosec != null ? new List<CroSec> { crosec } : new List<CroSec> { };
            return LineToBeam(lines, ids, crosecs, info, out outNodes, bending, limitDist, zOris, colors, points, newNodes, removeDup
            );
        }
        #endregion

        #region Shell functions
        /// <summary>
        /// Creates shell elements out of mesh objects.
        /// </summary>
        /// <param name="meshes">
        /// Input vertices and faces to be converted into shell elements
        /// </param>
        /// <param name="identifiers">
        /// list of identifiers for the input mesh elements
        /// </param>
        /// <param name="crosecs">
        /// Cross-sections being given to the shells defined by mesh faces
        /// </param>
        /// <param name="info">
        /// Information about the shells defined
        /// </param>
        /// <param name="outNodes">
        /// list of nodes given to the model
        /// </param>
        /// <param name="limitDist">
        /// distance tolerance to point identification at solve time
        /// </param>
        /// <param name="colors">
        /// list of colors given to the meshes
        /// </param>
        /// <param name="points">
        /// A list of points given to the model as new nodes
        /// </param>
        /// <returns>shell elements</returns>
        public virtual List<BuilderShell> MeshToShell(List<Mesh3> meshes,
          List<string> identifiers,
          List<CroSec> crosecs,
          MessageLogger info,
          out List<Point3> outNodes,
          double limitDist = limitDistanceDefault,
          List<Color> colors = null,
          List<Point3> points = null)
        {

            // Defaults match LineToBeam: one empty-string identifier and empty lists for the rest.
            identifiers = identifiers ?? new List<string>() { string.Empty };
            crosecs = crosecs ?? new List<CroSec>();
            colors = colors ?? new List<Color>();
            points = points ?? new List<Point3>();

            // Bending is always set to true in this overload. The messages from solve are
            // appended to info.
            Quadaria.Elements.MeshToShell.solve(
              points,
              meshes,
              limitDist,
              identifiers,
              colors,
              crosecs,
              true,
              new GuidGenerator(),
              out outNodes,
              out List<BuilderShell> shs,
              out MessageLogger msg
            );

            info.Add(msg);
            return shs;
        }

        /// <summary>
        /// Creates shell elements out of mesh objects.
        /// </summary>
        /// <param name="meshes">
        /// Input vertices and faces to be converted into shell elements
        /// </param>
        /// <param name="identifiers">
        /// list of identifiers for the input mesh elements
        /// </param>
        /// <param name="crosecs">
        /// Cross-sections being given to the shells defined by mesh faces
        /// </param>
        /// <param name="bending">
        /// Flag to indicate if the shells are modelled with bending
        /// </param>
        /// <param name="info">
        /// Information about the shells defined
        /// </param>
        /// <param name="outNodes">
        /// list of nodes given to the model
        /// </param>
        /// <param name="limitDist">
        /// distance tolerance to point identification at solve time
        /// </param>
        /// <param name="colors">
        /// list of colors given to the meshes
        /// </param>
        /// <param name="points">
        /// A list of points given to the model as new nodes
        /// </param>
        /// <returns>shell elements</returns>
        public virtual List<BuilderShell> MeshToShell(List<Mesh3> meshes,
          List<string> identifiers,
          List<CroSec> crosecs,
          bool bending,
          MessageLogger info,
          out List<Point3> outNodes,
          double limitDist = limitDistanceDefault,
          List<Color> colors = null,
          List<Point3> points = null)
        {

            identifiers = identifiers ?? new List<string>() { string.Empty };
            crosecs = crosecs ?? new List<CroSec>();
            colors = colors ?? new List<Color>();
            points = points ?? new List<Point3>();

            // Same as the overload above, except bending comes from the caller; the solve messages
            // are appended to info here too.
            Quadaria.Elements.MeshToShell.solve(
              points,
              meshes,
              limitDist,
              identifiers,
              colors,
              crosecs,
              bending,
              new GuidGenerator(),
              out outNodes,
              out List<BuilderShell> shs,
              out MessageLogger msg
            );

            info.Add(msg);
            return shs;
        }
        #endregion

        #region Orientate
        /// <summary>
        /// Assigns local orientation of a model element based on an existing element id.
        /// </summary>
        /// <param name="elemId">element identifier is optional, it will be identified by the geometry of the cross-section, recommended</param>
        /// <param name="xOri">
        /// local x-axis orientation
        /// </param>
        /// <param name="yOri">
        /// local Y-axis orientation
        /// </param>
        /// <param name="zOri">
        /// local z-axis orientation
        /// </param>
        /// <param name="dalpha">
        /// Rotation angle in degrees around the local x-axis.
        /// </param>
        public virtual BuilderBeam OrientateBeam(
          string elemId,
          Vector3? xOri = null,
          Vector3? yOri = null,
          Vector3? zOri = null,
          double dalpha = 0)
        {
            // A ModifierBeam carrying only the id is returned; it identifies its target by id
            // rather than holding geometry.
            var ori = new ModifierBeam() { id = elemId };
            // The orientation is changed through its writer and the reader is put back, since Ori
            // is only replaced as a whole.
            var ori_asgn = ori.Ori.Writer;

            ori_asgn.XOri = xOri;
            // Null axes are assigned as given, so each omitted axis is cleared rather than kept.
            ori_asgn.YOri = yOri;
            ori_asgn.ZOri = zOri;
            ori_asgn.Alpha = dalpha;

            ori.Ori = ori_asgn.Reader;
            return ori;
        }

        /// <summary>
        /// Assigns local orientation of a model element based on a beam.
        /// </summary>
        /// <param name="beam">beam</param>
        /// <param name="xOri">
        /// local x-axis orientation
        /// </param>
        /// <param name="yOri">
        /// local Y-axis orientation
        /// </param>
        /// <param name="zOri">
        /// local z-axis orientation
        /// </param>
        /// <param name="dalpha">
        /// Rotation angle in degrees around the local x-axis.
        /// </param>
        public virtual BuilderBeam OrientateBeam(BuilderBeam beam,
          Vector3? xOri = null,
          Vector3? yOri = null,
          Vector3? zOri = null,
          double dalpha = 0)
        {
            // The input beam is cloned so the caller's beam is left unchanged.
            BuilderBeam mod_beam = (BuilderBeam)beam.Clone();
            IBuilderElementOrientationWriter ori = mod_beam.Ori.Writer;

            // All axes and the angle are overwritten, so any argument left out resets that value
            // on the copy.
            ori.XOri = xOri;
            ori.YOri = yOri;
            ori.ZOri = zOri;
            ori.Alpha = dalpha;

            mod_beam.Ori = ori.Reader;

            return mod_beam;
        }
        #endregion
    }
}
