/*
 * Lazily created single instance that maps a combination's calculation type to a new step:
 * SmallDisp gives AnalyzeThIStep, SmallDispThII gives AnalyzeThIIStep, and any other type gives
 * null.
 */
using Quadaria.Loads.Combination;

namespace Quadaria.Algorithms.CalculationFlow;

public class CalculationStepFactory
{
    private static CalculationStepFactory _instance;

    private CalculationStepFactory()
    {
    }

    public static CalculationStepFactory Instance()
        => _instance ??= new CalculationStepFactory();

    public ICalculationStep CreateCalculationStep(LoadCaseCombination lcCombination)
    {
        switch (lcCombination.Options.CalculationType)
        {
            case CalculationType.SmallDisp:
                return  new AnalyzeThIStep(lcCombination);
            case CalculationType.SmallDispThII:
                return new AnalyzeThIIStep(lcCombination);
            // CalculationFlow.TryMerge ignores a null step, so an unknown type adds nothing to a
            // flow.
            default: return null;
        }
    }
}
