/*
 * Builds the "Beam" sub-component, which takes a beam cross section, copies it and overrides
 * chosen properties with values given in centimetre-based units. registerEvaluationUnits creates
 * one evaluation unit with 22 optional plugs and files all but the first into three collapsed
 * menus: geometry, deformation and resistance. SolveInstance takes a cross section from index 0,
 * or wraps a new CroSec_BeamModifier when none arrives, and passes it on untouched unless it is a
 * CroSec_Beam. For a beam it edits a clone, scales each supplied length, area, modulus, inertia or
 * warping value to base units, and writes the result to output 0. Properties whose inputs carry no
 * data keep whatever the clone already holds.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Materials;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Properties;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Drawing;


namespace Quadaria.GHopper.CrossSections.Deprecated
{
  /// <summary>
  /// Grasshopper.Kernel.GH_Component method SubComponent_ModifyCroSecBeam_2_OBSOLETE.
  /// Enthält die Methoden zum Einfügen der Komponente ins Grasshopper-Canvas und aller Ein- und Ausgabemöglichkeiten.
  /// Dafür sind das Überschreiben von 'name()' und 'registerEvaluationUnits()' nötig.
  /// Optional ist das Überschreiben von 'display_name()', wenn der Anzeigename der GH-Komponente
  /// vom Komponenten-Name (= Klassen-Name) soll.
  /// Die einzelnen Ein- bzw. Ausgabemöglichkeiten - genannt 'Plugs' (Steckplätze) - werden
  /// auch hier definiert.
  /// Desweitere sind hier die Berechnung der Elemente und Abgabe der Werte.
  /// </summary>
  public class SubComponent_ModifyCroSecBeam_2_OBSOLETE : SubComponent
  {
    public SubComponent_ModifyCroSecBeam_2_OBSOLETE(IGH_Component component) : base(component)
    {
    }

    /// <summary>
    /// 'name()' ist der interne Name der Komponente, z.B. für den 'downstream_connection_name'.
    /// Er kommt daher ohne Leerzeichen, Sonderzeichen und 'Geschütztes' aus und sollte nur 2-Zeichen-ID-tags (Vorsilben: Bestimmer_ oder Param_) bekommen.
    /// </summary>
    public override string name()
    {
      return "Beam";
    }

    public override string display_name()
    {
      // Unlike name(), the label shown to the user comes from the resource table rather than a
      // fixed string.
      return Properties.Resources._Beam;
    }

    /// <summary>
    /// Each RegisterInputParam call appends a plug, and the Inputs[n] lookups below rely on that
    /// call order. Inserting or moving a plug shifts every later index used for Optional and for
    /// the menu groupings.
    /// </summary>
    public override void registerEvaluationUnits(EvaluationUnitManager mngr)
    {
      // Here the conversions only supply unit labels (unitB), which are formatted into plug names
      // and descriptions. SolveInstance builds the same conversions again to scale the incoming
      // numbers.
      UnitsConversionFactory uf = UnitsConversionFactory.Conv();

      // shortcuts
      UnitConversion uLength = uf.cm(), uArea = uf.cm2(), uVol = uf.cm3(), uInertia = uf.cm4(), uWarp = uf.cm6();

      EvaluationUnit evalUnit = new EvaluationUnit(
        name(),
        display_name(),
        Properties.Resources._ModifiesThePropertiesOfAGivenBeamCrossSectionOnTheFlyIfNoCrossSectionIsGivenItModifiesCrossSectionsD, /* description */
        null /* no custom component class */ )
      {
        Icon = Properties.Resources.ModifyCrossSection,
      };

      // The unit is handed to the manager before any plug is added. All plugs and menus below are
      // then attached to this same object.
      mngr.RegisterUnit(evalUnit);

      // Plugs

      // material
      evalUnit.RegisterInputParam(
        new Param_FemMaterial(),
        Properties.Resources._Material,
        Properties.Resources._Mat,
        Properties.Resources._MaterialUsedForTheCrossSectionOverrulesTheMaterialDefinitionSuppliedAtTheAssemble_minus_ComponentIfN,
        GH_ParamAccess.item
      );
      // Every plug registered here is set optional, so any of them may be left unconnected.
      evalUnit.Inputs[0].Parameter.Optional = true;

      // eccentricity
      evalUnit.RegisterInputParam(
        new Param_Vector(),
        String.Format(Properties.Resources._LocalEccentricity0, uLength.unitB),
        Properties.Resources._EcceLoc,
        String.Format(Properties.Resources._VectorOfEccentricityIn0WithRespectToBeamAxisInLocalBeamCoordinates, uLength.unitB),
        GH_ParamAccess.item
      );
      // The label gets the length unit through String.Format, so the plug shows that its vector is
      // read in centimetres.
      evalUnit.Inputs[1].Parameter.Optional = true;

      // height
      evalUnit.RegisterInputParam(
        new Param_Number(),
        String.Format(Properties.Resources._Height0, uLength.unitB),
        Properties.Resources._Height,
        String.Format(Properties.Resources._Height0OfTheCross_minus_SectionIf0, uLength.unitB),
        GH_ParamAccess.item
      );
      evalUnit.Inputs[2].Parameter.Optional = true;

      // thickness
      evalUnit.RegisterInputParam(
        new Param_Number(),
        String.Format(Properties.Resources._Thickness0, uLength.unitB),
        Properties.Resources._Thick,
        String.Format(Properties.Resources._Wall_minus_Thickness0OfTheCross_minus_SectionIf0, uLength.unitB),
        GH_ParamAccess.item
      );
      evalUnit.Inputs[3].Parameter.Optional = true;

      // deformation quantities
      evalUnit.RegisterInputParam(
        new Param_Number(),
        String.Format(Properties.Resources._Area0, uArea.unitB),
        Properties.Resources._A,
        String.Format(Properties.Resources._CrossSectionArea0If0, uArea.unitB),
        GH_ParamAccess.item
      );
      // The area and both shear areas carry the cm² label, the three inertia terms cm⁴, and the
      // warping constant cm⁶. These match the powers of length that SolveInstance converts them
      // with.
      evalUnit.Inputs[4].Parameter.Optional = true;

      evalUnit.RegisterInputParam(
        new Param_Number(),
        String.Format(Properties.Resources._AreaY0, uArea.unitB),
        Properties.Resources._Ay,
        String.Format(Properties.Resources._EquivalentShearArea0ForShearInLocalY_minus_DirectionIf0, uArea.unitB),
        GH_ParamAccess.item
      );
      evalUnit.Inputs[5].Parameter.Optional = true;

      evalUnit.RegisterInputParam(
        new Param_Number(),
        String.Format(Properties.Resources._AreaZ0, uArea.unitB),
        Properties.Resources._Az,
        String.Format(Properties.Resources._EquivalentShearArea0ForShearInLocalZ_minus_DirectionIf0, uArea.unitB),
        GH_ParamAccess.item
      );
      evalUnit.Inputs[6].Parameter.Optional = true;


      evalUnit.RegisterInputParam(
        new Param_Number(),
        String.Format(Properties.Resources._Iyy0, uInertia.unitB),
        Properties.Resources._Iyy,
        String.Format(Properties.Resources._MomentOfInertia0AboutTheLocalY_minus_AxisIf0, uInertia.unitB),
        GH_ParamAccess.item
      );
      evalUnit.Inputs[7].Parameter.Optional = true;

      evalUnit.RegisterInputParam(
        new Param_Number(),
        String.Format(Properties.Resources._Izz0, uInertia.unitB),
        Properties.Resources._Izz,
        String.Format(Properties.Resources._MomentOfInertia0AboutTheLocalZ_minus_AxisIf0, uInertia.unitB),
        GH_ParamAccess.item
      );
      evalUnit.Inputs[8].Parameter.Optional = true;

      evalUnit.RegisterInputParam(
        new Param_Number(),
        String.Format(Properties.Resources._Ipp0, uInertia.unitB),
        Properties.Resources._Ipp,
        String.Format(Properties.Resources._PrimaryOrStVenantTorsionalMomentOfInertia0AboutTheLocalX_minus_AxisIf0, uInertia.unitB),
        GH_ParamAccess.item
      );
      evalUnit.Inputs[9].Parameter.Optional = true;

      evalUnit.RegisterInputParam(
        new Param_Number(),
        String.Format(Properties.Resources._Cw0, uWarp.unitB),
        Properties.Resources._Cw,
        String.Format(Properties.Resources._WarpingTorsionalConstant0If0, uWarp.unitB),
        GH_ParamAccess.item
      );
      evalUnit.Inputs[10].Parameter.Optional = true;


      //  Resistance quantities
      evalUnit.RegisterInputParam(
        new Param_Number(),
        String.Format(Properties.Resources._Wely_plus_0, uVol.unitB),
        Properties.Resources._Wely_plus_,
        String.Format(Properties.Resources._ElasticResistanceMoment0AboutTheLocalY_minus_AxisForTheExtremePointOnThePositiveLocalZ_minus_AxisIf0, uVol.unitB),
        GH_ParamAccess.item
      );
      // The elastic and plastic section moduli and Wt are labelled in cm³.
      evalUnit.Inputs[11].Parameter.Optional = true;

      evalUnit.RegisterInputParam(
        new Param_Number(),
        String.Format(Properties.Resources._Wely_minus_0, uVol.unitB),
        Properties.Resources._Wely_minus_,
        String.Format(Properties.Resources._ElasticResistanceMoment0AboutTheLocalY_minus_AxisForTheExtremePointOnTheNegativeLocalZ_minus_AxisIf0, uVol.unitB),
        GH_ParamAccess.item
      );
      evalUnit.Inputs[12].Parameter.Optional = true;

      evalUnit.RegisterInputParam(
        new Param_Number(),
        String.Format(Properties.Resources._Wply0, uVol.unitB),
        Properties.Resources._Wply,
        String.Format(Properties.Resources._PlasticResistanceMoment0AboutTheLocalY_minus_AxisIf0, uVol.unitB),
        GH_ParamAccess.item
      );
      evalUnit.Inputs[13].Parameter.Optional = true;

      evalUnit.RegisterInputParam(
        new Param_Number(),
        String.Format(Properties.Resources._Welz_plus_0, uVol.unitB),
        Properties.Resources._Welz_plus_,
        String.Format(Properties.Resources._ElasticResistanceMoment0AboutTheLocalZ_minus_AxisForTheExtremePointOnThePositiveLocalY_minus_AxisIf0, uVol.unitB),
        GH_ParamAccess.item
      );
      evalUnit.Inputs[14].Parameter.Optional = true;

      evalUnit.RegisterInputParam(
        new Param_Number(),
        String.Format(Properties.Resources._Welz_minus_0, uVol.unitB),
        Properties.Resources._Welz_minus_,
        String.Format(Properties.Resources._ElasticResistanceMoment0AboutTheLocalZ_minus_AxisForTheExtremePointOnTheNegativeLocalY_minus_AxisIf0, uVol.unitB),
        GH_ParamAccess.item
      );
      evalUnit.Inputs[15].Parameter.Optional = true;

      evalUnit.RegisterInputParam(
        new Param_Number(),
        String.Format(Properties.Resources._Wplz0, uVol.unitB),
        Properties.Resources._Wplz,
        String.Format(Properties.Resources._PlasticResistanceMoment0AboutTheLocalZ_minus_AxisIf0, uVol.unitB),
        GH_ParamAccess.item
      );
      evalUnit.Inputs[16].Parameter.Optional = true;

      evalUnit.RegisterInputParam(
        new Param_Number(),
        String.Format(Properties.Resources._Wt0, uVol.unitB),
        Properties.Resources._Wt,
        String.Format(Properties.Resources._MinimumTorsionalResistanceMoment0If0, uVol.unitB),
        GH_ParamAccess.item
      );
      evalUnit.Inputs[17].Parameter.Optional = true;


      // buckling coeffs
      evalUnit.RegisterInputParam(
        new Param_Number(),
        Properties.Resources._AlphaY,
        Properties.Resources._AlphaY,
        Properties.Resources._BucklingCoefficientAboutLocalY_minus_AxisAccordingToEC3If0,
        GH_ParamAccess.item
      );
      // The three buckling coefficients have no unit in their labels, and SolveInstance stores
      // them without conversion.
      evalUnit.Inputs[18].Parameter.Optional = true;

      evalUnit.RegisterInputParam(
        new Param_Number(),
        Properties.Resources._AlphaZ,
        Properties.Resources._AlphaZ,
        Properties.Resources._BucklingCoefficientAboutLocalZ_minus_AxisAccordingToEC3If0,
        GH_ParamAccess.item
      );
      evalUnit.Inputs[19].Parameter.Optional = true;

      evalUnit.RegisterInputParam(
        new Param_Number(),
        Properties.Resources._AlphaLT,
        Properties.Resources._AlphaLT,
        Properties.Resources._CoefficientForLateralTorsionalBucklingAccordingToEC3If0,
        GH_ParamAccess.item
      );
      evalUnit.Inputs[20].Parameter.Optional = true;

      evalUnit.RegisterInputParam(
        new Param_Number(),
        String.Format(Properties.Resources._Lg0, uLength.unitB),
        Properties.Resources._Lg,
        String.Format(Properties.Resources._DistanceOfTransverseLoad0FromTheCenterOfShearOfTheCrossSectionIsPositiveIfTheLoadPointsTowardsTheShe, uLength.unitB),
        GH_ParamAccess.item
      );
      // Lg is a length, so it uses the cm label like height and thickness.
      evalUnit.Inputs[21].Parameter.Optional = true;


      // menu for geometry inputs
      GH_ExtendableMenu menu_geometry = new GH_ExtendableMenu(0/*index*/, "menu_geometry")
      {
        Name = "Geometry",
      };
      // Each of the three menus is collapsed as soon as it is created, before it is added to the
      // unit.
      menu_geometry.Collapse();

      evalUnit.AddMenu(menu_geometry);

      // Input 0, the material plug, is never registered with a menu, so it is the only plug
      // outside the three groups.
      menu_geometry.RegisterInputPlug(evalUnit.Inputs[1]);
      menu_geometry.RegisterInputPlug(evalUnit.Inputs[2]);
      menu_geometry.RegisterInputPlug(evalUnit.Inputs[3]);

      // menu for defomation inputs
      GH_ExtendableMenu menu_deformation = new GH_ExtendableMenu(1/*index*/, "menu_deformation")
      {
        Name = "Deformation",
      };
      menu_deformation.Collapse();

      evalUnit.AddMenu(menu_deformation);

      menu_deformation.RegisterInputPlug(evalUnit.Inputs[4]);
      menu_deformation.RegisterInputPlug(evalUnit.Inputs[5]);
      menu_deformation.RegisterInputPlug(evalUnit.Inputs[6]);
      menu_deformation.RegisterInputPlug(evalUnit.Inputs[7]);
      menu_deformation.RegisterInputPlug(evalUnit.Inputs[8]);
      menu_deformation.RegisterInputPlug(evalUnit.Inputs[9]);
      menu_deformation.RegisterInputPlug(evalUnit.Inputs[10]);

      // menu for resistance inputs
      GH_ExtendableMenu menu_resistance = new GH_ExtendableMenu(2/*index*/, "menu_resistance")
      {
        Name = "Resistance",
      };
      menu_resistance.Collapse();

      evalUnit.AddMenu(menu_resistance);

      menu_resistance.RegisterInputPlug(evalUnit.Inputs[11]);
      menu_resistance.RegisterInputPlug(evalUnit.Inputs[12]);
      menu_resistance.RegisterInputPlug(evalUnit.Inputs[13]);
      menu_resistance.RegisterInputPlug(evalUnit.Inputs[14]);
      menu_resistance.RegisterInputPlug(evalUnit.Inputs[15]);
      menu_resistance.RegisterInputPlug(evalUnit.Inputs[16]);
      menu_resistance.RegisterInputPlug(evalUnit.Inputs[17]);
      // The buckling coefficients and Lg (inputs 18 to 21) go into the resistance menu together
      // with the section moduli, not into a menu of their own.
      menu_resistance.RegisterInputPlug(evalUnit.Inputs[18]);
      menu_resistance.RegisterInputPlug(evalUnit.Inputs[19]);
      menu_resistance.RegisterInputPlug(evalUnit.Inputs[20]);
      menu_resistance.RegisterInputPlug(evalUnit.Inputs[21]);
    }

    /// <summary>
    /// Hier wird das Berechnen der Elemente vorgenommen und alle Rückgaben gemacht.
    /// </summary>
    public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
    {
      // msg stays empty on every path through this method, so level is returned as Warning with no
      // message text.
      msg = string.Empty;
      level = GH_RuntimeMessageLevel.Warning;

      // The conversions are built again because the numbers read below are treated as
      // centimetre-based and toBase scales them. For example, an area of 50 cm² becomes 0.005 when
      // the base length is the metre.
      UnitsConversionFactory uf = UnitsConversionFactory.Conv();

      UnitConversion uLength = uf.cm(), uArea = uf.cm2(), uVol = uf.cm3(), uInertia = uf.cm4(), uWarp = uf.cm6();

      GH_CrossSection gh_cs = null;
      // When index 0 has no data, a GH_CrossSection wrapping a new CroSec_BeamModifier takes its
      // place. The rest of the method therefore always has a value to cast.
      if (!DA.GetData(0, ref gh_cs))
      {
        gh_cs = new GH_CrossSection(new CroSec_BeamModifier());
      }
      // The as-cast gives null for any value that is not a CroSec_Beam, rather than throwing.
      CroSec_Beam cs = gh_cs.Value as CroSec_Beam;
      if (cs == null)
      {
        // Such a value goes to output 0 unchanged, and none of the other inputs are read.
        DA.SetData(0, gh_cs);
        return;
      }
      // All edits below are made on the object that Clone returns, not on gh_cs.Value. renewGuid
      // is then called on that clone before any property is set.
      cs = cs.Clone() as CroSec_Beam;

      cs.renewGuid();

      // read inputs
      {
        // The same s serves both reads. Name and family are each assigned only when their own
        // GetData call succeeds.
        GH_String s = null;
        if (DA.GetData(1, ref s))
        {
          cs.name = s.Value;
        }
        if (DA.GetData(2, ref s))
        {
          cs.family = s.Value;
        }
      }
      {
        List<GH_String> elem_ids = new List<GH_String>();
        if (DA.GetDataList(3, elem_ids))
        {
          // cloneElemIds runs before clearElemIds, and the supplied ids are then added in list
          // order. When GetDataList returns false, the clone's ids are left as they were.
          cs.cloneElemIds();
          cs.clearElemIds();

          foreach (GH_String id in elem_ids)
          {
            cs.AddElemId(id.Value);
          }
        }
      }
      {
        GH_Colour col = new GH_Colour();
        if (DA.GetData(4, ref col))
        {
          // The colour is copied only when data arrives, so an unconnected input keeps the clone's
          // colour.
          cs.color = col.Value;
        }
      }
      {
        GH_FemMaterial mat = new GH_FemMaterial();
        if (DA.GetData(5, ref mat))
        {
          // The material is applied through setMaterial rather than by assigning a field, and only
          // when one is supplied.
          cs.setMaterial(mat.Value);
        }
      }
      {
        GH_Vector vec = null;
        if (DA.GetData(6, ref vec))
        {
          // The Grasshopper vector is first turned into the Quadaria vector type, then scaled from
          // centimetres to the base length unit. For example, (5, 0, 0) cm gives 0.05 in metres.
          cs.ecce_loc = uLength.toBase(ToSynoRo.Convert(vec.Value));
        }
      }
      {
        double height = 0d;
        if (DA.GetData(7, ref height))
        {
          // The height is converted first and then passed to modifyHeight rather than assigned
          // directly. For example, 30 cm becomes 0.3 when the base length is the metre.
          cs.modifyHeight(uLength.toBase(height));
        }
      }
      {
        double thickness = 0d;
        if (DA.GetData(8, ref thickness))
        {
          // The thickness follows the same path as the height: it is converted from centimetres,
          // then handed to modifyThickness.
          cs.modifyThickness(uLength.toBase(thickness));
        }
      }

      // number is reused on every pass. When GetData fails, the switch is skipped, so a value left
      // over from an earlier index is never written to a second property.
      GH_Number number = null;
      // Index propertiesStartIdx + i maps each pass to one switch case. For example, i = 0 reads
      // index 9 into A, i = 3 reads index 12 into Iyy, and i = 17 reads index 26 into zg. The case
      // order and the loop bound of 18 must stay in step.
      int propertiesStartIdx = 9;
      for (int i = 0; i < 18; ++i)
      {
        if (DA.GetData(propertiesStartIdx + i, ref number))
        {
          switch (i)
          {
            case 0:
              // Areas scale with the square of the length factor. For example, 100 cm² becomes
              // 0.01 when the base length is the metre.
              cs.A = uArea.toBase(number.Value);
              break;
            case 1:
              cs.Ay = uArea.toBase(number.Value);
              break;
            case 2:
              cs.Az = uArea.toBase(number.Value);
              break;
            case 3:
              // Inertia terms use the fourth power of the length factor. For example, 1 cm⁴
              // becomes 1e-8 m⁴.
              cs.Iyy = uInertia.toBase(number.Value);
              break;
            case 4:
              cs.Izz = uInertia.toBase(number.Value);
              break;
            case 5:
              cs.Ipp = uInertia.toBase(number.Value);
              break;
            case 6:
              // The warping constant uses the sixth power. For example, 1 cm⁶ becomes 1e-12 m⁶.
              cs.Cw = uWarp.toBase(number.Value);
              break;
            case 7:
              // The section moduli use the cube of the length factor. For example, 1000 cm³
              // becomes 0.001 m³.
              cs.Wely_z_pos = uVol.toBase(number.Value);
              break;
            case 8:
              cs.Wely_z_neg = uVol.toBase(number.Value);
              break;
            case 9:
              cs.Wply = uVol.toBase(number.Value);
              break;
            case 10:
              cs.Welz_y_pos = uVol.toBase(number.Value);
              break;
            case 11:
              cs.Welz_y_neg = uVol.toBase(number.Value);
              break;
            case 12:
              cs.Wplz = uVol.toBase(number.Value);
              break;
            case 13:
              cs.Wt = uVol.toBase(number.Value);
              break;
            case 14:
              // The alpha coefficients are dimensionless, so they are stored exactly as read, with
              // no toBase call.
              cs.alpha_y = number.Value;
              break;
            case 15:
              cs.alpha_z = number.Value;
              break;
            case 16:
              cs.alpha_lt = number.Value;
              break;
            case 17:
              // zg is a length and is converted to the base length unit.
              cs.zg = uLength.toBase(number.Value);
              break;
          }
        }
      }

      // write output
      DA.SetData(0, new GH_CrossSection(cs));
    }
  }
}
