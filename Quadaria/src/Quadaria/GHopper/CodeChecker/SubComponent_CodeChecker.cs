/*
 * Connects one checker plug-in to the switcher component. Registration creates an evaluation unit
 * named by the plug-in Id, with one optional input per default parameter, typed by that
 * parameter's value. Solving reads those inputs back into the parameters and outputs the builder
 * that the plug-in creates. Both steps walk DefaultParameters in the same order with matching type
 * cases, so the n-th plug-in parameter (from 0) is input 3 + n, after the shared inputs. For a
 * plug-in whose parameters are a bool then a double, these are read from inputs 3 and 4.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.CroSecChecker;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Utilities;
using System;
using System.Linq;
using Quadaria.GHopper.CrossSections;
namespace Quadaria.GHopper.CodeChecker
{
    public class SubComponent_CodeChecker : SubComponent
    {
        /// <summary>
        /// The plug-in this sub-component serves; its Id is also the unit name.
        /// </summary>
        readonly ICheckerPlugin _plugin;

        public SubComponent_CodeChecker(IGH_Component component, ICheckerPlugin plugin)
          : base(component)
        {
            this._plugin = plugin;
        }

        public override void registerEvaluationUnits(EvaluationUnitManager manager)
        {
            var unit = new EvaluationUnit(
              name(), display_name(), _plugin.Description, null
            ){
                Icon = _plugin.Icon
            };

            // The unit is registered before its inputs are added to it.
            manager.RegisterUnit(unit);


            // Counts only this unit's inputs, starting at 0, so it indexes unit.Inputs rather than
            // the component's own input list.
            int idx_unit = 0;
            foreach (var param in _plugin.DefaultParameters.parameters)
            {
                // The runtime type of each default value picks the parameter kind and its default
                // data. This switch and the one in SolveInstance must list the same cases in the
                // same way.
                switch (param.Value)
                {
                    case bool boolValue:
                        unit.RegisterInputParam(
                            new Param_Boolean(), param.Name, param.NickName, param.Description, 
                            GH_ParamAccess.item, new GH_Boolean(boolValue));
                        break;
                    case double doubleValue:
                        unit.RegisterInputParam(
                            new Param_Number(), param.Name, param.NickName, param.Description,
                            GH_ParamAccess.item, new GH_Number(doubleValue));
                        break;
                    // Registered without default data, unlike the other cases.
                    case System.Collections.Generic.List<double> listDoubleValue:
                        unit.RegisterInputParam(
                            new Param_Number(), param.Name, param.NickName, param.Description, GH_ParamAccess.list);
                        break;
                    case Quadaria.Geometry.Vector3 vector3Value:
                        unit.RegisterInputParam(
                            new Param_Vector(), param.Name, param.NickName, param.Description,
                            GH_ParamAccess.item, new GH_Vector(GHopper.Geometry.ToRhino.Convert(vector3Value)));
                        break;
                    case int intValue:
                        unit.RegisterInputParam(
                            new Param_Integer(), param.Name, param.NickName, param.Description, GH_ParamAccess.item,
                            new GH_Integer(intValue));
                        break;
                    case string stringValue:
                        unit.RegisterInputParam(
                            new Param_String(), param.Name, param.NickName, param.Description, GH_ParamAccess.item,
                            new GH_String(stringValue));
                        break;
                    default:
                        // Any other value type stops registration with an exception naming the
                        // type and the plug-in.
                        throw new NotImplementedException("Parameter type " + param.Value.GetType().Name +
                                                          " not implemented in code checker plugin " + _plugin.Name +
                                                          ".");
                }

                // Made optional so that an unconnected input falls back to the default registered
                // above.
                unit.Inputs[idx_unit++].Parameter.Optional = true;
            }
        }



        /// <summary>
        /// Must match the unit name used at registration, because the parent's SolveInstance
        /// selects the sub-component by it.
        /// </summary>
        public override string name() { return _plugin.Id.ToString(); }

        public override string display_name() { return _plugin.Name; }

        public override void SolveInstance(
          IGH_DataAccess DA, out string msg,
          out GH_RuntimeMessageLevel level)
        {
            msg = "";
            level = GH_RuntimeMessageLevel.Blank;
            // idx comes back as 3, the first plug-in input.
            int idx = Component_CodeChecker_Plugins.ReadCheckerDataFromComponent(DA, out var beamIds, out var beamGuids,
                out var loadCaseName, out var color, out msg, out level);

            CheckerBuilder_Params param = new CheckerBuilder_Params()
            {
                ElemIds = beamIds,
                ElemGuids = beamGuids,
                LoadCaseCombinationName = loadCaseName,
                Color = color,
            };

            // Select is deferred, so the reads run only when the sequence is enumerated, and idx
            // is captured by the lambda. The sequence must therefore be enumerated once, in order,
            // for the indices to line up. Each case writes the value it read back into the
            // plug-in's own parameter object before copying it into a PluginParameter.
            var inputParameters = _plugin.DefaultParameters.parameters.Select(param =>
            {
                switch (param.Value)
                {
                    case bool boolValue:
                        // The pattern variable holds the plug-in default, so it survives if
                        // GetData yields nothing.
                        DA.GetData(idx++, ref boolValue);
                        param.Value = boolValue;
                        break;
                    case double doubleValue:
                        DA.GetData(idx++, ref doubleValue);
                        param.Value = doubleValue;
                        break;
                    case System.Collections.Generic.List<double> listDoubleValue:
                        DA.GetDataList(idx++, listDoubleValue);
                        param.Value = listDoubleValue;
                        break;
                    case Quadaria.Geometry.Vector3 vector3Value:
                        GH_Vector ghVectorValue = new GH_Vector();
                        DA.GetData(idx++, ref ghVectorValue);
                        // Converts the Rhino vector back to the plug-in's Vector3 type, reversing
                        // the conversion used for the default at registration.
                        param.Value = GHopper.Geometry.ToSynoRo.Convert(ghVectorValue.Value);
                        break;
                    case int intValue:
                        DA.GetData(idx++, ref intValue);
                        param.Value = intValue;
                        break;
                    case string stringValue:
                        DA.GetData(idx++, ref stringValue);
                        param.Value = stringValue;
                        break;
                    default:
                        throw new NotImplementedException("Parameter type " + param.Value.GetType().Name +
                                                          " not implemented in code checker plugin " + _plugin.Name +
                                                          ".");
                }

                return new PluginParameter(param);
            });
            
            // Output 0 is the single Checker output registered by the parent component; the
            // plug-in builds from the shared inputs and the read parameters.
            DA.SetData(0, new GH_CheckerBuiler(_plugin.CreateBuilder(param, new PluginParameters(inputParameters))));
        }
    }
}
