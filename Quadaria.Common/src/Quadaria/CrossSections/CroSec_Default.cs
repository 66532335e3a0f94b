namespace Quadaria.CrossSections
{
  /// <summary>
  /// Lazily created singleton that holds the default beam cross section (a circular hollow
  /// section) and the default shell cross section, each with the default material.
  /// </summary>
  public class CroSec_Default
  {
    private CroSec_Default()
    { }

    public CroSec_Circle beam
    {
      get { return beam_; }
    }

    public CroSec_Shell shell
    {
      get { return shell_; }
    }

    private readonly CroSec_Circle beam_ = new CroSec_Circle();
    private readonly CroSec_Shell shell_ = new CroSec_Shell();

    /// <summary>
    /// The next Instance call creates new default sections; references handed out earlier keep
    /// pointing to the old ones.
    /// </summary>
    public static void ClearSingleton()
    {
      instance = null;
    }

    /// <summary>
    /// Not synchronized, so concurrent first calls can each create an instance.
    /// </summary>
    public static CroSec_Default Instance()
    {
      if (instance == null)
        instance = new CroSec_Default();
      return instance;
    }

    private static CroSec_Default instance;
  }
}
