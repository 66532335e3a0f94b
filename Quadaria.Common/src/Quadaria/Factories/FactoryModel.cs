using System.Collections.Generic;
using System.Linq;
using Quadaria.CrossSections;
using Quadaria.CroSecChecker;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Joints;
using Quadaria.Loads;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Supports;
using Quadaria.Utilities;
using Xbim.Common;
using Xbim.Ifc;
using Xbim.Ifc4.GeometryResource;
using Xbim.Ifc4.Interfaces;
using Line3 = Quadaria.Geometry.Line3;
using Point3 = Quadaria.Geometry.Point3;
using Vector3 = Quadaria.Geometry.Vector3;

namespace Quadaria.Factories
{
	/// <summary>
	/// Stateless factory that assembles a model from parts and takes a model apart again.
	/// </summary>
	public class FactoryModel
	{
		/// <summary>
		/// Default node-matching tolerance of 0.005, marked as 5 mm, so lengths here are taken as
		/// metres.
		/// </summary>
		const double limitDistanceDefault = 5.0 / 1000; // 5mm

		/// <summary>
		/// Assembles Quadaria model using CAE model objects.
		/// </summary>
		///
		/// <param name="elems">
		/// Elements that make up the mechanical system
		/// </param>
		/// <param name="supports">
		/// Sites of static support relative to global coordinate system origin
		/// </param>
		/// <param name="loads">
		/// Loads applied to the mechanical system
		/// </param>
		/// <param name="info">
		/// Information about the mechanical model
		/// </param>
		/// <param name="mass">
		/// Amount of mass in the model
		/// </param>
		/// <param name="cog">
		/// Center of Gravity of the model
		/// </param>
		/// <param name="msg">
		/// Messages are logged on this variable.
		/// </param>
		/// <param name="runtimeWarning">
		/// True if a warning occurred during assembly.
		/// </param>
		/// <param name="joints">
		/// Sites of joints defined by master node
		/// </param>
		/// <param name="points">
		/// Define points aside from elements and mesh for model.
		/// </param>
		/// <param name="beamsets">
		/// Define set of beams.
		/// </param>
		/// <param name="limitDist">
		/// Certain about the distance between position of elements and support
		/// to identify cross reference between them.
		/// </param>
		/// <param name="crosecs">
		/// Cross Sections used for the model.
		/// </param>
		/// <param name="materials">
		/// Materials used for the model.
		/// </param>

		public virtual Model AssembleModel(
		  IEnumerable<BuilderElement> elems,
		  IReadOnlyList<Support> supports,
		  IReadOnlyList<Load> loads,
		  out string info,
		  out double mass,
		  out Point3 cog,
		  out string msg,
		  out bool runtimeWarning,
		  IReadOnlyList<Joint> joints = null,
		  IReadOnlyList<Point3> points = null,
		  IReadOnlyList<ElemSet> beamsets = null,
		  double limitDist = limitDistanceDefault,
		  IReadOnlyList<CroSec> crosecs = null,
		  IReadOnlyList<FemMaterial> materials = null
		)
		{
			// Every null collection becomes empty so the assembly routine never receives null.
			elems = elems ?? new List<BuilderElement>();
			supports = supports ?? new List<Support>();
			loads = loads ?? new List<Load>();
			crosecs = crosecs ?? new List<CroSec>();
			materials = materials ?? new List<FemMaterial>();
			points = points ?? new List<Point3>();
			beamsets = beamsets ?? new List<ElemSet>();
			joints = joints ?? new List<Joint>();

			// The argument order here differs from this method's own parameter order (points
			// first, joints after beamsets), so keep it matched to the solve signature.
			Quadaria.Models.AssembleModel.solve(
				points,
				elems,
				supports,
				loads,
				crosecs,
				materials,
				beamsets,
				joints,
				limitDist,
				out Model model,
				out info,
				out mass,
				out cog,
				out msg,
				out runtimeWarning
			);

			return model;
		}

		#region Disassemble Functions
		#region Obsolete
		/// <summary>
		/// Disassemble Quadaria model in components.
		/// </summary>
		/// <param name="points">
		/// Points used to make up the model
		///</param>
		/// <param name="lines">
		/// Lines make up the model
		///</param>
		/// <param name="meshes">
		/// Meshes used on the model
		///</param>
		/// <param name="beams">
		/// Beams used on the model
		///</param>
		/// <param name="shells">
		/// Shells used on the model
		///</param>
		/// <param name="supports">
		/// Certification of supports for the model
		///</param>
		/// <param name="loads">
		/// Loads applied over the model.
		///</param>
		/// <param name="materials">
		/// Materials applied over the model.
		///</param>
		/// <param name="crosecs">
		/// Cross Sections applied over the model.
		///</param>
		/// <param name="joints">
		/// Sites of joints defined by master node
		/// </param>
		[System.Obsolete]
		public virtual void Disassemble(
		  Model model,
		  MessageLogger logger,
		  out List<Point3> points,
		  out List<Line3> lines,
		  out List<IMesh> meshes,
		  out List<BuilderBeam> beams,
		  out List<BuilderShell> shells,
		  out List<Support> supports,
		  out List<Load> loads,
		  out List<FemMaterial> materials,
		  out List<CroSec> crosecs,
		  out List<Joint> joints
		)
		{
			// The logger parameter is not used, and cross-section checkers and the inner logger
			// are thrown away; the newer overload returns the checkers.
			model.Disassemble(out points, out lines, out meshes, out beams, out shells, out supports,
			  out loads, out materials, out crosecs, out joints, out var crosecCheckers, out MessageLogger w);
		}
		#endregion

		/// <summary>
		/// Disassemble Quadaria model in components.
		/// </summary>
		/// <param name="points">
		/// Points used to make up the model
		///</param>
		/// <param name="lines">
		/// Lines make up the model
		///</param>
		/// <param name="meshes">
		/// Meshes used on the model
		///</param>
		/// <param name="beams">
		/// Beams used on the model
		///</param>
		/// <param name="shells">
		/// Shells used on the model
		///</param>
		/// <param name="supports">
		/// Certification of supports for the model
		///</param>
		/// <param name="loads">
		/// Loads applied over the model.
		///</param>
		/// <param name="materials">
		/// Materials applied over the model.
		///</param>
		/// <param name="crosecs">
		/// Cross Sections applied over the model.
		///</param>
		/// <param name="joints">
		/// Sites of joints defined by master node
		/// </param>
		/// <param name="crosecCheckers">
		/// Cross section checkers of the model.
		/// </param>
		public virtual void Disassemble(
		  Model model, MessageLogger logger,
		  out List<Point3> points,
		  out List<Line3> lines,
		  out List<IMesh> meshes,
		  out List<BuilderBeam> beams,
		  out List<BuilderShell> shells,
		  out List<Support> supports,
		  out List<Load> loads,
		  out List<FemMaterial> materials,
		  out List<CroSec> crosecs,
		  out List<Joint> joints,
		  out List<CheckerBuilder> crosecCheckers
		)
		{
			// The logger parameter is not used either, and the inner logger output is discarded.
			model.Disassemble(out points, out lines, out meshes, out beams, out shells, out supports,
			  out loads, out materials, out crosecs, out joints, out crosecCheckers, out MessageLogger _);
		}
		#endregion
	}
}
