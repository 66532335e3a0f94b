/*
 * A single distribution type, average, whose underlying value is 0.
 */
namespace feb {

public enum ValueDistributionType {
  average
}

}
