/*
 * Abstract base for export builders. It combines a numbered error log with empty virtual build
 * steps that subclasses override. Each hook accepts one model part, such as a material, node,
 * element, support, cross section or load. The order in which the hooks are called is set by
 * whoever drives the builder.
 */
using System.Text;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.GHopper;
using Quadaria.Loads;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Nodes;
using Quadaria.Supports;
using Quadaria.Utilities;

namespace Quadaria.Exporters
{
    public abstract class ExportBuilder
    {
        private StringBuilder _logger = new StringBuilder();
        /// <summary>
        /// The counter starts at 1 and increments after each use, so the first message reads "[1]:
        /// msg" and the next "[2]: ...".
        /// </summary>
        private int _error_count = 1;

        public void logErrorMsg(string msg)
        {
            _logger.AppendLine("[" + _error_count++ + "]: " + msg);
        }

        public StringBuilder getLog()
        {
            // The live StringBuilder is returned, so messages logged later show up in the same
            // object.
            return _logger;
        }

        /// <summary>
        /// Empty default bodies mean a subclass overrides only the steps its export format needs.
        /// </summary>
        public virtual void newProduct() { }
        public virtual void buildMaterial(FemMaterial m) { }
        public virtual void finishProduct() { }
        public virtual void buildVertex(Node v) { }
        public virtual void buildElement(ModelElement e, Model m) { }
        public virtual void buildSupport(Support s) { }
        public virtual void buildCroSec(CroSec c) { }
        public virtual void buildLoadCase(int lc_ind, Model model) { }
        public virtual void buildPointLoad(PointLoad p) { }
        public virtual void buildElementLoad(ModelElement elem, Model model) { }
        public virtual void buildMeshLoad(MeshLoad m) { }
    }
}
