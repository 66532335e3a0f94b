using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Quadaria.GHopper.Utilities
{
  public class Component_GetCells : GH_Component
  {
    public Component_GetCells()
      : base(
      Properties.Resources._GetCellsFromLines_Quadaria3D_, 
      Properties.Resources._GCFL, 
      Properties.Resources._GetClosedCellsFromASetOfLines,
      CategoryName.name(),
      SubCategoryName.utilities())
    { 
    Hidden = true;
    }

    public override GH_Exposure Exposure
    {
      get
      {
        return GH_Exposure.primary;
      }
    }

    public override Guid ComponentGuid
    {
      get
      {
        return new Guid("{B139FACD-4F77-4DEB-86D2-8D201AACD640}");
      }
    }

    protected override System.Drawing.Bitmap Icon
    {
      get
      {
        return Properties.Resources.GetCellsFromLines;
      }
    }

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddIntegerParameter(Properties.Resources._Connectivity,
                                   Properties.Resources._C,
                                   Properties.Resources._InputConnectivityDiagram,
                                   GH_ParamAccess.tree);
      pManager.AddPointParameter(Properties.Resources._Points,
                                 Properties.Resources._P,
                                 Properties.Resources._PointsOfTheGraph,
                                 GH_ParamAccess.list);
      pManager.AddPlaneParameter(Properties.Resources._Planes,
                                 Properties.Resources._Pl,
                                 Properties.Resources._PlanesAtPointsDefiningTheOrientationForCellRecognition,
                                 GH_ParamAccess.list,
                                 Plane.WorldXY);
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.Register_IntegerParam(Properties.Resources._Cells,
                                     Properties.Resources._C,
                                     Properties.Resources._CellTopology);
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      GH_Structure <GH_Integer> Ctree = new GH_Structure<GH_Integer>();
      List<Point3d> Vlist = new List<Point3d>();
      List<Plane> Alist = new List<Plane>();

      if (!DA.GetDataTree<GH_Integer> ("Connectivity", out Ctree))
        return;

      if (!DA.GetDataList<Point3d> ("Points", Vlist) )
        return;

      if (!DA.GetDataList<Plane>("Planes", Alist) )
        return;

      // Planes are matched to points by index; when fewer planes than points are given, the last
      // plane is repeated. With 5 points and 2 planes, points 2 to 4 all use plane 1.
      int Missing = Vlist.Count - Alist.Count;
      if (Missing > 0)
      {
        for (int i = 0; i<Missing; i++)
        {
          Alist.Add(Alist[Alist.Count - 1]);
        }
      }

      DataTree <int> Clist = new DataTree<int>();
      int CellCount = 0;

      // Branch i of the connectivity tree lists the neighbours of vertex i, so the branch index is
      // used directly as a vertex index into Vlist and Alist.
      for (int i=0; i < Ctree.PathCount; i++)
      {
        for ( int j=0; j < Ctree.Branches[i].Count; j++)
        {
          /*
          ###################################################
          
           Algorithm to extract cyclic list of lines

           - First you get a vertex and a neighbour as a line
           
           - From the next vertex you choose the next vertex with maximum absolute angle

           - From the next vertex you choose the next vertex with maximum absolute angle

           - and so on ...
            
            in case you run in a cul-de-sac you stop

            in case you come back to the first line you stop

            in case it is going on forever you stop

            in case you stop and the result is a cyclic list and if it is not already in the list you keep it in the Outputlist

          ###################################################
          */

          // get the first line to turn around from 
          int FirstVert = i;
          // Each edge i->j is a start line, so every cell is found once per bounding edge and
          // direction; the duplicate checks below keep one copy.
          int SecondVert = Ctree.get_DataList(i)[j].Value;
          
          //list of used vertices
          List<int> VertexList = new List<int>();
          VertexList.Add(FirstVert);
          VertexList.Add(SecondVert);

          bool Dead = false;              // running in a cul de sac
          bool TooLong = false;           // time out  
          bool ClosedCell = false;        // we look for closed cells only

          int Count=0;                    //loopcontrol in case it takes too long

          int FromVert = FirstVert;      
          int ThisVert = SecondVert;
           
          int Neighbour2D1 = -1;          // loop control

          // The walk ends when the chosen neighbour is the start vertex, at a dead end, or after
          // the iteration cap.
          while (( Neighbour2D1 != i ) && (!Dead) && (!TooLong) )
          {
            int FromV = FromVert;
            int ThisV = ThisVert;
            Neighbour2D1 = -1;
            double PeakAngle = 0;

            Vector3d Aver = new Vector3d(
              Vlist[ThisV].X - Vlist[FromV].X,
              Vlist[ThisV].Y - Vlist[FromV].Y,
              Vlist[ThisV].Z - Vlist[FromV].Z
              );

            Vector3d AverBI = new Vector3d(Aver);
            // AverBI is the incoming direction turned a quarter turn about the local plane normal;
            // it tells which side of the incoming line a neighbour lies on.
            AverBI.Rotate(Math.PI / 2, Alist[ThisV].ZAxis);

            // A vertex with one neighbour only leads back where the walk came from, so the walk
            // cannot close through it.
            if (Ctree.Branches[ThisV].Count == 1)   // if cul de sac
            {
              Dead = true;
            } // Dead ends are excluded in loop control

            for (int k = 0; k < Ctree.Branches[ThisV].Count; k++)
            {
              // Going straight back along the incoming line is never a candidate.
              if (Ctree.get_DataList(ThisV)[k].Value != FromV)
              {
                Vector3d Neighbour = new Vector3d(
                  Vlist[Ctree.get_DataList(ThisV)[k].Value].X - Vlist[ThisV].X,
                  Vlist[Ctree.get_DataList(ThisV)[k].Value].Y - Vlist[ThisV].Y,
                  Vlist[Ctree.get_DataList(ThisV)[k].Value].Z - Vlist[ThisV].Z);

                // turning angle between two neighbouring lines can be maximum 2xPI
                // so we look for Angle1 plust Angle2
                // unfortunaely we don't have that just with one dot product
                // so we got to do it sligthly differently
                // Rhino Vector  math. only works with positive angles smaller than PI
                // sum of both angles naturally smaller than 2xPI

                double AD = Math.Min(Vector3d.VectorAngle(Aver, Neighbour, Alist[ThisV]), Vector3d.VectorAngle(Neighbour, Aver, Alist[ThisV]));
                // VectorAngle only returns values up to PI, so the side test against the
                // perpendicular is used to widen the turning angle to a 0..2PI range.
                double AB = Math.Min(Vector3d.VectorAngle(AverBI, Neighbour, Alist[ThisV]), Vector3d.VectorAngle(Neighbour, AverBI, Alist[ThisV]));

                double Angle;
                // if the angle bisecting the the main loop direction and its perpendicular larger then PI then go to the subloop
                // the perpendicular is necessary in case this loop is not run arond 
                if (AB > Math.PI / 2)
                {
                  // One side of the incoming line maps to 0..PI and the other to PI..2PI. Taking
                  // the largest angle then always picks the same turning sense.
                  Angle = Math.PI - AD;
                }
                else
                {
                  Angle = AD + Math.PI;
                }

                if (Angle > PeakAngle)
                {
                  Neighbour2D1 = Ctree.get_DataList(ThisV)[k].Value;
                  PeakAngle = Angle;
                }
              }
            }


            // The check uses IndexOf > 0, so returning to index 0 (the start vertex) is allowed
            // and closes the cell. Revisiting any other vertex means the walk entered a loop that
            // does not include the start.
            if (
               (Neighbour2D1 == -1) ||              // cul de sac
               (VertexList.IndexOf(Neighbour2D1) > 0)) // in case it is running 
            {
              Dead = true;
            }
            else
            {
              if (Neighbour2D1 == i)
              {
                ClosedCell = true;
              }
              else  // move on 
              {
                VertexList.Add(Neighbour2D1);
              }
              FromVert = ThisVert;
              ThisVert = Neighbour2D1;
            }
            
            Count++;
            // This caps the walk at 100000 steps as a hard limit on runtime.
            if (Count > 100000)
            {
              TooLong = true;
            }
          } // while

          if ((!Dead) & (!TooLong) & ClosedCell) // in case it has worked out you have a real winner
          {
            // The cycle is rotated so its smallest vertex comes first. For example, 7,3,5 becomes
            // 3,5,7, so the same cell found from another start edge compares equal.
            List<int> Q = new List<int>(VertexList);
            Q.Sort();
            int A = Q[0];
            int B = VertexList.IndexOf(A);

            List<int> shiftedList = new List<int>();
            foreach (int C in CircularShift(VertexList, B))
            {
              shiftedList.Add(C);            
            }


            bool SIExists = false;
            for (int j1 = 0; j1<CellCount; j1++)
            {
              if (shiftedList.Count == Clist.Branch(j1).Count)
              {


                int j2 = 0;
                bool Unequal=false;
                while (j2 < Clist.Branch(j1).Count)
                {
                  if (Clist.Branch(j1)[j2] != shiftedList[j2])
                  {
                    Unequal = true;
                    break;
                  }
                  j2++;
                }
                if (!Unequal)
                {
                  SIExists = true;
                  break;
                }
              }
            }

            if (!SIExists)
            {
              List<int> shiftedListReversed = new List<int>(shiftedList);
              shiftedListReversed.Reverse();
              shiftedListReversed = new List<int>(CircularShift(shiftedListReversed, shiftedListReversed.Count - 1));

              // This pass compares the reversed cycle, which is the same cell walked in the other
              // direction.
              for (int j1 = 0; j1 < CellCount; j1++)
              {
                if (shiftedListReversed.Count == Clist.Branch(j1).Count)
                {
                  int j2 = 0;
                  bool Unequal = false;
                  while (j2 < Clist.Branch(j1).Count)
                  {
                    if (Clist.Branch(j1)[j2] != shiftedListReversed[j2])
                    {
                      Unequal = true;
                      break;
                    }
                    j2++;
                  }
                  if (!Unequal)
                  {
                    SIExists = true;
                    break;
                  }
                }
              }
            }

            if (!SIExists)
            {
              foreach (int C1 in shiftedList)
              {
                // Each new cell is stored in its own branch {CellCount}, holding its vertex
                // indices in walk order.
                Clist.Add(C1, new GH_Path(CellCount));
              }

              CellCount++;
            }            
          }
        }
      }
      DA.SetDataTree(0, Clist);
    }

    private static T[] CircularShift<T>(IList<T> input, int shift)
    {
      int length = input.Count;
      // A negative shift is wrapped into the range. For example, with length 5 and shift -2, the
      // shift becomes 3.
      if (shift<0) { shift = (shift % length) + length; }

      var buffer = new T[length];
      
      for (int i = 0; i < length; i++)
      {
        buffer[i] = input[(shift + i) % input.Count];
      }

      return buffer;
    }
  }
}
