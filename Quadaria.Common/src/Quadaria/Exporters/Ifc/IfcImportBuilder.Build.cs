using System.Globalization;
using Quadaria.Elements;
using Quadaria.Models;
using Quadaria.Utilities;
using Xbim.Common.Step21;
using Xbim.Ifc;
using Xbim.Ifc4.Interfaces;

namespace Quadaria.Exporters.Ifc
{
    internal sealed partial class IfcImportBuilder
    {
        /// <summary>
        /// Builds one model from one store. The order of steps matters: units first, then the
        /// relationship index, nodes before members, members before loads. Every collection is an
        /// instance field, so a builder should be used for one store only.
        /// </summary>
        public Model Build(IfcStore store)
        {
            _ifcStore = store;

            #region force-layer

            switch (store.SchemaVersion)
            {
                case XbimSchemaVersion.Ifc2X3:
                    break;

                case XbimSchemaVersion.Ifc4:
                    break;

                default:
                    AddRemark($"{LogPrefix}: schema \"{store.SchemaVersion}\" is read using the IFC4 interpretation.");
                    break;
            }

            // Every schema other than IFC2X3, the unknown ones included, takes the IFC4 code paths
            // below.
            _isIfc4 = store.SchemaVersion != XbimSchemaVersion.Ifc2X3;

            #endregion

            #region base-layer

            // Must run first, because every later import step scales with the unit factors set
            // here.
            ParseUnits();
            // Must run before the imports, which read the material, pset and load-case maps filled
            // here.
            IndexRelationships();

            #endregion

            #region import-layer

            // Nodes are registered before members so that point connections keep their labels and
            // supports before edges reuse them.
            ImportNodes();
            ImportElement1D();
            ImportElement2D();
            ImportJointLines();
            // Must follow the member import, because the loads resolve their targets through
            // _beamOfMember.
            ImportLoads();
            ImportLoadCasesAndCombinations();

            #endregion

            return Assemble();
        }

        /// <summary>
        /// Emits an informational remark to the import log.
        /// </summary>
        /// <param name="message"></param>
        private void AddRemark(string message)
        {
            _logger?.Add(message, ErrorLevel.Remark);
        }

        /// <summary>
        /// Emits a warning to the import log.
        /// </summary>
        /// <param name="message"></param>
        private void AddWarning(string message)
        {
            _logger?.Add(message, ErrorLevel.Warning);
        }

        /// <summary>
        /// Returns the element's Quadaria identifier, assigning a generated one on first use.
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        private string EnsureElementId(BuilderElement element)
        {
            // An id that already exists is kept, so repeated calls for one element return the same
            // id.
            if (!string.IsNullOrEmpty(element.id))
                return element.id;

            // The counter is shared by all elements. Example: the third element without an id
            // becomes "IFC_E3".
            string id = "IFC_E" + (++_generatedIdCounter).ToString(CultureInfo.InvariantCulture);
            element.id = id;
            return id;
        }

        /// <summary>
        /// Returns the Quadaria load case name of a structural action, falling back to the default case.
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        private string GetCaseName(IIfcStructuralActivity action)
        {
            // Actions that are not in any LOAD_CASE group end up in the default load case "LC0".
            return _caseOfAction.TryGetValue(action.EntityLabel, out string loadCase) ? loadCase : "LC0";
        }
    }
}
