/*
 * Keeps one static ConfigCachedType instance, created when the type initializes.
 */
namespace Quadaria.Utilities {
  public class IniConfigData : SimpleIniReader {
    public static ConfigCachedType IniConfig = new ConfigCachedType();
  }
}
