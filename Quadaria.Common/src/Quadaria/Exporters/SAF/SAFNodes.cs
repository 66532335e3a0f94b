/*
 * Maps model coordinates to SAF point-connection names and emits only the points that were
 * referenced. The constructor builds a snapping tree over model node positions and element builder
 * data. Callers then turn positions or indices into names with getVertexName, which flags tree
 * vertices for output or queues unmatched points. Export must run after those calls, so that every
 * flagged vertex and every queued point becomes an ExcelStructuralPointConnection in meters, and
 * GetResult hands back what was collected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Nodes;
using Quadaria.Utilities;
using SAF.DataAccess.Models.Interfaces;
using SAF.DataAccess.Models.StructuralElements;
using UnitsNet.Units;

namespace Quadaria.Exporters.SAF
{
    public class SAFNodes : IExportElements<IExcelModuleObject>
    {
        private const string PrefixNode = "N";
        /// <summary>
        /// Points that snapped to no tree vertex; the one at list index k is named
        /// N(nodeInds_.Count + k), after all tree-derived names.
        /// </summary>
        private List<Point3> extraPoints = new List<Point3>();
        private feb.NKDTreeDupli pointTree_;
        private feb.VectIndexes nodeInds_;
        private List<IExcelModuleObject> excelNodes = new List<IExcelModuleObject>();
        private List<bool> exportVertex_;
        private double limitDist_;
        private MessageLogger logger;

        public SAFNodes(Model model, MessageLogger logger, double limitDist)
        {
            this.limitDist_ = limitDist;
            this.logger = logger;

            // model points
            ModelBuilder.CreateNodeKdTree(model.nodes.Count + model.elems.Count * 3, limitDist, 0,
              from i in model.nodes
              select i.pos,
              from i in model.elems
              select i.BuilderElement(),
              out this.nodeInds_, out this.pointTree_);

            // One flag per entry of nodeInds_, all false until a getVertexName call marks a
            // vertex; Export writes out only flagged ones.
            this.exportVertex_ = new List<bool>(this.nodeInds_.Count);
            for (var i = 0; i < this.nodeInds_.Count; i++)
            {
                this.exportVertex_.Add(false);
            }
        }

        public List<int> getVertexInds(List<Point3> positions)
        {
            var nodesInd = new List<int>(positions.Count);

            // surface points
            foreach (var pos in positions)
            {
                // Positions that snap to nothing are dropped, so the returned list can be shorter
                // than positions and its entries no longer line up with them by index.
                int ind = pointTree_.snapIndex_minConnect(pos.X,
                                                           pos.Y,
                                                           pos.Z, limitDist_);
                if (ind != -1)
                {
                    nodesInd.Add(ind);
                }
            }

            return nodesInd;
        }

        public string getVertexName(Point3 pos)
        {
            int ind = pointTree_.snapIndex_minConnect(pos.X, pos.Y, pos.Z, limitDist_);
            if (ind != -1)
            {
                exportVertex_[nodeInds_[ind]] = true;
                return PrefixNode + nodeInds_[ind];
            }

            // Each unmatched call appends, so the same unmatched point passed twice becomes two
            // entries with two names. With 10 entries in nodeInds_, the first extra point is N10
            // and the second N11.
            extraPoints.Add(pos);

            return PrefixNode + (nodeInds_.Count + extraPoints.Count - 1);
        }

        public string getVertexName(int ind)
        {
            exportVertex_[ind] = true;
            return PrefixNode + nodeInds_[ind];
        }

        public bool exportVertex(int ind)
        {
            return exportVertex_[ind];
        }

        public void Export()
        {
            // units
            var conversions = UnitsConversionFactory.Conv();
            var unitConversion = conversions.InOutConversion;
            // Factor from model length units to meters, found by converting 1.0; every coordinate
            // is multiplied by it.
            var to_m = unitConversion["m"].toUnit(1.0);

            for (int i = 0; i < exportVertex_.Count; ++i)
            {
                if (exportVertex_[i])
                {
                    var vert = pointTree_.point(i);
                    Vector3 scaledPt = vert.Convert() * to_m;
                    this.excelNodes.Add(new ExcelStructuralPointConnection()
                    {
                        Name = PrefixNode + nodeInds_[i],
                        X = new(scaledPt.X, LengthUnit.Meter),
                        Y = new(scaledPt.Y, LengthUnit.Meter),
                        Z = new(scaledPt.Z, LengthUnit.Meter),
                    });
                }
            }

            // Extra points follow the flagged vertices and use the same numbering that
            // getVertexName handed out, so names already given to callers match the exported
            // points.
            for (var i = 0; i < extraPoints.Count; i++)
            {
                var pt = extraPoints[i] * to_m;
                this.excelNodes.Add(new ExcelStructuralPointConnection()
                {
                    Name = PrefixNode + (nodeInds_.Count + i),
                    X = new(pt.X, LengthUnit.Meter),
                    Y = new(pt.Y, LengthUnit.Meter),
                    Z = new(pt.Z, LengthUnit.Meter),
                });
            }
        }

        public IReadOnlyCollection<IExcelModuleObject> GetResult()
        {
            // Returns the internal list itself, which grows each time Export runs.
            return this.excelNodes;
        }
    }
}
