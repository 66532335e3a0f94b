/*
 * Holds the display options of a model and turns them into renderable geometry. ModelDisp groups a
 * BasicDisplay, a ShellDisplay and a BeamDisplay; all four are DataContract-serializable, and each
 * Clone copies nested objects, arrays and lists instead of sharing them. The collect methods pick
 * a results visitor from the flags and let the model pass its elements through it with
 * visitElements or accept. They then ask the visitor to write meshes, curves, vectors or legend
 * entries into lists the caller supplies. Result visitors are created only once
 * model.displacementsReady() is true, while cross-section colouring and plain geometry need no
 * results. setVisibility and setVisibleLoadCase prepare the is_visible flags and the load-case
 * index that the drawing code later reads.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using Rhino.Geometry;

using feb;
using Quadaria.Results;
using Quadaria.Elements;
using Quadaria.Utilities;

namespace Quadaria.Models
{
    /// <summary>
    /// Contains the bool and numeric settings that influence the way 
    /// shell elements are rendered
    /// </summary>
    [DataContract]
    [Serializable]
    public class ShellDisplay : ICloneable
    {
        /// <summary>
        /// Passed as the layer position to the principal stress and strain visitors in
        /// collectRenderedShellMesh and collectPrincStress.
        /// </summary>
        [DataMember]
        public double layerPosition = 0;
        [DataMember]
        public bool eps1Color = false;
        [DataMember]
        public bool eps2Color = false;
        [DataMember]
        public bool sig1Color = false;
        [DataMember]
        public bool sig2Color = false;
        [DataMember]
        public bool sigVColor = false;
        [DataMember]
        public bool displayCrosssection = false;
        [DataMember]
        public bool displayUtilization = false;
        [DataMember]
        public bool displayResDisp = false;
        [DataMember]
        public bool epsPrinc = false;
        [DataMember]
        public bool sigPrinc = false;
        [DataMember]
        public double localAxisScale = 1;

        /// <summary>
        /// MemberwiseClone is enough here because every field is a double or bool, so the copy
        /// shares no state with the original.
        /// </summary>
        public Object Clone()
        {
            ShellDisplay copy = (ShellDisplay)this.MemberwiseClone();
            return copy;
        }
    }

    [DataContract]
    [Serializable]
    public class BeamDisplay : ICloneable
    {
        /// <summary>
        /// One flag per cross-section force component, indices 0 to 5; collectCroSecForceOutput
        /// handles only the lowest-index flag that is set.
        /// </summary>
        [DataMember]
        public bool[] displayCroSecForces = new bool[6];
        [DataMember]
        public double croSecForcesScale = 1;
        [DataMember]
        public bool displayCroSecForcesNumbers = false;
        [DataMember]
        public bool fillCSF = false;
        [DataMember]
        public bool displayCrosssection = false;
        [DataMember]
        public bool displayStress = false;
        [DataMember]
        public bool displayUtilization = false;
        [DataMember]
        public int elementSectNumber = 2;
        [DataMember]
        public int nCroSecFaces = 2;
        [DataMember]
        public bool displayResDisp = false;

        public Object Clone()
        {
            BeamDisplay copy = (BeamDisplay)this.MemberwiseClone();
            // The array is cloned separately because MemberwiseClone would leave both copies
            // toggling the same six flags.
            copy.displayCroSecForces = (bool[])displayCroSecForces.Clone();
            return copy;
        }
    }

    [DataContract]
    [Serializable]
    public class BasicDisplay : ICloneable
    {
        /// <summary>
        /// Ids of the elements to show; an empty list makes setVisibility show every element and
        /// node.
        /// </summary>
        [DataMember]
        public List<string> visible_elem_ids = new List<string>();
        [DataMember]
        public bool displayDisp = true;
        /// <summary>
        /// Effective displacement scale, not serialized: 0 while displayDisp is off, otherwise the
        /// slider value, so the slider setting survives the toggle; e.g. slider 5 with displayDisp
        /// false yields 0.
        /// </summary>
        public double dispScale
        {
            get
            {
                if (!displayDisp)
                    return 0.0;
                return dispScale_sliderSetting;
            }
        }
        [DataMember]
        public double dispScale_sliderSetting = 1;
        [DataMember]
        public double maxSectLength = 1;
        [DataMember]
        public bool displayReact = false;
        [DataMember]
        public bool displayLocalAxes = false;
        [DataMember]
        public bool displayNodeTags = false;
        [DataMember]
        public bool displayElemTags = false;
        [DataMember]
        public bool displayElemID = false;
        [DataMember]
        public bool displayCSType = false;
        [DataMember]
        public bool displayMatType = false;
        [DataMember]
        public bool displayEccent = false;
        [DataMember]
        public bool displayLoadNums = false;
        [DataMember]
        public bool displayStrain = false;
        [DataMember]
        public bool displayNIINums = false;
        [DataMember]
        public double reactScale = 1;
        [DataMember]
        public double jointsScale = 1;
        [DataMember]
        public double loadScale = 0.2;
        [DataMember]
        public double supportScale = 0.2;
        [DataMember]
        public double localAxisScale = 1;
        [DataMember]
        public bool displayLoad = true;
        [DataMember]
        public bool displaySupport = true;
        [DataMember]
        public bool displayJoints = true;
        [DataMember]
        public bool displayElements = true;
        /// <summary>
        /// Written by setVisibleLoadCase in ModelDisp and exposed read-only through
        /// visibleLoadCase; -1 stands for superimposing all load cases, as the error text there
        /// states.
        /// </summary>
        [DataMember]
        public int _visibleLoadCase = 0;
        public int visibleLoadCase
        {
            get
            {
                return _visibleLoadCase;
            }
        }

        /// <summary>
        /// Colour range handed to the shell and beam result visitors; BeamsCroSec is the one
        /// visitor here built without it.
        /// </summary>
        [DataMember]
        public ResultsRenderLimits resRenderRange = new ResultsRenderLimits();
        [DataMember]
        public List<Color> plotColors = new List<Color>();

        public Object Clone()
        {
            BasicDisplay copy = (BasicDisplay)this.MemberwiseClone();
            // Lists are rebuilt instead of shared; Color is a value type, so the new colour list
            // holds independent entries, and resRenderRange is copied through its own Clone.
            copy.visible_elem_ids =
              new List<string>(this.visible_elem_ids);
            copy.plotColors = new List<Color>(this.plotColors);
            copy.resRenderRange = (ResultsRenderLimits)this.resRenderRange.Clone();
            return copy;
        }
    }

    [DataContract]
    [Serializable]
    public class ModelDisp : ICloneable
    {
        [DataMember]
        public BasicDisplay basic = new BasicDisplay();
        [DataMember]
        public ShellDisplay shell = new ShellDisplay();
        [DataMember]
        public BeamDisplay beam = new BeamDisplay();

        [DataMember]
        public bool modelView = false;
        [DataMember]
        public bool shellView = false;
        [DataMember]
        public bool beamView = false;

        /// <summary>
        /// Create a deep copy of the object
        /// </summary>
        /// <returns>An object of type ModelDisp</returns>
        public Object Clone()
        {
            // MemberwiseClone copies the three view flags, then the three setting objects are
            // replaced by their clones so the copy does not share them with this instance.
            ModelDisp copy = (ModelDisp)this.MemberwiseClone();
            copy.shell = (ShellDisplay)this.shell.Clone();
            copy.beam = (BeamDisplay)this.beam.Clone();
            copy.basic = (BasicDisplay)this.basic.Clone();
            return copy;
        }

        /// <summary>
        /// Sets the displayed load-case index (drop down takes precedence over input)
        /// </summary>
        /// <param name="visibleLC_dropDown">Index of load-case selected in drop down in toolbar</param>
        /// <param name="visibleLC_inputPlug">Index connected to input plug GH_Quadaria_Toolkit</param>
        /// <param name="model">Current FE model</param>
        public void setVisibleLoadCase(int visibleLC_dropDown, int visibleLC_inputPlug, Model model)
        {
            // The two indices are added, not chosen between, and the sum is floored at -1; e.g.
            // drop-down 2 plus plug 1 gives 3, which throws when model.numLC is 3 because the
            // highest valid index is 2, while -1 plus -1 gives -2 and becomes -1. The value is
            // stored before the range check, so after the exception basic holds the out-of-range
            // index.
            basic._visibleLoadCase = Math.Max(-1, (visibleLC_dropDown + visibleLC_inputPlug));  // by default load-case 0 is displayed
            if (basic._visibleLoadCase > model.numLC - 1)
                throw new Exception("Index of visible load-case is out of range. \nMust be < number of load-cases minus 1, \nbecause load-case index starts at 0 (-1 means superimpose all load-cases)." +
                  "\nBe aware of the fact that the load-case index results from adding " +
                  "\n'LC-Index' (which is " + visibleLC_inputPlug + ") and the index selected via " +
                  "\nthe Load-Case-Selection drop down menu (which is " + visibleLC_dropDown + "). " +
                  "\nThis sums up to a resulting load-case index of " + basic.visibleLoadCase);
        }


        /// <summary>
        /// function that triggers render-mesh collection from model elements
        /// </summary>
        public void collectRenderedShellMesh(Model model, List<Mesh> meshes, ref List<string> legend_tags, ref List<Color> legend_colors)
        {
            MeshResultsVisitor cur_vis = null;

            if (model.displacementsReady())
            {
                // Only one visitor is chosen, and the order of tests sets priority: with sig1Color
                // and displayUtilization both on, sig1 colouring wins.
                if (shell.sig1Color)
                    cur_vis = new ShellsPrincipalSigEpsMesh(model, basic.resRenderRange, feb.SurfaceResultTag.sig1, shell.layerPosition);
                else if (shell.sig2Color)
                    cur_vis = new ShellsPrincipalSigEpsMesh(model, basic.resRenderRange, feb.SurfaceResultTag.sig2, shell.layerPosition);
                else if (shell.sigVColor)
                    cur_vis = new ShellsPrincipalSigEpsMesh(model, basic.resRenderRange, feb.SurfaceResultTag.sigV, shell.layerPosition);
                else if (shell.displayUtilization)
                    cur_vis = new ShellsUtilisationTopAndBottomLayer(model, basic.resRenderRange);
                else if (shell.displayResDisp)
                    cur_vis = new ShellsResultantDisp(model, basic.resRenderRange);
            }

            // Tested outside and after the displacementsReady block, so cross-section colouring
            // replaces any result visitor and also works when no displacements are ready.
            if (shell.displayCrosssection)                
                cur_vis = new ShellsCroSecColored(model, basic.resRenderRange);

            if (cur_vis != null)
            {
                // The visitor first gathers data from every element, then writes into meshes and
                // the legend lists; meshes is not cleared in this method.
                model.visitElements(cur_vis);
                cur_vis.result(meshes, ref legend_tags, ref legend_colors);
            }
            else
            {
                // With no active display mode the legend is replaced by fresh empty lists through
                // ref, while meshes stays as the caller passed it.
                legend_tags = new List<string>();
                legend_colors = new List<Color>();
            }
        }

        /// <summary>
        /// Follows the shell method: stress beats utilisation, which beats resultant displacement,
        /// and beam cross-section display overrides all of them without needing displacements.
        /// </summary>
        public void collectRenderedBeamMesh(Model model, List<Mesh> meshes, ref List<string> legend_tags, ref List<Color> legend_colors)
        {
            MeshResultsVisitor cur_vis = null;

            if (model.displacementsReady())
            {
                if (beam.displayStress)
                    cur_vis = new BeamsStressMesh(model, basic.resRenderRange);
                else if (beam.displayUtilization)
                    cur_vis = new BeamsUtilization(model, basic.resRenderRange);
                else if (beam.displayResDisp)
                    cur_vis = new BeamsResultantDisp(model, basic.resRenderRange);
            }

            if (beam.displayCrosssection)
                cur_vis = new BeamsCroSec(model);

            if (cur_vis != null)
            {
                model.visitElements(cur_vis);
                cur_vis.result(meshes, ref legend_tags, ref legend_colors);
            }
            else
            {
                legend_tags = new List<string>();
                legend_colors = new List<Color>();
            }
        }

        /// <summary>
        /// Overload that takes the layer position and the strain or stress choice from the current
        /// shell settings.
        /// </summary>
        public void collectPrincStress(Model model, List<Point3d> origins, List<Vector3d> v0s, List<Vector3d> v1s)
        {
            collectPrincStress(model, origins, v0s, v1s, shell.layerPosition, shell.epsPrinc, shell.sigPrinc);
        }

        /// <summary>
        /// Collect principal stresses (sigPrinc) or strains (epsPrinc) that can be displayed.
        /// Check whether displacements are available before collecting princ stress or strains.
        /// </summary>
        public void collectPrincStress(Model model, List<Point3d> origins, List<Vector3d> v0s, List<Vector3d> v1s, double layer_pos, bool epsPrinc, bool sigPrinc)
        {
            ShellsPrincipalSigEpsVectors cur_vis = null;
            if (model.displacementsReady())
            {  // so that NaNs can't appear in the GUI
                // Strain takes priority when both epsPrinc and sigPrinc are set; if neither is set
                // or no displacements are ready, the output lists are left untouched.
                if (epsPrinc)
                    cur_vis = new ShellsPrincipalSigEpsVectors(model, SurfaceResultTag.epsPrinc, layer_pos);
                else if (sigPrinc)
                    cur_vis = new ShellsPrincipalSigEpsVectors(model, SurfaceResultTag.sigPrinc, layer_pos);
            }
            if (cur_vis != null)
            {
                model.visitElements(cur_vis);
                cur_vis.result(origins, v0s, v1s);
            }
        }

        /// <summary>
        /// Collect principal directions of resultant tensors
        /// </summary>
        public void collectPrincResultants(Model model, List<Point3d> origins, List<Vector3d> v0s, List<Vector3d> v1s, SurfaceResultTag res_tag)
        {
            // Without displacements the method returns before creating a visitor, leaving the
            // three lists as passed.
            if (!model.displacementsReady()) return;
            ShellsPrincipalResultantsVectors cur_vis = new ShellsPrincipalResultantsVectors(model, res_tag);
            model.visitElements(cur_vis);
            cur_vis.result(origins, v0s, v1s);
        }

        /// <summary>
        /// Collect principal directions of resultant tensors
        /// </summary>
        public void collectPrincResultants(Model model, List<int> elem_inds, List<Point3d> origins, List<Vector3d> v0s, List<Vector3d> v1s, SurfaceResultTag res_tag)
        {
            if (!model.displacementsReady()) return;
            ShellsPrincipalResultantsVectors cur_vis = new ShellsPrincipalResultantsVectors(model, res_tag);
            // Only the elements at the listed indices are visited, in list order, instead of the
            // whole model.
            foreach (int ind in elem_inds)
              model.elems[ind].accept(cur_vis);
            cur_vis.result(origins, v0s, v1s);
        }

        /// <summary>
        /// Sets visibility of elements and nodes (inactive elements are never displayed).
        /// If no element is included in the user's 'visible_elem_list' (default: no element id specified), show
        /// all elements as well as all nodes.
        /// </summary>
        public void setVisibility(Model model)
        {
            // Both clone calls run before any is_visible flag below is written.
            model.cloneElements();
            model.cloneNodes();

            // An empty id list shows everything; e.g. ids {A} first hides all elements and nodes,
            // then shows the elements returned for A and each node they reference through
            // _node_inds, so nodes used by no visible element stay hidden.
            if (basic.visible_elem_ids.Count == 0)
            {
                foreach (var elem in model.elems)
                    elem.is_visible = true;
                foreach (var node in model.nodes)
                    node.is_visible = true;
            }
            else
            {
                foreach (var elem in model.elems)
                    elem.is_visible = false;
                foreach (var node in model.nodes)
                    node.is_visible = false;
                List<ModelElement> visible_elems = model.elementsByID(basic.visible_elem_ids);
                foreach (var elem in visible_elems)
                {
                    elem.is_visible = true;

                    foreach (int nid in elem._node_inds)
                        model.nodes[nid].is_visible = true;
                }
            }
        }

        /// <summary>
        /// Collect mesh and line outputs of cross section forces.
        /// </summary>
        /// <param name="meshes">Output mesh collection</param>
        /// <param name="curves">Output curve collection</param>
        public void collectCroSecForceOutput(Model model, List<Mesh> meshes, List<Curve> curves)
        {
            // The loop stops at the first enabled force component, so at most one component is
            // drawn per call even when several flags are set.
            for (int cur_disp = 0; cur_disp <= 5; cur_disp++)
            {
                if (beam.displayCroSecForces[cur_disp])
                {
                    // States are stored for each visible active element in element order; the
                    // drawing loop below walks the elements in the same order with the same
                    // filter, so el_states[i++] stays aligned with its element.
                    List<ElementStates> el_states = new List<ElementStates>(model.elems.Count);
                    double maxAbsVal = 0;

                    foreach (ModelElement elem in model.elems)
                        if (elem.is_visible && elem.is_active)
                        {
                            // The load case comes from model.dp.basic, not from the basic settings
                            // of this instance.
                            ElementStates st = elem.getElementStates(model, model.dp.basic.visibleLoadCase);
                            el_states.Add(st);
                            // The running maximum is passed into each element and replaced by its
                            // return value.
                            maxAbsVal = elem.maxCroSecForceOutput(model, maxAbsVal, st);
                        }

                    // When the maximum stays 0, nothing is drawn and the division below never sees
                    // a zero divisor.
                    if (maxAbsVal == 0) break;
                    // Scales the largest force to the model's characteristic length; e.g. length
                    // 12 and largest force 300 give 0.04, so that force is drawn 12 long.
                    double renderScale = model.characteristicLength() / maxAbsVal;
                    int i = 0;
                    foreach (ModelElement elem in model.elems)
                        if (elem.is_visible && elem.is_active)
                            elem.drawCroSecForceOutput(model, meshes, curves, beam.fillCSF, renderScale, el_states[i++]);

                    break;
                }
            }
        }

        /// <summary>
        /// collects model geometry
        /// </summary>
        public void collectGeometry(Model model, List<Curve> curves, List<Mesh> meshes)
        {
            //collect elements
            if (basic.displayElements)
            {
                // Reached only while displayElements is set; the visitor gathers each element's
                // displaced geometry and then writes it into curves and meshes.
                ElementDisplacedGeometryVisitor vis = new ElementDisplacedGeometryVisitor(model);
                model.visitElements(vis);
                vis.result(curves, meshes);
            }
        }
    }
}
