/*
 * Stores shell utilization values in util, indexed first by element and then by face, starting
 * empty.
 */
using System.Collections.Generic;
using Grasshopper;
using Grasshopper.Kernel;
using Quadaria.Models;
using Quadaria.Supports;

namespace Quadaria.Results
{
    public class UtilizationResults_Shell {
            public List<List<double>> util; //utilization[elem_ind][element[elem_ind]->faces_n];
            // base constructor
            public UtilizationResults_Shell() { util = new List<List<double>>(); }
    }
}
