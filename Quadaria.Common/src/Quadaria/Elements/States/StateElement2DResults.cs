/*
 * Maps result names to Element2DResultOption values and groups the options by where they apply: on
 * vertices, on feb nodes, on element layers, or as feb surface tags.
 * StateElement2DNodal.GetResults uses nodalResults to read displacements from node states and
 * febSurfaceResultTags to request surface results from the feb mesh. StateElement2DResultsPosition
 * bundles an option with a layer index and a relative height. It serves as the dictionary key for
 * cached result lists, with value equality over all three fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using feb;

namespace Quadaria.Elements.States
{
    public class StateElement2DResults
    {
        /// <summary>
        /// Names of results available
        /// </summary>
        public static IEnumerable<string> resultNames()
        {
            // Names come out in list order, including None.
            return resultNameOptions.Select(i => i.Item1);
        }

        public static bool TryFindResultOption(string resultName, out Element2DResultOption resultOption)
        {
            // The HashSet check skips the linear First scan for unknown names, and since names are
            // unique, First finds the single match. "None" is a listed name, so it returns true
            // with None, the same option written on failure; callers must check the return value.
            if (NamesSet.Contains(resultName))
            {
                var result = resultNameOptions.First(i => i.Item1 == resultName);
                resultOption = result.Item2;
                return true;
            }
            resultOption = Element2DResultOption.None;
            return false;
        }

        /// <summary>
        /// "Util" maps to UtilSigned and "SigV" to SigVSigned, while the Abs names give the
        /// absolute versions. The list is public and mutable, but entries added later are not seen
        /// by NamesSet, which is built once when the type initializes.
        /// </summary>
        public static List<System.Tuple<string, Element2DResultOption>> resultNameOptions =
            new List<System.Tuple<string, Element2DResultOption>>
            {
                new System.Tuple<string, Element2DResultOption>("TransX", Element2DResultOption.TransX),
                new System.Tuple<string, Element2DResultOption>("TransY", Element2DResultOption.TransY),
                new System.Tuple<string, Element2DResultOption>("TransZ", Element2DResultOption.TransZ),
                new System.Tuple<string, Element2DResultOption>("Trans", Element2DResultOption.Trans), 

                new System.Tuple<string, Element2DResultOption>("RotX", Element2DResultOption.RotX),
                new System.Tuple<string, Element2DResultOption>("RotY", Element2DResultOption.RotY),
                new System.Tuple<string, Element2DResultOption>("RotZ", Element2DResultOption.RotZ),
                new System.Tuple<string, Element2DResultOption>("Rot", Element2DResultOption.Rot),

                new System.Tuple<string, Element2DResultOption>("Util", Element2DResultOption.UtilSigned),
                new System.Tuple<string, Element2DResultOption>("UtilAbs", Element2DResultOption.UtilAbs),
                new System.Tuple<string, Element2DResultOption>("Eps1", Element2DResultOption.Eps1),
                new System.Tuple<string, Element2DResultOption>("Eps2", Element2DResultOption.Eps2),
                new System.Tuple<string, Element2DResultOption>("Sig1", Element2DResultOption.Sig1),
                new System.Tuple<string, Element2DResultOption>("Sig2", Element2DResultOption.Sig2),
                new System.Tuple<string, Element2DResultOption>("SigV", Element2DResultOption.SigVSigned),
                new System.Tuple<string, Element2DResultOption>("SigVAbs", Element2DResultOption.SigVAbs),

                new System.Tuple<string, Element2DResultOption>("M1", Element2DResultOption.M1),
                new System.Tuple<string, Element2DResultOption>("M2", Element2DResultOption.M2),
                new System.Tuple<string, Element2DResultOption>("NRes", Element2DResultOption.NRes),
                new System.Tuple<string, Element2DResultOption>("MRes", Element2DResultOption.MRes),
                new System.Tuple<string, Element2DResultOption>("VRes", Element2DResultOption.VRes),

                new System.Tuple<string, Element2DResultOption>("None", Element2DResultOption.None)
            };

        /// <summary>
        /// Element2DResultOption options applicable on element vertices
        /// </summary>
        public static HashSet<Element2DResultOption> vertexResults = new HashSet<Element2DResultOption>
        {
            Element2DResultOption.TransX,
            Element2DResultOption.TransY,
            Element2DResultOption.TransZ,
            Element2DResultOption.Trans,
            
            Element2DResultOption.RotX,
            Element2DResultOption.RotY,
            Element2DResultOption.RotZ,
            Element2DResultOption.Rot,

            Element2DResultOption.UtilSigned,
            Element2DResultOption.UtilAbs,
            Element2DResultOption.Eps1,
            Element2DResultOption.Eps2,
            Element2DResultOption.Sig1,
            Element2DResultOption.Sig2,
            Element2DResultOption.SigVSigned,
            Element2DResultOption.SigVAbs,

            Element2DResultOption.M1,
            Element2DResultOption.M2,
            Element2DResultOption.NRes,
            Element2DResultOption.MRes,
            Element2DResultOption.VRes

        };

        /// <summary>
        /// Element2DResultOption options applicable to feb nodes
        /// </summary>
        public static HashSet<Element2DResultOption> nodalResults = new HashSet<Element2DResultOption>
        {
            Element2DResultOption.TransX,
            Element2DResultOption.TransY,
            Element2DResultOption.TransZ,
            Element2DResultOption.Trans,
            
            Element2DResultOption.RotX,
            Element2DResultOption.RotY,
            Element2DResultOption.RotZ,
            Element2DResultOption.Rot
        };

        /// <summary>
        /// Element2DResultOption options applicable on "element-layers"
        /// </summary>
        public static HashSet<Element2DResultOption> layerResults = new HashSet<Element2DResultOption>
        {
            Element2DResultOption.UtilSigned,
            Element2DResultOption.UtilAbs,
            Element2DResultOption.Eps1,
            Element2DResultOption.Eps2,
            Element2DResultOption.Sig1,
            Element2DResultOption.Sig2,
            Element2DResultOption.SigVSigned,
            Element2DResultOption.SigVAbs
        };

        /// <summary>
        /// Links options to feb surface tags for the surface branch of GetResults; displacement
        /// options are absent because they are read from node states. SigVAbs maps to the plain
        /// sigV tag, while SigVSigned maps to sigV_signed.
        /// </summary>
        public static Dictionary<Element2DResultOption, SurfaceResultTag> febSurfaceResultTags = new Dictionary<Element2DResultOption, SurfaceResultTag>
        {
            {Element2DResultOption.UtilSigned, SurfaceResultTag.util_signed},
            {Element2DResultOption.Eps1, SurfaceResultTag.eps1},
            {Element2DResultOption.Eps2, SurfaceResultTag.eps2},
            {Element2DResultOption.Sig1, SurfaceResultTag.sig1},
            {Element2DResultOption.Sig2, SurfaceResultTag.sig2},
            {Element2DResultOption.SigVSigned, SurfaceResultTag.sigV_signed},
            {Element2DResultOption.SigVAbs, SurfaceResultTag.sigV},
            {Element2DResultOption.M1, SurfaceResultTag.m1},
            {Element2DResultOption.M2, SurfaceResultTag.m2},
            {Element2DResultOption.NRes, SurfaceResultTag.nRes},
            {Element2DResultOption.MRes, SurfaceResultTag.mRes},
            {Element2DResultOption.VRes, SurfaceResultTag.vRes}
        };
        /// <summary>
        /// Must stay below resultNameOptions: static initializers run in textual order, and placed
        /// above it the list would still be null, so type initialization would fail.
        /// </summary>
        private static readonly HashSet<string> NamesSet = new HashSet<string>(resultNameOptions.Select(i => i.Item1));

    }

    public class StateElement2DResultsPosition : IEquatable<StateElement2DResultsPosition>
    {
        /// <summary>
        /// LayerInd and ZRel take part in equality even for displacement options, which do not use
        /// them.
        /// </summary>
        public readonly int LayerInd;
        public readonly double ZRel;
        public readonly Element2DResultOption ResultOption;

        public StateElement2DResultsPosition(Element2DResultOption resultOption, int layerInd = 0, double zRel = 0.0)
        {
            LayerInd = layerInd;
            ZRel = zRel;
            ResultOption = resultOption;
        }

        /// <summary>
        /// Copies all three fields; a null argument throws NullReferenceException.
        /// </summary>
        public StateElement2DResultsPosition(StateElement2DResultsPosition resultsPosition)
        {
            LayerInd = resultsPosition.LayerInd;
            ZRel = resultsPosition.ZRel;
            ResultOption = resultsPosition.ResultOption;
        }

        public bool Equals(StateElement2DResultsPosition other)
        {
            if (other == null) return false;
            // ZRel is compared with ==, so only exactly equal doubles match, and a NaN ZRel never
            // equals anything, itself included, so cache lookups with it miss.
            return LayerInd == other.LayerInd && ZRel == other.ZRel && ResultOption == other.ResultOption;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // The as cast also accepts derived types, which are compared only on these three
            // fields.
            var stateElement2DResultsPosition = obj as StateElement2DResultsPosition;
            return stateElement2DResultsPosition != null && Equals(stateElement2DResultsPosition);
        }

        public override int GetHashCode()
        {
            // Hashes the same three fields Equals compares, so equal positions give equal hash
            // codes as dictionary keys require.
            return new System.Tuple<int, double, Element2DResultOption>(LayerInd, ZRel, ResultOption).GetHashCode();
        }
    }
}
