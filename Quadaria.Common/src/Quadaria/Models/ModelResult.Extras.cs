namespace Quadaria.Models
{
    partial class ModelResult
    {
        /// <summary>
        /// Given a list of utilization items, return the index of the item with the highest relative utilization.
        /// </summary>
        /// <param name="util">The list of utilization items.</param>
        /// <returns>The index of the item with the highest relative utilization.</returns>
        /// <remarks>
        /// This function is used to determine the load case index with the highest relative utilization for a given element.
        /// Utilization for an element is solved for one or more load cases.
        /// </remarks>
        internal static int IndexOfMaxUtilization(System.Collections.Generic.List<Results.UtilizationResults_Item> util)
        {
            // faster than LINQ .Select().Max() + .IndexOf()
            int res = 0;
            // Starting at zero means an empty list, or one with no positive utilization, returns
            // index 0. On ties the first index is kept because the comparison is strict.
            double maxUti = 0;
            for (int i = 0; i < util.Count; ++i)
            {
                if (util[i].util > maxUti)
                {
                    maxUti = util[i].util;
                    res = i;
                }
            }
            return res;
        }
    }

}
