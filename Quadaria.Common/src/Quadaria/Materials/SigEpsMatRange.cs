using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

namespace Quadaria.Materials
{
  /// <summary>
  /// Class that holds a list of material domains (e.g. linear / parabola), 
  /// and can answer material queries over the entire strain range.
  /// </summary>
  public class SigEpsMatRange : ISerializable
  {    
    private readonly List<SigEpsMatDomain> _domains;
    private SigEpsMatDomain _initialDomain;    

    private double _lowerStrainLimit;
    private double _upperStrainLimit;
    private double _maxStress;
    private double _minStress;

    private void Init()
    {
      // TryGetDomain relies on this sort by EpsMin, then EpsMax, and on the domains not
      // overlapping.
      _domains.Sort(); // sorts ascending in strain, based on Eps_Min

      // With an empty list First throws, so a range needs at least one domain.
      _initialDomain = _domains.First();

      // find the domain with the highest tangential slope in the range containing strain = 0
      foreach (var domain in _domains.Where(i => i.IsInsideOrOnBoundary(0.0)))
      {
        // Ties keep the earlier domain; the first domain is the fallback even if it does not
        // contain strain 0.
        if (domain.E0 > InitialDomain.E0)
          _initialDomain = domain;
      }

      // find lowest minimum strain boundary 
      _lowerStrainLimit = _domains.Min(d => d.EpsMin);

      // find highest maximum strain boundary 
      _upperStrainLimit = _domains.Max(d => d.EpsMax);

      _maxStress = _domains.Max(d => d.SigMax);
      _minStress = _domains.Min(d => d.SigMin);
    }

    public SigEpsMatRange(List<SigEpsMatDomain> domains)
    {
      // The list is copied so that sorting does not reorder the caller's list.
      _domains = new List<SigEpsMatDomain>(domains);
      Init();
    }

    protected SigEpsMatRange(SerializationInfo info, StreamingContext context)
    {
      // A missing list becomes empty, after which Init throws on First.
      _domains = (List<SigEpsMatDomain>)info.GetValue("Domains", typeof(List<SigEpsMatDomain>)) ?? new List<SigEpsMatDomain>();
       Init();
    }

    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("Domains", _domains, typeof(List<SigEpsMatDomain>));
    }

    /// <summary>
    /// Gets all material domains
    /// </summary>
    public IEnumerable<SigEpsMatDomain> Domains
    {
      get
      {        
        return _domains;
      }
    }

    /// <summary>
    /// Finds the material domain (e.g. linear / parabola) containing the strain.
    /// Fails if no domain contains the strain.
    /// </summary>
    /// <param name="strain">The strain value to find the domain for.</param>
    public bool TryGetDomain(double strain, out SigEpsMatDomain res)
    {
      res = null;

      int min = 0;
      int max = _domains.Count - 1;
      while (min <= max)
      {
        // Binary search over domains sorted by strain; a strain in a gap or at the top limit
        // returns false.
        var mid = min + (max - min) / 2;
        var domain = _domains[mid];
        if (domain.IsInside(strain))
        {
          res = domain;
          return true;
        }
        else if(strain < domain.EpsMin)
        {
          max = mid - 1;
        }
        else
        {
          min = mid + 1;
        }
      }

      return false;
    }

    /// <summary>
    /// Gets the stress at the given strain value.
    /// Returns 0 if there is no material at the given strain.
    /// </summary>
    /// <param name="strain">Strain to lookup the stress for.</param>
    public double GetStress(double strain)
    {      
      if (TryGetDomain(strain, out var domain))
        return domain.GetStress(strain);

      // Strains outside all domains carry no stress, such as tension in a material with only
      // compressive domains.
      return 0.0;
    }

    /// <summary>
    /// The domain containing epsilon == 0 with the highest elasticity constant.
    /// </summary>
    public SigEpsMatDomain InitialDomain => _initialDomain;

    /// <summary>
    /// Lowest strain containing material
    /// </summary>
    public double LowerStrainLimit => _lowerStrainLimit;

    /// <summary>
    /// Highest strain containing material
    /// </summary>
    public double UpperStrainLimit => _upperStrainLimit;   

    /// <summary>
    /// Maximum stress 
    /// </summary>
    public double MaxStress => _maxStress;

    /// <summary>
    /// Minimum stress
    /// </summary>
    public double MinStress => _minStress;

    public override string ToString()
    {
      return "SigEpsRange{" + string.Join(",", Domains.Select(i => i.ToString())) + "}";
    }

    public static SigEpsMatRange FromString(string input)
    {
      // Commas inside brackets separate variables, so the top level is split only outside
      // brackets.
      var matches = StringUtil.SplitBySeparatorOutsideOfBrackets('(', ')', ',', input);
      var domains = new List<SigEpsMatDomain>();
      Regex pattern = new Regex(@"^\s*(\w+)\s*\(([^)]*)\)\s*$", RegexOptions.Compiled);
      foreach (var item in matches)
      {
        if (!pattern.IsMatch(item))
          throw new Exception("Input '" + item + "' is not a valid SigEpsMatRange string representation.");

        Match m = pattern.Match(item);

        string Name = m.Groups[1].Value;
        Dictionary<string, string> Variables = new Dictionary<string, string>();
        foreach (string vapair in m.Groups[2].Value.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries))
        {
          String[] parts = vapair.Split(new char[] { ':' }, 2);
          // Keys are trimmed and uppercased so they match the names used by FromVariables; a
          // repeated key keeps the last value.
          if (parts.Length == 2) // otherwise ignore the pair
            Variables[parts[0].Trim().ToUpper()] = parts[1].Trim();
        }

        try
        {
          SigEpsMatDomain newDomain = SigEpsMatDomain.FromNameAndVariables(Name, Variables);
          domains.Add(newDomain);
        }
        catch (Exception e)
        {
          // The inner exception is kept so the cause of a parse error stays visible.
          throw new Exception("Error parsing block '" + m.Value + "': " + e.Message, e);
        }
      }
      
      return new SigEpsMatRange(domains);
    }

  }
}
