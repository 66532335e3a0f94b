/*
 * Writes a structural model as an ISO-10303-21 text product: newProduct writes the header, opens
 * the DATA section and creates a global substructure, the build methods append one numbered line
 * per entity, and finishProduct closes the file. Every line goes through addInstruction, which
 * numbers it #1, #2 and so on, so later lines can refer back to earlier ones by that number.
 * Dictionaries map model indices to those numbers. Materials, cross sections and nodes must
 * therefore be built before elements, load cases before any loads, and elements before element
 * loads. Unit factors and the version string decide the numbers and variants written, and
 * subclasses supply the cross-section lines.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Quadaria;
using Quadaria.Elements;
using Quadaria.Models;
using Quadaria.Geometry;
using Quadaria.Supports;
using Quadaria.Loads;
using Quadaria.Exporters;
using Quadaria.Utilities;
using Quadaria.Loads.Beam;
using Quadaria.CrossSections;
using System.Linq;
using Quadaria.Loads.Combination;

namespace Quadaria.Exporters.DSTV
{

	public abstract class BuilderDSTV :ExportBuilder
	{
		// conversion from quadaria internal units
		protected readonly double to_mm;
		/// <summary>
		/// Like to_mm, each factor multiplies a value in internal units before it is written; all
		/// of them are set once in the constructor.
		/// </summary>
		protected readonly double to_m;
		protected readonly double to_N_mm2;
		protected readonly double to_N_mm3;
		protected readonly double to_N_mm;
		protected readonly double to_N_m;
		protected readonly double to_N;
		protected readonly double to_kN;
		protected readonly double to_Nmm;
		protected readonly double to_Nm;

		/// <summary>
		/// Compared against "RSTAB6", "RSTAB7", "RSTAB8" and "RSTAB9" to change node order,
		/// temperature scaling and load units.
		/// </summary>
		protected string version;
		private readonly LoadCaseActivation lcActivation_;
		protected LoadCaseActivation lcActivation { get { return lcActivation_; } }
		/// <summary>
		/// Magnitudes below this are treated as zero: such load components, prescribed
		/// displacements and constant element actions are not written.
		/// </summary>
		protected double loadTolerance = 0.000001;

		/// <summary>
		/// Keys are model load-case indices and values are the instruction numbers of their ACTION
		/// lines; buildLoadCase fills this before any load is exported.
		/// </summary>
		protected Dictionary<int, int> _loadcase_inst = new Dictionary<int, int>();
		/// <summary>
		/// Keys are node indices and values are the numbers of their NODE lines, not their VERTEX
		/// lines; elements, supports and point loads reference these.
		/// </summary>
		protected Dictionary<int, int> _node_inst = new Dictionary<int, int>();
		/// <summary>
		/// Keyed by the cross-section object itself; the value is its CROSS_SECTION instruction
		/// number, or nothing if export of that section failed.
		/// </summary>
		private readonly Dictionary<CroSec, int> _crosec_inst = new Dictionary<CroSec, int>();
		private readonly Dictionary<int, int> _elem_inst = new Dictionary<int, int>();
		private readonly StringBuilder _logger = new StringBuilder();
		private readonly Dictionary<int, int> _mat_inst = new Dictionary<int, int>();
		private readonly StringBuilder _product = new StringBuilder();
		/// <summary>
		/// Set to 1 by newProduct, so the first three VERTEX lines are #1 to #3 and the
		/// substructure is #4.
		/// </summary>
		private int _instruct_count; // instructions/line in product file
		private int _substruct_id; // global substructure node id (system in x,y,z three node coordinates; don't change after new product generation

		// abbreviation names and expanding data from id/alias names editor
		private Dictionary<string, List<string>> _alias_CSName = new Dictionary<string, List<string>>();


		/// <summary>
		/// Each factor comes from the shared unit-conversion table. to_N_m and to_Nm are derived
		/// from to_N_mm and to_Nmm by multiplying or dividing by 1000 instead of being looked up.
		/// </summary>
		public BuilderDSTV(LoadCaseActivation lcActivation)
		{
			this.lcActivation_ = lcActivation;
			// Fetched once; if the table lacks one of the unit keys used below, construction
			// fails.
			var uconv = UnitsConversionFactory.Conv().InOutConversion;
			var length = uconv["m"];
			to_mm = length.toUnit(1000);
			to_m = length.toUnit(1);
			var surface_density = uconv["kN/m2"];
			to_N_mm2 = surface_density.toUnit(0.001);
			var volume_density = uconv["kN/m3"];
			to_N_mm3 = volume_density.toUnit(0.000001);
			var force = uconv["kN"];
			to_N = force.toUnit(1000);
			to_kN = force.toUnit(1);
			var moment = uconv["kNm"];
			to_Nmm = moment.toUnit(1000000);
			var specLoad = uconv["kN/m"];
			to_N_mm = specLoad.toUnit(1);
			to_N_m = to_N_mm * 1000;
			to_Nm = to_Nmm / 1000;

		}
		/// <summary>
		/// Cross sections are numbered in build order from _crosec_inst.Count, starting at 0. A
		/// section that fails to export is logged and not stored, so it does not use up a number,
		/// and any element using it later fails its lookup.
		/// </summary>
		public override void buildCroSec(CroSec crosec)
		{
			int inst;
			int crosec_num = _crosec_inst.Count;
			List<string> alias;
			// A name listed in the alias dictionary takes priority over the section's own
			// geometry. In that case only the shape code is derived from the section, and the
			// dimensions are left as $.
			if (_alias_CSName.TryGetValue(crosec.name, out alias))
			{
				// crosec-name defines an id/alias name
				string shape = string.Empty;
				switch (crosec.shape())
				{
					case "I":
						shape = ".I.";
						break;

					case "T":
						shape = ".T.";
						break;

					case "[]":
						shape = ".M.";
						break;

					case "V":
						shape = ".B.";
						break;

					case "O":
						shape = ".RO.";
						break;

					default:
						logErrorMsg("Could not export cross section of shape " + crosec.shape() + ".");
						return;
				}

				// if id/alias contains db polish name create instruction line with polish cross section
				string product_name = "$";
				// alias[0] is always written as the designation. A second entry, if present,
				// becomes the quoted product name; otherwise the field is $.
				if (alias.Count > 1)
				{
					product_name = "'" + alias[1] + "'";
				}

				inst = addInstruction("CROSS_SECTION(" + crosec_num + "," + shape + ",$,'" + alias[0] + "'," + product_name + ",$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$);");

			}
			else
			{
				// crosec doesn't define an id/alias name

				string line = string.Empty;

				// The order of the tests matters. A trapezoid is checked inside the box branch
				// before the plain box case, so it reaches its own overload.
				if (crosec is CroSec_Beam)
				{
					CroSec_Beam cs = (CroSec_Beam)crosec;
					if (crosec is CroSec_Box)
					{
						if (crosec is CroSec_Trapezoid)
						{
							CroSec_Trapezoid tp = (CroSec_Trapezoid)crosec;
							line = buildNonStandardCroSec(tp, crosec_num);
						}else
                        {
							CroSec_Box box = (CroSec_Box)crosec;
							line = buildNonStandardCroSec(box, crosec_num);
						}
					}
					else if (crosec is CroSec_Circle)
					{
						CroSec_Circle circle = (CroSec_Circle)crosec;
						line = buildNonStandardCroSec(circle, crosec_num);
					}
					else if (crosec is CroSec_I)
					{
						CroSec_I i = (CroSec_I)crosec;
						line = buildNonStandardCroSec(i, crosec_num);
					}
					else
					{
						logErrorMsg("Could not export crosssection of type " + crosec.GetType() + ".");
						return;
					}
				}
				else if (crosec is CroSec_Spring)
				{
					CroSec_Spring spring = (CroSec_Spring)crosec;
					line = buildNonStandardCroSec(spring, crosec_num);
				}
				else
				{
					logErrorMsg("Could not export cross section of type " + crosec.GetType() + ".");
					return;
				}

				inst = addInstruction(line);

			}

			// The indexer overwrites any earlier entry, so building the same section twice keeps
			// the later instruction number without throwing.
			_crosec_inst[crosec] = inst;
		}


		/// <summary>
		/// The element is written only if all its nodes, its material (except for springs) and its
		/// cross section are already exported. Otherwise an error is logged and nothing is added.
		/// </summary>
		public override void buildElement(ModelElement e, Model model)
		{
			List<int> ins;
			if (!getNodalInstrIndex(e, out ins)) return;
			// Springs skip the material lookup, so their ELEMENT line references #0 for the
			// material.
			int mat_inst = 0;
			if (!(e is ModelSpring))
			{
				if (!_mat_inst.TryGetValue(model.material_ind(e.crosec.material), out mat_inst))
				{
					logErrorMsg("Material not found for element [" + e.id + "].");
					return;
				}
			}
			int cr_inst;
			if (!_crosec_inst.TryGetValue(e.crosec, out cr_inst))
			{
				logErrorMsg("Cross section not found for element [" + e.id + "].");
				return;
			}

			double? alpha = null;
			// Straight-line elements get a third entry: a new vertex at the reference point.
			// addElementInstr uses it to orient the element instead of the alpha angle.
			if (e is ModelElementStraightLine)
			{
				ins.Add(this.addVertex(e.referencePointOnZAxis(model)));
			}

			if (e is ModelBeam)
			{
				addBeam(e as ModelBeam, model, ins, alpha, cr_inst, mat_inst);
			}
			else if (e is ModelSpring)
			{
				logErrorMsg("Element '" + e.id + "' is of non-exportable type SPRING. Will be exported as BEAM.");
				addElementInstr(".BEAM.", e.id, e.ind, ins, alpha, cr_inst, mat_inst);
			}
			else if (e is ModelTruss)
			{
				addElementInstr(".TRUSS.", e.id, e.ind, ins, alpha, cr_inst, mat_inst);
			}
			else
			{
				logErrorMsg("Could not export element of type " + e.GetType() + ".");
			}
		}

		/// <summary>
		/// Strain loads, including temperature loads, and concentrated and distributed loads are
		/// routed to their own builders. Any other load type is logged and skipped, and the loop
		/// goes on with the next load.
		/// </summary>
		public override void buildElementLoad(ModelElement elem, Model model)
		{
			foreach (var load in elem.Elem_loads)
			{
				if (load is StrainLoad)
				{
					var ptl = (StrainLoad)load;
					buildElementPretensionLoad(ptl, elem, model);
				}
				else if (load is ConcentratedLoad)
				{
					var pll = (ConcentratedLoad)load;
					buildElementConcentratedLoad(pll, elem, model);
				}
				else if (load is DistributedLoad)
				{
					var pll = (DistributedLoad)load;
					buildElementDistributedLoad(pll, elem, model);
				}
				else
				{
					logErrorMsg("Could not export load of type " + load.GetType() + ".");
					continue;
				}
			}
		}

		public override void buildLoadCase(int lc_ind, Model model)
		{
			// When several gravity entries apply to this load case, the last match replaces the
			// earlier ones; they are not summed. With no match, all three components stay 0.
			var add_load = new Vector3(0, 0, 0);
			foreach (var item in model.gravities)
			{
				var gravityLoad = item.Value;
				if (model.lcActivation.FebLoadCaseInds(gravityLoad.LcName).Contains(lc_ind))
					add_load = gravityLoad.force;
			}

			// The load case is written as permanent with factor 1. Its number is lc_ind + 1, its
			// name is LC_ plus lc_ind, and its description is the id found at position lc_ind in
			// LoadCaseIds. The gravity components are written without unit conversion.
			int inst = addInstruction("ACTION('LC_" + lc_ind + "',"
				+ (lc_ind + 1) + ",'',"
				+ ".PERMANENT.,"
				+ add_load.X.ToStringInv() + ","
				+ add_load.Y.ToStringInv() + ","
				+ add_load.Z.ToStringInv() + ","
				+ "1.000000000,'"
				+ model.lcCombinationCollection.LoadCaseIds.ToList()[lc_ind]
				+ "');");
			// Add throws if the same load-case index is built twice.
			_loadcase_inst.Add(lc_ind, inst);
		}

		/// <summary>
		/// Material properties are read at argument 0. The thermal coefficient is written unscaled,
		/// while the stiffness and strength values use to_N_mm2 and the unit weight uses to_N_mm3.
		/// Add throws on a repeated material_ind.
		/// </summary>
		public override void buildMaterial(Materials.FemMaterial material, int material_ind)
		{
			int inst = addInstruction(
					string.Format(
							"MATERIAL($,'{0}',{1},{2},{3},{4},{5},$,$,$);"
							, material.name
							, (material.E(0) * to_N_mm2).ToStringInv()
							, (material.G3(0) * to_N_mm2).ToStringInv()
							, (material.gamma() * to_N_mm3).ToStringInv()
							, (material.alphaT(0)).ToStringInv()
							, (material.ft(0) * to_N_mm2).ToStringInv()
							));
			_mat_inst.Add(material_ind, inst);
		}

		/// <summary>
		/// One NODAL_ACTION is written per non-zero component per activated load case: forces
		/// scaled by to_N, moments by to_Nmm. Components are skipped only when exactly zero, not by
		/// tolerance.
		/// </summary>
		public override void buildPointLoad(PointLoad p)
		{

			if (!_node_inst.ContainsKey(p.node_ind))
			{
				logErrorMsg("Error when exporting point load: node[" + p.node_ind + "] was not found.");
				return;
			}
			int ni = _node_inst[p.node_ind];
			foreach (var lc in lcActivation.FebLoadCaseInds(p.LcName))
			{
				// A missing load case ends the whole method, so later load cases for this load are
				// not written either.
				if (!_loadcase_inst.ContainsKey(lc))
				{
					logErrorMsg("Error when exporting point load: load-case[" + lc + "] was not found.");
					return;
				}
				int li = _loadcase_inst[lc];
				if (p.force.X != 0) addInstruction("NODAL_ACTION($,(#" + ni + "),#" + li + ",.WCS.,.UX.,.FORCE.," + (p.force.X * to_N).ToStringInv() + ");");
				if (p.force.Y != 0) addInstruction("NODAL_ACTION($,(#" + ni + "),#" + li + ",.WCS.,.UY.,.FORCE.," + (p.force.Y * to_N).ToStringInv() + ");");
				if (p.force.Z != 0) addInstruction("NODAL_ACTION($,(#" + ni + "),#" + li + ",.WCS.,.UZ.,.FORCE.," + (p.force.Z * to_N).ToStringInv() + ");");
				if (p.moment.X != 0) addInstruction("NODAL_ACTION($,(#" + ni + "),#" + li + ",.WCS.,.MX.,.FORCE.," + (p.moment.X * to_Nmm).ToStringInv() + ");");
				if (p.moment.Y != 0) addInstruction("NODAL_ACTION($,(#" + ni + "),#" + li + ",.WCS.,.MY.,.FORCE.," + (p.moment.Y * to_Nmm).ToStringInv() + ");");
				if (p.moment.Z != 0) addInstruction("NODAL_ACTION($,(#" + ni + "),#" + li + ",.WCS.,.MZ.,.FORCE.," + (p.moment.Z * to_Nmm).ToStringInv() + ");");
			}
		}

		/// <summary>
		/// A BOUNDARY_CONDITION is written with one condition entry per support type. Prescribed
		/// displacements then follow as NODAL_ACTION lines.
		/// </summary>
		public override void buildSupport(Support s)
		{

			if (!_node_inst.ContainsKey(s.node_ind))
			{
				logErrorMsg("Error when exporting support: node[" + s.node_ind + "] was not found.");
				return;
			}
			int ni = _node_inst[s.node_ind];

			string str = string.Empty;
			int index = 0;
			// index follows the position in SupportTypes. Positions 0 to 2 are translations, whose
			// spring stiffness uses to_N_m; later positions are rotations and use to_Nm.
			foreach (var item in s.SupportTypes)
			{
				switch (item)
				{
					case Support.SupportType.Rigid:
						str += "LAGER_TYP(.CONSTRAINED.),";
						break;

					case Support.SupportType.Free:
						str += "LAGER_TYP(.FREE.),";
						break;

					case Support.SupportType.Flexible:
						if (index < 3)
						{
							str += string.Format("FEDER_TYP({0}),", (s.Stiffness[index] * to_N_m).ToStringInv());
						}
						else
						{
							str += string.Format("FEDER_TYP({0}),", (s.Stiffness[index] * to_Nm).ToStringInv());
						}
						break;

					// An unrecognised type adds no entry, so the condition list becomes shorter
					// than SupportTypes.
					default:
						// Nothing to do here
						break;
				}
				index++;
			}

			// get rotations in counterclockwise degrees as projected in WCS
			var defaultRotationsDeg = s.globalRotationsDeg();
			if (version == "RSTAB8")
			{
				defaultRotationsDeg = s.globalRotationsDeg();
			}

			addInstruction("BOUNDARY_CONDITION($,#" + ni + ","
					+ defaultRotationsDeg.X.ToStringInv() + ","
					+ defaultRotationsDeg.Y.ToStringInv() + ","
					+ defaultRotationsDeg.Z.ToStringInv() + ","
					+ str + "$);");

			// write displacements
			int instruct_count = 1;

			var coord_name = new string[6] { "UX", "UY", "UZ", "MX", "MY", "MZ" };
			// The six degrees of freedom run in the order of coord_name. Translations are written
			// in mm via to_mm, and rotations in degrees via Utils.ToDeg.
			for (int i = 0; i < 6; i++)
			{
				// only if a condition is avalable and the addition displacement is not 0
				if (s.Condition[i] && Math.Abs(s._displacement[i]) >= loadTolerance)
				{
					foreach (var lc in lcActivation.FebLoadCaseInds(s.LcName))
					{
						// The indexer is used without a check, so a load case missing from
						// _loadcase_inst throws here instead of being logged.
						int li = _loadcase_inst[lc];
						if (i >= 3)
						{
							addInstruction("NODAL_ACTION(" + instruct_count++ + ",(#" + ni + "),#" + li + ",.WCS.,." + coord_name[i] + ".,.DISPLACEMENT.,"
									+ Utils.ToDeg(s._displacement[i]).ToStringInv() + ");");

						}
						else
						{
							double val = s._displacement[i] * to_mm;
							addInstruction("NODAL_ACTION(" + instruct_count++ + ",(#" + ni + "),#" + li + ",.WCS.,." + coord_name[i] + ".,.DISPLACEMENT.,"
									+ val.ToStringInv() + ");");
						}
					}
				}

			}
		}
		/// <summary>
		/// The position is first written as a VERTEX. The NODE line then refers to that vertex and
		/// to the global substructure, and is numbered v.ind + 1.
		/// </summary>
		public override void buildVertex(Quadaria.Nodes.Node v)
		{
			int ni = addVertex(v.pos);
			int inst = addInstruction("NODE('Node_" + v.ind + "'," + (v.ind + 1) + ",'',#" + _substruct_id + ",#" + ni + ");");
			_node_inst.Add(v.ind, inst);
		}
		/// <summary>
		/// Closes the DATA section opened by newProduct, then ends the ISO-10303-21 file.
		/// </summary>
		public override void finishProduct()
		{
			_product.AppendLine("ENDSEC;");
			_product.AppendLine("END-ISO-10303-21;");
		}
		public StringBuilder getProduct()
		{
			return _product;
		}

		/// <summary>
		/// Creates a new product, containing acc. to DSTV
		/// </summary>
		public override void newProduct()
		{
			this._instruct_count = 1;
			// The text is appended to whatever _product already holds, and the index dictionaries
			// are not cleared; only the instruction counter restarts.
			this._product.AppendLine(
							"ISO-10303-21;\n" +
							"HEADER;\n" +
							"FILE_DESCRIPTION(('PSS_2000_04'),'2(IN)/2(OUT)');\n" +
							"FILE_NAME('export.stp','" + timeStemp() + "',('Author'),('Company'),'" + LicenseUtil.Version + "');\n" +
							"FILE_SCHEMA(('PSS_2000_04'));\n" +
							"ENDSEC;");
			this._product.AppendLine("DATA;");

			int origo_v = addInstruction("VERTEX($,0.0,0.0,0.0,$);"); // point at coordinates 0 0 0,
			int rx_v = addInstruction("VERTEX($,1.0,0.0,0.0,$);"); // point at coordinates 1 0 0,
			int rz_v = addInstruction("VERTEX($,0.0,0.0,1.0,$);"); // point at coordinates 0 0 1,
			// The three vertices give the origin, a point on x and a point on z, which set the
			// axes of the one substructure that every NODE line refers to.
			this._substruct_id = addInstruction("SUBSTRUCTURE(1,.THREE_DIM.,'',#" + origo_v + ",#" + rx_v + ",#" + rz_v + ");");
		}
		/// <summary>
		/// Replaces the whole alias table. It must be called before buildCroSec to have any effect,
		/// and names are matched exactly against the section name.
		/// </summary>
		public void setCroSecAliasNames(Dictionary<string, List<string>> alias_CSName)
		{
			this._alias_CSName = alias_CSName;
		}
		/// <summary>
		/// Writes the ELEMENT line, then one connectivity line per beam end that has joint
		/// conditions, then eccentricity lines if the beam has any.
		/// </summary>
		protected void addBeam(ModelBeam beam, Model model, List<int> vi, double? alpha, int cr_inst, int mat_inst)
		{
			int el_inst = this.addElementInstr(".BEAM.", beam.id, beam.ind, vi, alpha, cr_inst, mat_inst);

			Joints.Joint joint = beam.joint;
			if (joint != null)
			{
				for (int ji = 0; ji < 2; ji++)
				{
					// Each entry of the joint condition maps to one field. Null means constrained;
					// 0 means free; any other value is a spring stiffness scaled by to_mm.
					List<double?> c = joint.c_condition(ji);
					string clist = string.Empty;
					bool add = false;
					foreach (double? item in c)
					{
						if (item != null)
						{
							if (item == 0)
							{
								clist = clist + "LAGER_TYP(.FREE.)" + ",";
							}
							else
							{
								// Feder != 0
								clist = clist + "FEDER_TYP(" + ((double)item * to_mm).ToStringInv() + ")" + ",";
							}
							add = true;
						}
						else
						{
							clist = clist + "LAGER_TYP(.CONSTRAINED.)" + ",";
						}
					}

					// add ELEMENT_NODE_CONNECTIVITY for each joint end with a condition
					if (add == true)
					{
						int ni;
						if (this.version == "RSTAB6")
							ni = _node_inst[beam.node_inds[1 - ji]]; // indices are swaped for older RSTAB6
						else
							ni = _node_inst[beam.node_inds[ji]];

						this.addInstruction("ELEMENT_NODE_CONNECTIVITY($,#" + el_inst + ",#" + ni + ",.ECS.," + clist + "$);");
					}

				}
			}

			//Eccentricities
			if (beam.hasEccent == true)
			{
				var ecc = beam.totalEccentricity(model);

				// The same total eccentricity is attached to vi[0] and vi[1], the two node
				// instructions of the beam (in reversed order for RSTAB6).
				this.addInstruction("ELEMENT_ECCENTRICITY($,.SCS.,#" + el_inst + ",#" + vi[0] + "," + (ecc.X * to_mm).ToStringInv() + "," + (ecc.Y * to_mm).ToStringInv() + "," + (ecc.Z * to_mm).ToStringInv() + ");");
				this.addInstruction("ELEMENT_ECCENTRICITY($,.SCS.,#" + el_inst + ",#" + vi[1] + "," + (ecc.X * to_mm).ToStringInv() + "," + (ecc.Y * to_mm).ToStringInv() + "," + (ecc.Z * to_mm).ToStringInv() + ");");
			}

		}

		/// <summary>
		/// With three entries, the third is the reference vertex; otherwise alpha fills the
		/// rotation field. The cross section is written twice, for the start and end sections, and
		/// the current time goes in the third field.
		/// </summary>
		protected int addElementInstr(string type, string id, int ind, List<int> vi, double? alpha, int cr_inst, int mat_inst)
		{
			int instr;
			// [x, y, ref],[Start-- End]
			if (vi.Count == 3)
			{

				instr = addInstruction("ELEMENT('" + id + "'," + (ind + 1) + ",'" + timeStemp() + "'," + type + ",(#" +
						vi[0] + ",#" + vi[1] + "),#" + vi[2] + ",$,$,#" + cr_inst + ",#" + cr_inst + ",#" + mat_inst + ");");
			}
			else
			{
				instr = addInstruction("ELEMENT('" + id + "'," + (ind + 1) + ",'" + timeStemp() + "'," + type + ",(#" +
						vi[0] + ",#" + vi[1] + "),$," + alpha + ",$,#" + cr_inst + ",#" + cr_inst + ",#" + mat_inst + ");");
			}
			// Add throws if an element index is exported twice. Element loads later look up their
			// target here by ind.
			_elem_inst.Add(ind, instr);
			return instr;
		}

		/// <summary>
		/// Returns the number just used. For example, the first call after newProduct returns 5,
		/// because #1 to #4 are taken by the substructure setup.
		/// </summary>
		protected int addInstruction(string instr)
		{
			this._product.AppendLine("#" + this._instruct_count + "=" + instr);
			this._instruct_count++;
			return this._instruct_count - 1;
		}

		/// <summary>
		/// The strain load is converted into a uniform temperature difference over the whole
		/// element length. This is done only when the element was exported, is a straight line, has
		/// a material, and that material has a non-zero thermal coefficient.
		/// </summary>
		protected void buildElementPretensionLoad(StrainLoad ptl, ModelElement elem, Model model)
		{
			int lc_inst;

			int elem_ind = elem.ind;
			int el_i;
			if (_elem_inst.TryGetValue(elem_ind, out el_i))
			{

				// element may be precstressed
				var mel = elem as ModelElementStraightLine;
				if (mel != null)
				{
					if (mel.crosec.material != null)
					{
						if (mel.crosec.material.alphaT(0) != 0)
						{

							// 1) -------------- temperature load ---------------

							double delta_temperature;
							var temperatureLoad = ptl as TemperatureLoad;
							if (temperatureLoad != null)
							{
								delta_temperature = temperatureLoad.incT;
							}
							else   // tensional loads
							{
								// A strain is turned into the temperature change that would cause
								// it. For example, Eps0[0] = 0.0012 with alphaT = 1.2e-5 gives a
								// delta of -100.
								delta_temperature = (-1) * ptl.Eps0[0] / mel.crosec.material.alphaT(0);
							}

							if (this.version == "RSTAB7")
							{
								// For RSTAB7 the value is divided by 1000, per the comment, so
								// that it is read as an elongation.
								delta_temperature = delta_temperature / 1000; // RSTAB7 has no temp -> therefore use elongation
							}


							// feb loadcase id, not iterator "i"
							foreach (int lci in lcActivation.FebLoadCaseInds(ptl.LcName))
							{
								// i_lc is feb loadcase id
								if (getLoadCaseInst(lci, out lc_inst))
								{
									this.addInstruction("ELEMENT_ACTION($,(#" + el_i + "),#" + lc_inst + ",.WCS_ECS.,0.0," + (mel.elementLength(model) * to_mm).ToStringInv()
											+ ",.X.,.TEMPERATURE.," + delta_temperature.ToStringInv() + "," + delta_temperature.ToStringInv() + ");");
								}
							}
						}
						else
						{
							logErrorMsg("Could not place pre-tensioning load on element because material '" + mel.crosec.material.name + "' has a coefficient of thermal expansion of alphaT=0.");
							return;
						}
					}
				}

			}
		}
		/// <summary>
		/// Only ModelTruss elements that have already been exported get lines; anything else
		/// returns silently. Each segment between adjacent positions is written per load direction
		/// axis.
		/// </summary>
		protected void buildElementDistributedLoad(DistributedLoad load, ModelElement elem, Model model)
		{
			int elem_ind = elem.ind;
			int el_i;
			if (!_elem_inst.TryGetValue(elem_ind, out el_i)) return;

			ModelTruss t = elem as ModelTruss;
			if (t == null)
			{
				return;
			}

			double len;
			// RSTAB9 wants m as length unit for forces
			if (version == "RSTAB9")
			{
				// len is in m for RSTAB9 and in mm otherwise. Positions are later multiplied by
				// it, so they are treated as fractions of the element length.
				len = t.elementLength(model) * to_m;
			}
			else
			{
				len = t.elementLength(model) * to_mm;
			}
			


			List<double> elLen_mm = new List<double> { len, len, len };


			// For projected loads, each axis uses the element length projected onto the plane
			// normal to that axis. For example, an element along x with vec = (1,0,0) gets 0 for
			// the x component and the full length for y and z.
			if (load.LoadOrientation == LoadOrientation.proj)
			{
				var vec = t.x_unit_vector(model);
				elLen_mm[0] *= Math.Sqrt(vec.Z * vec.Z + vec.Y * vec.Y);
				elLen_mm[1] *= Math.Sqrt(vec.X * vec.X + vec.Z * vec.Z);
				elLen_mm[2] *= Math.Sqrt(vec.X * vec.X + vec.Y * vec.Y);
			}
			List<string> type = new List<string>(); // distributed force
			double unit_conv;
			// RSTAB9 wants N/m for line force
			if (version == "RSTAB9")
			{
				unit_conv = to_N_m;
			}
			else
			{
				unit_conv = to_N_mm; // force
			}

			if (load is DistributedForce)
			{
				type = new List<string> { "UX", "UY", "UZ" };
			}
			else
			{
				type = new List<string> { "MX", "MY", "MZ" };
				if (version == "RSTAB8")
				{
					// For RSTAB8, distributed moments use to_N instead of the line-load factor.
					unit_conv = to_N; // torsional moment for RSTAB8
				}

			}

			var load_dir = load.Direction;
			var loadOrientation = Utilities.ToFeb.ToFebLoadOrientation(load.LoadOrientation);

			foreach (int lci in model.lcActivation.FebLoadCaseInds(load.LcName))
			{
				int lc_inst;

				if (getLoadCaseInst(lci, out lc_inst))
				{
					// Segments run between consecutive positions. A pair that is equal or
					// decreasing is skipped. For example, positions 0 and 0.5 on a 4000 mm element
					// give a segment from 0 to 2000.
					for (int i = 1; i < load.Positions.Count(); i++)
					{
						if (load.Positions[i - 1] < load.Positions[i])
						{
							for (int j = 0; j < 3; j++)
							{
								// Axes whose direction component is within tolerance are skipped.
								// The value at each end is scaled by that component.
								if (Math.Abs(load_dir[j]) > loadTolerance)
								{
									addElementAction(el_i, lc_inst,
											load.Positions[i - 1] * elLen_mm[j], load.Positions[i] * elLen_mm[j],
											loadOrientation, type[j],
											load.Values[i - 1] * unit_conv * load_dir[j],
											load.Values[i] * unit_conv * load_dir[j]);
								}
							}
						}
					}
				}
			}

		}
		/// <summary>
		/// A point load on an exported truss is written as an element action whose start and end
		/// positions are equal, so addElementAction uses its point form.
		/// </summary>
		protected void buildElementConcentratedLoad(ConcentratedLoad load, ModelElement elem, Model model)
		{
			int elem_ind = elem.ind;
			int el_i;
			if (!_elem_inst.TryGetValue(elem_ind, out el_i)) return;

			ModelTruss t = elem as ModelTruss;
			if (t == null)
			{
				return;
			}

			double len;
			// RSTAB9 wants m as length unit for forces
			if (version == "RSTAB9")
			{
				len = t.elementLength(model) * load.Position * to_m;
			}
			else
			{
				len = t.elementLength(model) * load.Position * to_mm;
			}

			var load_mag = new List<double> { load.Values.X * to_N, load.Values.Y * to_N, load.Values.Z * to_N };
			List<string> type = new List<string>();


			if (load is ConcentratedForce)
			{
				type = new List<string> { "UX", "UY", "UZ" };
			}
			else
			{
				// Moment values are scaled by to_N and then by to_m (RSTAB9) or to_mm (otherwise),
				// which gives N·m or N·mm.
				type = new List<string> { "MX", "MY", "MZ" };
				// moment needs m, no mm
				if (version == "RSTAB9")
				{
					load_mag = load_mag.Select(i => i * to_m).ToList();
				}
				else
				{
					load_mag = load_mag.Select(i => i * to_mm).ToList();
				}

			}

			foreach (int lci in model.lcActivation.FebLoadCaseInds(load.LcName))
			{
				var ori = Utilities.ToFeb.ToFebLoadOrientation(load.LoadOrientation);
				int lc_inst;
				if (getLoadCaseInst(lci, out lc_inst))
				{
					for (int i = 0; i < 3; i++)
					{
						// Components at or below tolerance in the converted units are not written.
						if (Math.Abs(load_mag[i]) > loadTolerance)
						{
							addElementAction(el_i, lc_inst, len, len, ori, type[i], load_mag[i], load_mag[i]);
						}
					}
				}
			}
		}

		/// <summary>
		/// Always writes exactly 46 data fields. Null or missing entries become $, entries past 46
		/// are ignored, and every value given, whatever it is, is scaled by to_mm.
		/// </summary>
		protected string croSecDataLine(int crosec_num, string typ, string designation, string name, params double?[] data)
		{
			string ret = "CROSS_SECTION(" + crosec_num + "," + typ + ",$,'" + designation + "','" + name + "'";

			for (int i = 0; i < 46; i++)
			{
				if (i < data.Length && data[i].HasValue)
				{
					ret = ret + "," + (data[i].Value * to_mm).ToStringInv();
				}
				else
				{
					ret = ret + ",$";
				}
			}
			ret = ret + ");";
			return ret;
		}

		/// <summary>
		/// Builds the designation as tag, first value, then each further value prefixed with X, all
		/// scaled by to_mm. data must hold at least one value, or data[0] throws.
		/// </summary>
		protected string croSecDesignation(string tag, params double[] data)
		{
			string ret = tag + (data[0] * to_mm).ToStringInv();
			for (int i = 1; i < data.Length; i++)
			{
				ret = ret + "X" + (data[i] * to_mm).ToStringInv();
			}
			return ret;
		}

		protected bool getLoadCaseInst(int lc_num, out int lc_inst)
		{
			// TryGetValue overwrites the -1, so on failure lc_inst ends up as 0, not -1.
			lc_inst = -1;
			if (!_loadcase_inst.TryGetValue(lc_num, out lc_inst))
			{
				logErrorMsg("Error export element load: loadcase " + lc_num + " not found.");
				return false;
			}
			return true;
		}

		/// <summary>
		/// A negative load case stands for all of them. For example, -1 with three load cases built
		/// gives 0 to 2. The method always returns true.
		/// </summary>
		protected bool getLoadCaseRange(int loadcase, out int from_lc, out int to_lc)
		{
			from_lc = loadcase < 0 ? 0 : loadcase;
			to_lc = loadcase < 0 ? this._loadcase_inst.Count - 1 : loadcase;
			return true;
		}

		/// <summary>
		/// Collects the NODE instruction number of each element node in node order. One unknown
		/// node logs an error and makes the whole element fail.
		/// </summary>
		protected bool getNodalInstrIndex(ModelElement elem, out List<int> insts)
		{
			insts = new List<int>();
			foreach (var item in elem.node_inds)
			{
				int nodeIndex;
				if (this._node_inst.TryGetValue(item, out nodeIndex))
				{
					insts.Add(nodeIndex);
				}
				else
				{
					logErrorMsg("Element [" + elem.id + "] has invalid node index :" + item + ".");
					return false;
				}
			}
			// reverse array because of older file format
			if (this.version == "RSTAB6")
				insts.Reverse();
			return true;
		}

		/// <summary>
		/// Writes a constant action over the span from 0 to len. Values below tolerance are
		/// dropped.
		/// </summary>
		private void addElementAction(int elem_id, int lc, double len, feb.Load.loadOrientation ori, string component, double value)
		{
			if (Math.Abs(value) < this.loadTolerance)
			{
				return;
			}
			string ori_str;
			// Global orientation is written as WCS_ECS, projected as WCS, and any other
			// orientation as ECS.
			switch (ori)
			{
				case feb.Load.loadOrientation.@global:
					ori_str = "WCS_ECS";
					break;

				case feb.Load.loadOrientation.proj:
					ori_str = "WCS";
					break;

				default:
					ori_str = "ECS";
					break;
			}

			addInstruction("ELEMENT_ACTION($,(#" + elem_id + "),#" + lc + ",." + ori_str + ".,0.0," + len.ToStringInv() + ",." + component + ".,.FORCE.," + value.ToStringInv() + "," + value.ToStringInv() + ");");
		}

		private void addElementAction(int elemID, int lc, double posStart, double posEnd, feb.Load.loadOrientation ori, string component, double loadStart, double loadEnd)
		{
			string ori_str;
			switch (ori)
			{
				case feb.Load.loadOrientation.@global:
					ori_str = "WCS_ECS";
					break;

				case feb.Load.loadOrientation.proj:
					ori_str = "WCS";
					break;

				default:
					ori_str = "ECS";
					break;
			}

			// The second number written is the span length, not the end position. For example,
			// posStart 1000 and posEnd 3000 give 1000 and 2000.
			double delta = Math.Abs(posStart - posEnd);
			// Only positions that are effectively identical take the point form, which has a zero
			// span and $ in place of the end value.
			if (delta < double.Epsilon)
			{
				addInstruction(
						"ELEMENT_ACTION($,(#" +
						elemID + "),#" +
						lc + ",." +
						ori_str + ".," +
						posStart.ToStringInv() +
						", 0,." +
						component +
						".,.FORCE.," +
						loadStart.ToStringInv() + ",$ );");
			}
			else
			{
				addInstruction(
						"ELEMENT_ACTION($,(#" +
						elemID + "),#" +
						lc + ",." + ori_str + ".," +
						posStart.ToStringInv() + ", " +
						delta.ToStringInv() + ",." +
						component + ".,.FORCE.," +
						loadStart.ToStringInv() + "," +
						loadEnd.ToStringInv() + ");");
			}
		}

		/// <summary>
		/// adds a vertex to the product
		/// </summary>
		/// <param name="v"></param>
		/// <returns></returns>
		private int addVertex(Point3 v)
		{
			// Coordinates are scaled by to_mm. Each call creates a new VERTEX line, even for a
			// position already written.
			return addInstruction("VERTEX($," + (v.X * to_mm).ToStringInv() + "," + (v.Y * to_mm).ToStringInv() + "," + (v.Z * to_mm).ToStringInv() + ",$);");
		}

		private string timeStemp()
		{
			// Uses local time with no time-zone part. The same format goes into the file header
			// and each ELEMENT line.
			return DateTime.Now.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss");
		}

		/// <summary>
		/// Each overload returns the full CROSS_SECTION instruction text for its section kind,
		/// given the sequential number from buildCroSec; croSecDataLine and croSecDesignation are
		/// available to build it.
		/// </summary>
		protected abstract string buildNonStandardCroSec(CroSec_Circle cr, int crosec_num);
		protected abstract string buildNonStandardCroSec(CroSec_Trapezoid cr, int crosec_num);
		protected abstract string buildNonStandardCroSec(CroSec_Box cr, int crosec_num);
		protected abstract string buildNonStandardCroSec(CroSec_I cr, int crosec_num);

		protected abstract string buildNonStandardCroSec(CroSec_Spring cr, int crosec_num);

	}

}
