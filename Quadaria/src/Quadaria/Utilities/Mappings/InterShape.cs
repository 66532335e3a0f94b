/*
 * A Mapping that holds a list of feb models. mapping() builds a native feb.InterShape with each
 * model added in list order, and the model passed to it is not used. numberOfParameters reports
 * one parameter per stored model. Clone is shallow, so copies share the same list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Quadaria.Utilities.Mappings
{
  [Serializable]
  [DataContract]
  public class InterShape : Mapping
  {
    protected List<feb.Model> _femodels;

    public InterShape()
    {
    }

    public InterShape(List<feb.Model> femodels)
    {
      _femodels = femodels;
    }

    public override feb.GeMapping mapping(Quadaria.Models.Model model)
    {
      feb.InterShape interShape = new feb.InterShape();
      // Ownership is switched off so that releasing the managed wrapper does not delete the native
      // object handed to the caller.
      interShape.swigCMemOwn = false;
      foreach (feb.Model femodel in _femodels)
      {
        interShape.add(femodel);
      }
      return interShape;
    }

    /// <summary>
    /// One parameter per shape model, matching the models added in mapping().
    /// </summary>
    public override int numberOfParameters()
    {
      return _femodels.Count;
    }

    public override object Clone()
    {
      return MemberwiseClone();
    }

    public override string toString()
    {
      string result = "InterShape: ";
      result = result + _femodels.Count + " shape-dimensions";
      return result;
    }
  }
}
