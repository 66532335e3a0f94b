/*
 * Turns model loads into preview graphics by double dispatch: AddPreviewData asks a load to accept
 * this visitor, and the load calls back the Visit method for its own type. Each Visit method
 * forwards the load, the scale factor and the render argument pair to a matching LoadDrawer
 * routine, which writes into the shared preview data object. Some load types draw nothing.
 */
using System;
using Quadaria.Elements;
using Quadaria.Loads;
using Quadaria.Loads.Beam;

namespace Quadaria.PreviewData
{
    public class LoadRenderer : IModelLoadVisitor<Tuple<RenderArg, ModelElement>>
    {
        /// <summary>
        /// Target for every LoadDrawer call; set once by the public constructor and never
        /// reassigned.
        /// </summary>
        private IModelPreviewData _previewData;
        /// <summary>
        /// Each of these four fields holds what 1.0 becomes under the named unit conversion,
        /// computed once when the instance is created. The fields are used only as scale values for
        /// the strain and temperature drawings.
        /// </summary>
        private double _conversionFactorEps = Utilities.UnitsConversionFactory.Conv().mystrain().toUnit(1.0);
        private double _conversionFactorKapa = Utilities.UnitsConversionFactory.Conv()._m().toUnit(1.0);
        private double _conversionFactorDt = Utilities.UnitsConversionFactory.Conv().dT().toUnit(1.0);
        private double _conversionFactorDdt = Utilities.UnitsConversionFactory.Conv().ddT_m().toUnit(1.0);

        public LoadRenderer(IModelPreviewData previewData)
        {
            this._previewData = previewData;
        }

        /// <summary>
        /// Keeps outside code from creating an instance without preview data. This form would leave
        /// _previewData null.
        /// </summary>
        private LoadRenderer(){}

        public void AddPreviewData(Load load, double factor, Tuple<RenderArg, ModelElement> renderArgs)
        {
            // A null load is skipped with no error. Otherwise Accept selects the Visit method for
            // the load's runtime type and passes factor and renderArgs through unchanged.
            load?.Accept(this, factor, renderArgs);
        }

        public void VisitConcentratedForce(ConcentratedForce load, double factor, Tuple<RenderArg, ModelElement> arg)
        {
            // The false flag tells the shared concentrated-load drawer this is a force; the moment
            // visitor below passes true.
            LoadDrawer.DrawConcentratedLoad(load, factor, false, arg, _previewData);
        }

        public void VisitConcentratedMoment(ConcentratedMoment load, double factor, Tuple<RenderArg, ModelElement> arg)
        {
            LoadDrawer.DrawConcentratedLoad(load, factor, true, arg , _previewData);
        }

        public void VisitPolylinearForce(DistributedForce load, double factor, Tuple<RenderArg, ModelElement> element)
        {
            // The same pattern applies to distributed loads: false marks a force, and true in the
            // next method marks a moment.
            LoadDrawer.DrawDistributedLoad(load, factor, false, element, _previewData);
        }

        public void VisitPolylinearMoment(DistributedMoment load, double factor, Tuple<RenderArg, ModelElement> element)
        {
            LoadDrawer.DrawDistributedLoad(load, factor, true, element, _previewData);
        }

        public void VisitRotationalGap(RotationalGap load, double factor, Tuple<RenderArg, ModelElement> arg)
        {
            LoadDrawer.DrawRotationalGap(load, factor , arg, _previewData);
        }

        public void VisitTranslationalGap(TranslationalGap load, double factor, Tuple<RenderArg, ModelElement> arg)
        {
            LoadDrawer.DrawTranslationalGap(load, factor, arg, _previewData);
        }

        /// <summary>
        /// A load case combination draws nothing here.
        /// </summary>
        public void VisitLoadCaseCombination(BuilderLoadCaseCombination builderLoadCase, double factor, Tuple<RenderArg, ModelElement> arg) {}

        public void VisitGravityLoad(GravityLoad load, double factor, Tuple<RenderArg, ModelElement> arg)
        {
            // Only the RenderArg half of the pair is passed, so the element in Item2 plays no part
            // in gravity drawing.
            LoadDrawer.DrawGravityLoad(load, factor, arg.Item1, _previewData);
        }

        public void VisitImperfectionLoad(Imperfection load, double factor, Tuple<RenderArg, ModelElement> arg)
        {
            LoadDrawer.DrawImperfectionLoad(load, factor, arg, _previewData);
        }

        public void VisitMeshLoad(MeshLoad l, double factor, Tuple<RenderArg, ModelElement> arg)
        {}

        public void VisitMeshPointLoad(Mesh_PointLoad l, double factor, Tuple<RenderArg, ModelElement> arg)
        {
            LoadDrawer.DrawPointLoad(l, factor, arg, _previewData);
        }

        public void VisitMeshUniformDistLoad(Mesh_DistributedForce l, double factor, Tuple<RenderArg, ModelElement> arg)
        {
            // A uniform mesh load reuses the general distributed-load drawer as a force, with the
            // flag set to false.
            LoadDrawer.DrawDistributedLoad(l, factor, false, arg, _previewData);
        }

        public void VisitPointLoad(PointLoad load, double factor, Tuple<RenderArg, ModelElement> arg)
        {
            LoadDrawer.DrawPointLoad(load, factor, arg, _previewData);
        }

        public void VisitPointDisplacement(PointDisplacement load, double factor, Tuple<RenderArg, ModelElement> arg)
        {
            LoadDrawer.DrawPointDisplacement(load, factor, arg, _previewData);
        }

        public void VisitEigenModeLoad(Loads.ModalLoads.EigenModeLoad l, double factor, Tuple<RenderArg, ModelElement> arg)
        {
        }

        public void VisitPointMassLoad(PointMass l, double factor, Tuple<RenderArg, ModelElement> arg)
        {
            LoadDrawer.DrawPointMass(l, factor, arg, _previewData);
        }

        public void VisitStrainLoad(StrainLoad l, double factor, Tuple<RenderArg, ModelElement> arg)
        {
            LoadDrawer.DrawStrainLoad(l, factor, arg, _previewData, _conversionFactorEps, _conversionFactorKapa);
        }

        public void VisitTemperatureLoad(TemperatureLoad l, double factor, Tuple<RenderArg, ModelElement> arg)
        {
            // Temperature loads go through the strain drawer as well. They pass the dT and ddT_m
            // factors in place of the mystrain and _m ones, so both load kinds share one drawing
            // path and differ only in scaling.
            LoadDrawer.DrawStrainLoad(l, factor, arg, _previewData, _conversionFactorDt, _conversionFactorDdt);
        }

        public void VisitLoadCaseCombinationOptions(BuilderLoadCaseOptions l, double factor, Tuple<RenderArg, ModelElement> arg)
        {
        }

        public void VisitLoadCaseCombinationProperties(BuilderLoadCaseProperties l, double factor, Tuple<RenderArg, ModelElement> arg)
        {
        }
    }
}
