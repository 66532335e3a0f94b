using Quadaria.CroSecChecker;
using Quadaria.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using feb;

namespace Quadaria.Algorithms.CroSecOpti
{
  /// <summary>
  /// Sorted by the first element index, then by the sub-element index for parts of the same
  /// element.
  /// </summary>
  public abstract class CroSecOpti_Element : IComparable<CroSecOpti_Element>
  {
    public CroSecFamilyItem CurrentCroSecItem { get; protected set; }

    protected List<double> UtilizationHistory = new List<double>();
    protected List<double> PredictedUtilizationHistory = new List<double>();
    protected int SubElementIdx = -1;

    protected double GetTargetUtilizationPredictor(double targetUtilization, 
      int currentIterIdx, int maxIter) {

      // If there is no history, do not adjust the target utilization
      if (UtilizationHistory.Count == 0)
        return targetUtilization;

      // If the last predicted utilization is negative, do not adjust the target utilization
      var lastPredictedUtilization = PredictedUtilizationHistory.Last();
      if (lastPredictedUtilization < 0)
        return targetUtilization;

      // A higher lastPredictedUtilization indicates that in the last iteration a low target utilization was
      // desired as a large cross-sectional size was expected. The last check with the cross actually had a
      // lower utilization ratio. To correct for this the target utilization should be reduced and vice versa.
      var lastRealizedUtilization = UtilizationHistory.Last();
      // With a predicted 0.8 and a realized 0.5 the factor is 1.6, so a target of 0.6 becomes
      // 0.96.
      var utilizationCorrection = lastPredictedUtilization / lastRealizedUtilization;
      return targetUtilization * utilizationCorrection;
    }

    public abstract bool update(feb.Model febModel);

    public abstract void update(Models.Model model);

    public abstract void Optimize(double targetUtilization, Models.Model model,
      CheckerModel checkModel, out bool isSufficient);

    public int CompareTo(CroSecOpti_Element other)
    {
      if (other is null)
        return 1;
      var start = FirstElementIndex(this);
      var otherStart = FirstElementIndex(other);
      var idxComparison = start.CompareTo(otherStart);

      // If elements are at the same position, compare SubElementIdx instead
      if (idxComparison == 0)
        return SubElementIdx.CompareTo(other.SubElementIdx);

      return idxComparison;
    }

    public abstract IEnumerable<string> GetElementIndexes();

    private static int FirstElementIndex(CroSecOpti_Element element)
    {
      // Elements whose first index is missing or not numeric sort last.
      if (!Int32.TryParse(element.GetElementIndexes().FirstOrDefault(), out int start))
        return Int32.MaxValue;
      return start;
    }
  }
}
