/*
 * Collects SAF load groups, load cases and load combinations from the exporter's model and returns
 * them as one list. Export walks the model's load case combinations. Each load component becomes a
 * load group plus a load case of the same name, and every other entry goes through
 * AddLoadCaseCombination, which makes one SAF combination per contained load case. GetOrCreate can
 * be called later to make sure a referenced name exists, adding a group and a case on demand. Each
 * kind of object is kept in a stack for output order and in a name dictionary for lookups, and
 * GetResult returns groups, then cases, then combinations, each in insertion order.
 */
using System;
using Quadaria.Models;
using Quadaria.Utilities;
using System.Linq;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Quadaria.Loads;
using SAF.DataAccess.Models.Interfaces;
using SAF.DataAccess.Models.Loads;
using SAF.DataAccess.Models.Enums;
using Quadaria.Loads.Combination;
using LoadType = Quadaria.Loads.LoadType;

namespace Quadaria.Exporters.SAF
{
    /// <summary>
    /// The mapping tables below are read with the indexer, so an enum value missing from a table
    /// throws KeyNotFoundException instead of falling back.
    /// </summary>
    public class SAFLoadCaseCombinations : IExportElements<IExcelModuleObject>
    {
        /// <summary>
        /// Supplies the Model read by Export and GetOrCreate.
        /// </summary>
        private SAFExporter exporter;
        MessageLogger logger;

        /// <summary>
        /// Each kind of object has a stack, which GetResult reverses to get insertion order. Each
        /// stack is paired with a name dictionary used to detect duplicates and to answer
        /// GetOrCreate.
        /// </summary>
        ConcurrentStack<IExcelModuleObject> excelLoadGroups = new ConcurrentStack<IExcelModuleObject>();
        ConcurrentDictionary<string, IExcelModuleObject> excelLoadGroupNames = new ConcurrentDictionary<string, IExcelModuleObject>();
        ConcurrentStack<IExcelModuleObject> excelLoadCases = new ConcurrentStack<IExcelModuleObject>();
        ConcurrentDictionary<string, IExcelModuleObject> excelLoadCaseNames = new ConcurrentDictionary<string, IExcelModuleObject>();
        ConcurrentStack<IExcelModuleObject> excelLoadCaseCombinations = new ConcurrentStack<IExcelModuleObject>();
        ConcurrentDictionary<string, IExcelModuleObject> excelLoadCaseCombinationNames = new ConcurrentDictionary<string, IExcelModuleObject>();

        /// <summary>
        /// Seismic and Fire collapse to Accidental, Moving and Tensioning to Variable, and
        /// Unspecified and Imperfection to Permanent.
        /// </summary>
        public Dictionary<ActionType, ExcelActionType> ActionTypeToExcelActionType = new Dictionary<ActionType, ExcelActionType> {
            { ActionType.Unspecified, ExcelActionType.Permanent },
            { ActionType.Permanent, ExcelActionType.Permanent },
            { ActionType.Variable, ExcelActionType.Variable },
            { ActionType.Accidental, ExcelActionType.Accidental },
            { ActionType.Seismic, ExcelActionType.Accidental },
            { ActionType.Moving, ExcelActionType.Variable },
            { ActionType.Tensioning, ExcelActionType.Variable },
            { ActionType.Fire, ExcelActionType.Accidental },
            { ActionType.Imperfection, ExcelActionType.Permanent }
        };
        /// <summary>
        /// Unlike the action-type table, this one keeps Seismic, Moving, Tensioning and Fire as
        /// their own group types; only Unspecified and Imperfection fall back to Permanent.
        /// </summary>
        public Dictionary<ActionType, ExcelLoadGroupType> ActionTypeToExcelLoadGroupType = new Dictionary<ActionType, ExcelLoadGroupType> {
            { ActionType.Unspecified, ExcelLoadGroupType.Permanent },
            { ActionType.Permanent, ExcelLoadGroupType.Permanent },
            { ActionType.Variable, ExcelLoadGroupType.Variable },
            { ActionType.Accidental, ExcelLoadGroupType.Accidental },
            { ActionType.Seismic, ExcelLoadGroupType.Seismic },
            { ActionType.Moving, ExcelLoadGroupType.Moving },
            { ActionType.Tensioning, ExcelLoadGroupType.Tensioning },
            { ActionType.Fire, ExcelLoadGroupType.Fire },
            { ActionType.Imperfection, ExcelLoadGroupType.Permanent }
        };
        /// <summary>
        /// Load types without a counterpart, such as Prestress or Seismic, become NotNormalized,
        /// and SelfWeight shares Domestic.
        /// </summary>
        public static Dictionary<LoadType, ExcelLoad> LoadTypeToExcelLoad = new Dictionary<LoadType, ExcelLoad> {
            { LoadType.Unspecified, ExcelLoad.NotNormalized },
            { LoadType.SelfWeight, ExcelLoad.Domestic },
            { LoadType.Others, ExcelLoad.NotNormalized },
            { LoadType.Prestress, ExcelLoad.NotNormalized },
            { LoadType.Dynamic, ExcelLoad.NotNormalized },
            { LoadType.Temperature, ExcelLoad.Temperature },
            { LoadType.Wind, ExcelLoad.Wind },
            { LoadType.Snow, ExcelLoad.SnowTotal },
            { LoadType.Maintenance, ExcelLoad.NotNormalized },
            { LoadType.Fire, ExcelLoad.NotNormalized },
            { LoadType.Moving, ExcelLoad.NotNormalized },
            { LoadType.Seismic, ExcelLoad.NotNormalized },
            { LoadType.Standard, ExcelLoad.NotNormalized },
            { LoadType.Domestic, ExcelLoad.Domestic },
            { LoadType.Offices, ExcelLoad.Offices },
            { LoadType.Congregation, ExcelLoad.Congregation },
            { LoadType.Shopping, ExcelLoad.Shopping },
            { LoadType.Storage, ExcelLoad.Storage },
            { LoadType.VehicleSmallerThan30kN, ExcelLoad.VehicleSmallerThan30kN },
            { LoadType.VehicleLargerThan30kN, ExcelLoad.VehicleLargerThan30kN },
            { LoadType.Roofs, ExcelLoad.RoofsAccessible },
            { LoadType.ConstructionLoads, ExcelLoad.Construction },
        };
        /// <summary>
        /// Only GetOrCreate reads this table; Export picks Permanent or Imposed from the gravity
        /// table instead. All occupancy, vehicle and roof types map to Imposed.
        /// </summary>
        public static Dictionary<LoadType, ExcelLoadCaseType> LoadTypeToExcelLoadCaseType = new Dictionary<LoadType, ExcelLoadCaseType> {
            { LoadType.Unspecified, ExcelLoadCaseType.Imposed },
            { LoadType.SelfWeight, ExcelLoadCaseType.Permanent },
            { LoadType.Others, ExcelLoadCaseType.Imposed },
            { LoadType.Prestress, ExcelLoadCaseType.Prestress },
            { LoadType.Dynamic, ExcelLoadCaseType.DynamicVariable },
            { LoadType.Temperature, ExcelLoadCaseType.Temperature },
            { LoadType.Wind, ExcelLoadCaseType.Wind },
            { LoadType.Snow, ExcelLoadCaseType.Snow },
            { LoadType.Maintenance, ExcelLoadCaseType.Maintenance },
            { LoadType.Fire, ExcelLoadCaseType.Fire },
            { LoadType.Moving, ExcelLoadCaseType.Moving },
            { LoadType.Seismic, ExcelLoadCaseType.Seismic },
            { LoadType.Standard, ExcelLoadCaseType.Imposed },
            { LoadType.Domestic, ExcelLoadCaseType.Imposed },
            { LoadType.Offices, ExcelLoadCaseType.Imposed },
            { LoadType.Congregation, ExcelLoadCaseType.Imposed },
            { LoadType.Shopping, ExcelLoadCaseType.Imposed },
            { LoadType.Storage, ExcelLoadCaseType.Imposed },
            { LoadType.VehicleSmallerThan30kN, ExcelLoadCaseType.Imposed },
            { LoadType.VehicleLargerThan30kN, ExcelLoadCaseType.Imposed },
            { LoadType.Roofs, ExcelLoadCaseType.Imposed },
            { LoadType.ConstructionLoads, ExcelLoadCaseType.Imposed },
        };
        /// <summary>
        /// An unspecified duration is exported as Long.
        /// </summary>
        public static Dictionary<LoadDuration, ExcelDuration> LoadDurationToExcelDuration = new Dictionary<LoadDuration, ExcelDuration> {
            { LoadDuration.Unspecified, ExcelDuration.Long },
            { LoadDuration.Long, ExcelDuration.Long },
            { LoadDuration.Medium, ExcelDuration.Medium },
            { LoadDuration.Short, ExcelDuration.Short },
            { LoadDuration.Instantaneous, ExcelDuration.Instantaneous }
        };

        /// <summary>
        /// Stores the exporter whose Model supplies the load data and the logger that receives
        /// warnings.
        /// </summary>
        internal SAFLoadCaseCombinations(SAFExporter exporter, MessageLogger logger)
        {
            this.exporter = exporter;
            this.logger = logger;
        }

        /// <summary>
        /// GetOrCreate checks the dictionaries filled here, so names it meets before Export runs
        /// are created on demand instead.
        /// </summary>
        public void Export()
        {
            Model m = exporter.Model;

            // Gravity entries are only checked, not converted. Any direction other than exactly
            // (0, 0, -1), for example (0, 0, -9.81), logs a warning and the export goes on.
            foreach(var kv in m.gravities) {
                var loadGroupName = kv.Key;
                var gravityLoad = kv.Value;
                if(gravityLoad.force.X != 0 || gravityLoad.force.Y != 0 || gravityLoad.force.Z != -1) {
                    logger.Add($"Load case {loadGroupName}: Only negative unit-Z vector for gravity can be exported. Given direction is {gravityLoad.force}", ErrorLevel.Warning);
                }            
            }

            foreach(var lc in m.lcActivation.LoadCaseCombinations) {
                // A load component becomes a group and a case that share the combination's name.
                if (lc.isLoadComponent()) {
                    var loadGroupName = lc.Name;
                    var loadGroup = new ExcelStructuralLoadGroup() {
                        Name = loadGroupName,
                        Load = LoadTypeToExcelLoad[lc.Properties.LoadType],
                        LoadGroupType = ActionTypeToExcelLoadGroupType[lc.Properties.ActionType],
                        Relation = ExcelRelation.Simple,                    
                    };                
                    // The stack feeds GetResult, and the dictionary lets GetOrCreate and
                    // AddLoadGroup recognise the name.
                    excelLoadGroups.Push(loadGroup);
                    excelLoadGroupNames.TryAdd(loadGroupName, loadGroup);

                    // Here membership in the gravity table decides the case type, not
                    // LoadTypeToExcelLoadCaseType: a name with a gravity entry is Permanent, and
                    // any other name is Imposed.
                    ExcelLoadCaseType loadCaseType = m.gravities.ContainsKey(lc.Name) ?
                        ExcelLoadCaseType.Permanent :
                        ExcelLoadCaseType.Imposed;       

                    // The case points at the group created above through LoadGroup and reuses the
                    // name as its description.
                    var loadCase = new ExcelStructuralLoadCase() {
                        Name = loadGroupName,
                        ActionType = ActionTypeToExcelActionType[lc.Properties.ActionType],
                        Description = loadGroupName,
                        Duration = LoadDurationToExcelDuration[lc.Properties.LoadDuration],
                        LoadGroup = loadGroupName,
                        LoadType = loadCaseType
                    };                
                    excelLoadCases.Push(loadCase);
                    excelLoadCaseNames.TryAdd(loadGroupName, loadCase);
                } 
                else {
                    // Entries that are not load components are expanded into one SAF combination
                    // per contained load case.
                    AddLoadCaseCombination(lc);
                }                
            }
        }

        /// <summary>
        /// Adds a load case only if no case of that name is registered yet. On a duplicate it
        /// returns false and leaves the existing case untouched.
        /// </summary>
        public bool AddLoadCase(string loadCaseName, string loadGroupName, string description,
             ExcelActionType actionType, ExcelLoadCaseType loadCaseType, ExcelDuration duration)
        {
            var loadCase = new ExcelStructuralLoadCase() {
                Name = loadCaseName,
                ActionType = actionType,
                Description = description,
                Duration = duration,
                LoadGroup = loadGroupName,
                LoadType = loadCaseType
            };

            if(excelLoadCaseNames.TryAdd(loadCaseName, loadCase)) {
                excelLoadCases.Push(loadCase);
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Each element of LoadCases becomes a separate combination named
        /// "&lt;combination&gt;/&lt;index&gt;", where the index counts only emitted elements.
        /// Example: for "C1" with three elements whose second has no names, the results are "C1/0"
        /// and "C1/1".
        /// </summary>
        public void AddLoadCaseCombination(LoadCaseCombination loadCaseCombination)
        {
            var lccName = loadCaseCombination.Name;
            int i = 0;
            foreach (var loadCase in loadCaseCombination.LoadCases) {
                string[] lcNames = loadCase.factors.Keys.ToArray();
                // The factors are widened to double? because LoadFactors holds nullable values;
                // both arrays come from loadCase.factors.
                double?[] factors = loadCase.factors.Values.Select(val => (double?)val).ToArray();

                // Elements with no names, or with only empty names, are skipped before the index
                // advances, so they leave no gap in the numbering.
                if(lcNames.Length == 0) continue;
                if(lcNames.All(x => x == "")) continue;

                var name = $"{lccName}/{i}";
                // Category, type and national standard are the same for every combination.
                // LoadMultipliers is an all-null array with the same length as the factors.
                var lcc = new ExcelStructuralLoadCombination() {
                    Name = name,
                    Category = ExcelLoadCaseCombinationCategory.DesignCombination0,
                    Description = loadCase.ToStringWithoutDuration(),
                    LoadCases = lcNames,
                    Type = ExcelLoadCaseCombinationType.ULS_UPL,
                    LoadFactors = factors,
                    LoadMultipliers = factors.Select(factor => (double?)null).ToArray(),
                    NationalStandard = ExcelLoadCaseCombinationStandard.BS             
                };
                // A name already registered is not added again, but the index still advances.
                if(excelLoadCaseCombinationNames.TryAdd(name, lcc)) {
                    excelLoadCaseCombinations.Push(lcc);
                }
                i++;
            }
        }

        /// <summary>
        /// Follows the same first-wins rule as AddLoadCase: it returns false without replacing an
        /// existing group of that name.
        /// </summary>
        public bool AddLoadGroup(string loadGroupName, ExcelLoad type, ExcelLoadGroupType groupType, ExcelRelation relation)
        {
            var loadGroup = new ExcelStructuralLoadGroup() {
                Name = loadGroupName,
                Load = type,
                LoadGroupType = groupType,
                Relation = relation,                    
            };                            

            if(excelLoadGroupNames.TryAdd(loadGroupName, loadGroup)) {
                excelLoadGroups.Push(loadGroup);
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Returns the SAF kind of a result name. If the name is neither a known case nor a known
        /// combination, it registers a load group and a load case under that name and reports
        /// LoadCase.
        /// </summary>
        public ExcelResultFor GetOrCreate(string lcName)
        {
            if(excelLoadCaseNames.ContainsKey(lcName)) {
                return ExcelResultFor.LoadCase;
            } else if (excelLoadCaseCombinationNames.ContainsKey(lcName)) {
                return ExcelResultFor.LoadCaseCombination;
            }

            // Note: Allow only permanent load group? Model may not provide proper ActionType for all...
            LoadCaseCombination lcc = exporter.Model.lcActivation.LoadCaseCombinations.FirstOrDefault(x => x.Name == lcName);
            
            // Property lookups fall back to unspecified values when the name is absent from the
            // model.
            AddLoadGroup(lcName, LoadTypeToExcelLoad[lcc?.Properties.LoadType ?? LoadType.Unspecified], ActionTypeToExcelLoadGroupType[lcc?.Properties.ActionType ?? ActionType.Unspecified], ExcelRelation.Simple);
                    
            // The description stays empty when the model has no combination of this name.
            string text = string.Empty;
            if(lcc != null) {
                text = lcc.ToString();
            }
            // With no model entry, the lookups give a Permanent action, an Imposed case type and a
            // Long duration, alongside the NotNormalized Permanent group requested above. If a
            // group of this name already existed, that group is kept as it was.
            AddLoadCase(lcName, lcName, text, ActionTypeToExcelActionType[lcc?.Properties.ActionType ?? ActionType.Unspecified], LoadTypeToExcelLoadCaseType[lcc?.Properties.LoadType ?? LoadType.Unspecified], LoadDurationToExcelDuration[lcc?.Properties.LoadDuration ?? LoadDuration.Unspecified]);

            return ExcelResultFor.LoadCase;
        }

        /// <summary>
        /// Enumerating a ConcurrentStack yields the newest item first, so each collection is
        /// reversed to restore push order.
        /// </summary>
        public IReadOnlyCollection<IExcelModuleObject> GetResult()
        {
            var groups = excelLoadGroups.Reverse().ToList();
            groups.AddRange(excelLoadCases.Reverse().ToList());
            groups.AddRange(excelLoadCaseCombinations.Reverse().ToList());
            return groups;
        }

    }
}
