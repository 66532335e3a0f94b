using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Quadaria.Models;
using Quadaria.Elements;

namespace Quadaria.Utilities.GUI
{
  /// <summary>
  /// One entry in a node's connection list. id is the element index and to_vertex is the neighbor
  /// node. index_to_change is the position in that element's _node_inds for the end at this node.
  /// </summary>
  public class Beam_Edge_Wrapper
  {
    public int id;
    public int to_vertex;
    /// <summary>
    /// -1 until set. The constructor always overwrites it with 0 or 1.
    /// </summary>
    public int index_to_change = -1;

    public Beam_Edge_Wrapper(int ind, int to_vert, int ind_to_c)
    {
      id = ind;
      to_vertex = to_vert;
      index_to_change = ind_to_c;
    }
  }

  public class Component_SimplifyModel : GH_Component
  {
    public Component_SimplifyModel()
      : base("Simplify Model (quadaria)",
              "Simplify",
              "Simplifies a model by straightening the connecting elements " +
              "between nodes that connect to more than two neighbor nodes.",
              "Quadaria", "Utilities")
    {
      // Hidden only suppresses the preview.
      Hidden = true;
    }

    public override Guid ComponentGuid
    {
      get { return new Guid("{46FCF7E8-FD41-4965-9D98-EA2A76300950}"); }
    }

    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.primary; }
    }

    protected override System.Drawing.Bitmap Icon
    {
      get
      {
        return Properties.Resources.SimplifyModel;
      }
    }

    protected override void RegisterInputParams(
      GH_Component.GH_InputParamManager pManager)
    {
      pManager.AddParameter(new Param_Model(),
      "Model", "Model", "Model to be simplified", GH_ParamAccess.item);
    }


    protected override void RegisterOutputParams(
      GH_Component.GH_OutputParamManager pManager)
    {
      pManager.RegisterParam(new Param_Model(),
      "Model", "Model", "Simplified model");
    }


    /// <summary>
    /// The method that 'arouses' the component.
    /// </summary>
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      // input model
      GH_Model ghmodel = null;

      if (DA.GetData(0, ref ghmodel))
      {
        Model model = ghmodel.Value;

        // a list of the connection lists of every node
        List<List<Beam_Edge_Wrapper>> connection_lst =
          new List<List<Beam_Edge_Wrapper>>(model.nodes.Count);

        for (int i = 0; i < model.nodes.Count; ++i)
          connection_lst.Add(new List<Beam_Edge_Wrapper>());

        List<ModelElement> model_elems = model.elems;
        List<ModelElement> edges = new List<ModelElement>();

        // go through each element and create a list of their connections for each index.
        for (int i = 0; i < model_elems.Count; ++i)
        {
          int vertId = model_elems[i]._node_inds[0];
          // Only the first two node indices are read, so every element is treated as a two-node
          // edge.
          int nVertId = model_elems[i]._node_inds[1];

          // creates a wrapper about the element, node index, and to vertex.
          Beam_Edge_Wrapper forward_edge =
            new Beam_Edge_Wrapper(i, vertId, 0);
          // In vertId's list the entry points to nVertId, and index 1 is the element end at
          // nVertId. The entry added to nVertId's list mirrors this with index 0 at vertId.
          Beam_Edge_Wrapper back_edge =
            new Beam_Edge_Wrapper(i, nVertId, 1);


          // to vertice determines which index of connection_lst to add the edge 
          // wrapper to.
          connection_lst[vertId].Add(back_edge);
          connection_lst[nVertId].Add(forward_edge);

          // duplicate elements, because we need to modify their nodes individually,
          // while modelelements are quite rigid.
          edges.Add((ModelBeam)(model_elems[i].Clone()));
        }

        // create lists to determine which vertices are disconnected 
        // and which elements need to be deleted.
        int[] vertex_disconnected = new int[model.nodes.Count];

        // Set to 1 for elements that get merged away; only zeros survive into the output.
        int[] edge_ind_deleted = new int[model_elems.Count];

        // go through each element in the vertice index list,
        // if the edge connections (length only is 2) contain neighbors which
        // do not have e each other as connections, continue to rearrange them.
        for (int i = 0; i < model.nodes.Count; ++i)
        {
          int list_size = connection_lst[i].Count;
          // Only nodes with exactly two connections are chain nodes that can be bypassed.
          if (list_size == 2)
          {
            int n0 = connection_lst[i][0].to_vertex;
            int n1 = connection_lst[i][1].to_vertex;

            List<Beam_Edge_Wrapper> first_lst = connection_lst[n0];

            List<Beam_Edge_Wrapper> other_lst = connection_lst[n1];
            bool contains_other_node = false;
            // If n0 and n1 are already directly connected, merging through i would duplicate that
            // link, so i is kept.
            for (int j = 0; j < first_lst.Count; ++j)
            {
              if (first_lst[j].to_vertex == n1)
              {
                contains_other_node = true;
                break;
              }
            }

            if (!contains_other_node)
            {
              Beam_Edge_Wrapper element_to_update = null;
              for (int j = 0; j < first_lst.Count; ++j)
              {
                // The element from n0 to i is stretched so that its end at i now sits at n1.
                // index_to_change picks which of its two node indices to rewrite.
                if (first_lst[j].to_vertex == i)
                {
                  element_to_update = first_lst[j];

                  // rearrange connections.
                  first_lst[j].to_vertex = n1;
                  int index_to_change = element_to_update.index_to_change;
                  // change the to vertex index of the element
                  ModelBeam beam = (ModelBeam)edges[element_to_update.id];
                  beam._node_inds[index_to_change] = n1;
                  break;
                }
              }

              for (int j = 0; j < other_lst.Count; ++j)
              {
                if (other_lst[j].to_vertex == i)
                {
                  // delete the connection from other list
                  // that has the connection i. Remove this loop index from the list.
                  edge_ind_deleted[other_lst[j].id] = 1;

                  // re-arrange its edge to connect to the the connecting loop node.

                  other_lst[j].id = element_to_update.id;
                  other_lst[j].to_vertex = n0;
                  other_lst[j].index_to_change = 1 - element_to_update.index_to_change;
                  // j already has correct node because no connections were modified

                  break;
                }
              }

              // Marked but not read later. The node itself stays in the model, only detached.
              vertex_disconnected[i] = 1;
            }
          }
        }

        // delete list of connections connecting twice.
        Model triangulated_model = (Model)model.Clone();
        List<ModelElement> pruned_edges = new List<ModelElement>(model_elems.Count);
        for (int i = 0; i < edge_ind_deleted.Length; ++i)
        {
          if (edge_ind_deleted[i] == 0)
          {
            pruned_edges.Add(edges[i]);
          }
        }

        // Surviving elements keep their original relative order.
        triangulated_model.elems = pruned_edges;
        DA.SetData(0, triangulated_model);
      }
    }
  }
}
