using Grasshopper.Kernel;

namespace Quadaria.GHopper.Utilities
{
    /// <summary>
    /// A retired component that UpdateObsoleteComponents replaces with its successor.
    /// </summary>
    public interface IObsoleteComponent
    {
        /// <summary>
        /// Makes ComponentGuid the successor's, so the component server emits the successor.
        /// </summary>
        void SetNewGuid();

        /// <summary>
        /// Carries over to the successor what the archive copy and the rewiring leave out.
        /// </summary>
        void AdjustNewComponent(GH_Component oldComponent, GH_Component newComponent);
    }
}
