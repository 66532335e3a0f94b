/*
 * Keeps the per-export registries that give model objects their ETABS identities: numbered element
 * ids per frame and area type, names for sections and materials, the id and story of each built
 * element, one PointRef per distinct position, and stories sorted by rounded elevation. It also
 * classifies elements and maps sections, materials, load directions and curve types to ETABS
 * values. Elevations are rounded to the builder's Settings.DecimalPlaces before any story lookup.
 * ValidateStories and ValidatePointCoordinates assign the final indices the serializer writes, so
 * they must run after all geometry is registered.
 */
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Loads.Beam;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Nodes;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Part partial class of <see cref="EtabsBuilder"/>.
/// <para>Defines functionality for assigning unique keys to objects of the model to be exported into Etabs.</para>
/// </summary>
namespace Quadaria.Exporters.ETABS
{
    internal sealed partial class EtabsBuilder
    {
        private class EtabsMapper
        {
            public EtabsBuilder Builder => builder;

            private EtabsBuilder builder;
            /// <summary>
            /// Counts the ids already handed out, one counter per frame type and one per area type.
            /// </summary>
            private Dictionary<FrameType, int> frameCount = new Dictionary<FrameType, int>();
            private Dictionary<AreaType, int> areaCount = new Dictionary<AreaType, int>();
            /// <summary>
            /// Cache of section and material ids. It is also counted to number unnamed ones.
            /// </summary>
            private Dictionary<CommonObject, string> commonObjectId = new Dictionary<CommonObject, string>();
            private Dictionary<ModelElement, string> elementIdMap = new Dictionary<ModelElement, string>();
            private Dictionary<Point3, PointRef> pointCoordinateReferences = new Dictionary<Point3, PointRef>();
            /// <summary>
            /// Sorted by elevation, so the first and last keys are the lowest and highest stories.
            /// </summary>
            private SortedDictionary<Double, Story> storyReferences = new SortedDictionary<double, Story>();
            private Dictionary<ModelElement, Story> elementStoryAssignments = new Dictionary<ModelElement, Story>();

            public EtabsMapper(EtabsBuilder builder)
            {
                this.builder = builder;
            }

            public void AddPredefinedStory(Story story)
            {
                // The story is stored under its Elevation as given, without the rounding that
                // GetOrAddStory applies.
                storyReferences.Add(story.Elevation, story);
            }

            public FrameType ClassifyElement(Node startNode, Node endNode, out Boolean shouldFlip)
            {
                FrameType frameType = FrameType.BRACE;
                shouldFlip = false;

                var direction = endNode.pos - startNode.pos;
                direction.Unitize();

                double dot = Vector3.DotProduct(direction, Vector3.UnitZ);
                // A member pointing downward is flagged, so the caller can make its start the
                // lower end.
                if (dot < 0.0)
                {
                    shouldFlip = true;
                }

                dot = Math.Abs(dot); //flipped ones are also vertical
                // The comparison is exact. An absolute dot of 1 gives a column, 0 gives a beam and
                // anything in between a brace, so direction (0.6, 0, 0.8) is a brace, as is a
                // member tilted only by a rounding error.
                if (dot == 1.0)
                {
                    //vertical beams mean they are columns
                    frameType = FrameType.COLUMN;
                }
                else if (dot == 0.0)
                {
                    // zero dot product means beams
                    frameType = FrameType.BEAM;
                }

                return frameType;
            }

            public AreaType ClassifyElement(Model model, ModelMembrane membrane)
            {
                AreaType areaType = AreaType.FLOOR;
                // Uses local axis index 2 of the membrane's first finite element, so that one
                // element decides the type of the whole membrane.
                var nodeA = membrane.localCoSys(model.febmodel.element(membrane.fe_ind_begin))[2];

                var z_dot = Math.Abs(Vector3.DotProduct(nodeA, Vector3.UnitZ));
                // Only an exactly horizontal axis, with dot 0, makes a wall: axis (1, 0, 0) gives
                // PANEL and (0, 0, 1) gives FLOOR. AREA is never returned here.
                if (z_dot == 0.0)
                {
                    areaType = AreaType.PANEL;
                }

                return areaType;
            }

            public AreaSectionType MapAreaSectionType(AreaType areaType)
            {
                switch (areaType)
                {
                    case AreaType.AREA:
                    case AreaType.FLOOR:
                        return AreaSectionType.Slab;
                    case AreaType.PANEL:
                        return AreaSectionType.Wall;
                    default:
                        break;
                }

                // Reached only for a value outside the three defined members; it logs an error and
                // falls back to Slab.
                builder.AddError($"Failed to map area section to area type {areaType}");
                return AreaSectionType.Slab;
            }

            public FrameSectionShape MapFrameSectionShape(CroSec_Beam croSec)
            {
                switch (croSec)
                {
                    case CroSec_Circle crosec:
                        var outerHeight = crosec.getHeight();
                        // A circle whose thickness equals half its height is solid. Height 0.2
                        // with thick 0.1 gives Steel_Rod, while thick 0.01 gives Steel_Pipe.
                        if (Math.Abs(crosec.thick - outerHeight * 0.5) > Double.Epsilon) // has internal diameter
                        {
                            return FrameSectionShape.Steel_Pipe;
                        }
                        else
                        {
                            return FrameSectionShape.Steel_Rod;
                        }
                    case CroSec_Trapezoid crosec:
                        return FrameSectionShape.Concrete_Trapezoid;
                    case CroSec_Box crosec:
                        return FrameSectionShape.Steel_Tube;
                    case CroSec_T crosec:
                        return FrameSectionShape.Steel_Tee;
                    case CroSec_I crosec:
                        return FrameSectionShape.Steel_I;
                    default:
                        break;
                }

                return FrameSectionShape.General;
            }

            public String MapLoadDirection(LoadOrientation orientation, LoadDirection direction)
            {
                string n = null;
                switch (direction)
                {
                    case LoadDirection.X:
                        // Local X, Y and Z map to ETABS directions 1, 3 and 2, the other
                        // orientations to X, Y and GRAV. Projected loads get "PROJ" added.
                        n = orientation == LoadOrientation.local ? "1" : "X";
                        break;
                    case LoadDirection.Y:
                        n = orientation == LoadOrientation.local ? "3" : "Y";
                        break;
                    case LoadDirection.Z:
                        n = orientation == LoadOrientation.local ? "2" : "GRAV";
                        break;
                }

                // Projected global Z, for example, becomes "GRAVPROJ". For a direction outside X,
                // Y and Z, n stays null, and a projected load then yields "PROJ" alone.
                if (orientation == LoadOrientation.proj)
                {
                    n += "PROJ";
                }

                return n;
            }

            /// <summary>
            /// In the global orientation only the Z direction is negated (−1). In other cases the
            /// value is kept.
            /// </summary>
            public Double MapLoadValue(LoadOrientation orientation, LoadDirection direction)
            {
                int m = 1;
                switch (direction)
                {
                    case LoadDirection.X:
                        m = 1;
                        break;
                    case LoadDirection.Y:
                        m = 1;
                        break;
                    case LoadDirection.Z:
                        m = orientation == LoadOrientation.global ? -1 : 1;
                        break;
                }
                // The result is only a factor for the caller to multiply with a load value; the
                // load itself is not passed in.
                return m;
            }

            public MaterialType MapMaterialType(MaterialFamily materialFamily)
            {
                switch (materialFamily)
                {
                    case MaterialFamily.Aluminum:
                        return MaterialType.Aluminum;
                    case MaterialFamily.Steel:
                        return MaterialType.Steel;
                    case MaterialFamily.ReinfSteel:
                        return MaterialType.Rebar;
                    case MaterialFamily.Concrete:
                    case MaterialFamily.LightweightConcrete:
                        return MaterialType.Concrete;
                    default:
                        return MaterialType.Other;
                }
            }

            public String MapCurveType(CurveSpanType curveType)
            {
                switch (curveType)
                {
                    case CurveSpanType.Line:
                        return "Straight Line";
                    case CurveSpanType.Arc:
                        return "Circular Curve";
                    case CurveSpanType.Circle:
                        return "Circular Curve";
                    case CurveSpanType.Bezier:
                        return "Bezier Curve";
                    default:
                        return null;
                }
            }

            public String NewElementId(FrameType frameType)
            {
                int value;

                // Each call takes the next number of its type: the first beam gets "B1" and the
                // third "B3", while the first column still gets "C1".
                if (this.frameCount.TryGetValue(frameType, out value))
                {
                    value += 1;
                    this.frameCount[frameType] = value;
                }
                else
                {
                    value = 1;
                    this.frameCount[frameType] = value;
                }

                switch (frameType)
                {
                    case FrameType.BEAM:
                        return "B" + value;
                    case FrameType.BRACE:
                        return "D" + value;
                    case FrameType.COLUMN:
                        return "C" + value;
                    default:
                        throw new Exception($"Failed to retrieve element id for {frameType}.");
                }
            }

            public String NewElementId(AreaType areaType)
            {
                int value;

                if (this.areaCount.TryGetValue(areaType, out value))
                {
                    value += 1;
                    this.areaCount[areaType] = value;
                }
                else
                {
                    value = 1;
                    this.areaCount[areaType] = value;
                }

                switch (areaType)
                {
                    case AreaType.AREA:
                        return "A" + value;
                    case AreaType.FLOOR:
                        return "F" + value;
                    case AreaType.PANEL:
                        return "W" + value;
                    default:
                        throw new Exception($"Failed to retrieve id for {areaType}.");
                }
            }

            public String GetElementId(CommonObject commonObject)
            {
                String value;
                // Ids are cached per object, so a section or material keeps the id from its first
                // lookup.
                if (commonObjectId.TryGetValue(commonObject, out value))
                {
                    return value;
                }

                switch (commonObject)
                {
                    case CroSec crosec:
                        {
                            
                            if (String.IsNullOrEmpty(crosec.name))
                            {
                                // Counts every section registered so far, named ones included, so
                                // after two sections the first unnamed one becomes "CS3".
                                var count = commonObjectId.Keys.OfType<CroSec>().Count();
                                value = $"CS{count + 1}";
                            }
                            else
                            {
                                // A name is used as it stands, so two different sections with the
                                // same name get the same id.
                                value = crosec.name;
                            }
                        }
                        break;
                    case FemMaterial material:
                        {
                           
                            if (String.IsNullOrEmpty(material.name))
                            {
                                // Materials are numbered from zero: with no material registered
                                // yet, an unnamed one becomes "MAT0".
                                var count = commonObjectId.Keys.OfType<FemMaterial>().Count();
                                value = $"MAT{count}";
                            }
                            else
                            {
                                value = material.name;
                            }
                        }
                        break;
                    default:
                        // Other types are not cached, so each lookup logs the error again and
                        // returns null.
                        builder.AddError($"Failed to retrieve id for {commonObject.GetType().Name}.");
                        return null;
                }

                commonObjectId[commonObject] = value;

                return value;
            }

            public String GetElementId(ModelElement element)
            {
                String value;
                if (elementIdMap.TryGetValue(element, out value))
                {
                    return value;
                }

                // Elements get ids only through StoreElementId. An element that was never stored
                // logs an error and yields null.
                builder.AddError($"Failed to retrieve id for element: {element.ind}.");
                return null;
            }

            public Story GetElementStory(ModelElement element)
            {
                // The dictionary indexer throws KeyNotFoundException for an element with no stored
                // story.
                return elementStoryAssignments[element];
            }

            public PointRef GetOrAddPoint(Point3 point)
            {
                // Positions are matched by Point3 key equality without rounding, and equal keys
                // share one PointRef.
                if (!pointCoordinateReferences.TryGetValue(point, out PointRef pointRef))
                {
                    pointRef = new PointRef() { Position = point };
                    pointCoordinateReferences.Add(point, pointRef);
                }

                return pointRef;
            }

            public Story GetNextStoryAbove(Double height)
            {
                height = Math.Round(height, builder.Settings.DecimalPlaces);
                // Finds the lowest story strictly above the rounded height, or null when no story
                // is higher.
                return storyReferences.Where(x => x.Key > height).Select(x => x.Value).FirstOrDefault();
            }

            public Story GetOrAddStory(Double elevation)
            {
                // Trace with DecimalPlaces 3, stories at 0 and 3, and GenerateStories off. 3.0001
                // rounds to 3 and returns that story, and 1.5 lies in range and snaps to the story
                // at 3. 4.2 lies outside the range and creates a story at 4.2, widening the range.
                elevation = Math.Round(elevation, builder.Settings.DecimalPlaces);
                if (storyReferences.TryGetValue(elevation, out Story story))
                {
                    return story;
                }

                // Even if the setting is set to fix geometry, still create a story if the point is outside of any story
                if (!IsInStoryRange(elevation))
                {
                    // With no stories yet, every elevation counts as outside the range, so the
                    // first lookup always creates a story.
                    story = new Story() { Elevation = elevation };
                    storyReferences.Add(elevation, story);
                    return story;
                }

                if (builder.Settings.GenerateStories)
                {
                    story = new Story() { Elevation = elevation };
                    storyReferences.Add(elevation, story);
                    return story;
                }

                // Here the elevation lies inside the range but not on a story, so a higher story
                // always exists and the result is not null.
                return GetNextStoryAbove(elevation);
            }

            public IList<PointRef> GetPointCoordinates()
            {
                return this.pointCoordinateReferences.Values.ToList();
            }

            public Boolean IsAtStory(Double elevation)
            {
                elevation = Math.Round(elevation, builder.Settings.DecimalPlaces);
                return storyReferences.ContainsKey(elevation);
            }

            public Boolean IsInStoryRange(Double elevation)
            {
                elevation = Math.Round(elevation, builder.Settings.DecimalPlaces);
                // An empty story set counts as having no range.
                return storyReferences.Count > 0 && elevation >= storyReferences.Keys.First() && elevation <= storyReferences.Keys.Last();
            }

            public void StoreElementId(ModelElement element, String elementId)
            {
                elementIdMap[element] = elementId;
            }

            public void StoreElementStory(ModelElement element, Story story)
            {
                elementStoryAssignments[element] = story;
            }

            public IList<Story> ValidateStories()
            {
                var index = 0;
                foreach (KeyValuePair<double, Story> kvp in storyReferences)
                {
                    // Indices run from 0 at the lowest elevation upward, but the list is returned
                    // highest first, the order of the stories table.
                    kvp.Value.Index = index++;
                }

                return storyReferences.Select(kvp => kvp.Value).OrderByDescending(s => s.Index).ToList();
            }

            public IList<PointRef> ValidatePointCoordinates()
            {
                var pointCoordinateLimits = new Dictionary<PointRef, Int32>();

                // Points are numbered in X order, then Y, then Z.
                IOrderedEnumerable<PointRef> ordered = this.GetPointCoordinates().OrderBy(p => p.Position.X).ThenBy(p => p.Position.Y).ThenBy(p => p.Position.Z);

                var index = 1;
                foreach (PointRef pointCoordinate in ordered)
                {
                    // A point whose rounded Z is exactly a story elevation is stored with Z set to
                    // 0 and WriteZ off, so WritePoint writes only its X and Y. Every other point
                    // keeps its Z.
                    var nonSingleton = !this.IsAtStory(pointCoordinate.Position.Z);
                    pointCoordinate.Position = nonSingleton ? pointCoordinate.Position : new Quadaria.Geometry.Point3(pointCoordinate.Position.X, pointCoordinate.Position.Y, 0);

                    // A PointRef already in pointCoordinateLimits keeps its index, and a new one
                    // gets the next number, starting at 1.
                    if (!pointCoordinateLimits.TryGetValue(pointCoordinate, out index))
                    {
                        index = pointCoordinateLimits.Count + 1;
                        pointCoordinateLimits.Add(pointCoordinate, index);
                    }

                    pointCoordinate.Index = index;
                    pointCoordinate.WriteZ = nonSingleton;
                }

                return pointCoordinateLimits.Keys.OrderBy(p => p.Index).ToList();
            }
        }
    }
}
