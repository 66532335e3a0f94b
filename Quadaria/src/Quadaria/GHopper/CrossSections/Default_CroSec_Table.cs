/*
 * Holds one lazily built, process-wide copy of the standard cross-section table. Each section is
 * kept both as raw `CroSec` objects and wrapped for Grasshopper, plus a name lookup. Access is
 * serialized by a lock. `ClearSingleton` drops the instance, so the next `Instance` call reads the
 * file again.
 */
using System.Collections.Generic;
using Quadaria.CrossSections;
using Quadaria.Utilities;
using Quadaria.GHopper.CrossSections;
using Quadaria.Properties;
using System.Linq;

namespace Quadaria.GHopper.CrossSections
{
    public sealed class Default_CroSec_Table
  {
    #region singleton
        private Default_CroSec_Table()
        {
            var tbl = new CroSecTable();
            tbl.read(PathUtil.CrossSectionValuesFile(PathUtil.BaseBy.standard));
            gh_crosecs = tbl.crosecs
                            .Select(i => new GH_CrossSection(i))
                            .ToList();
            croSecs = tbl.crosecs;

            foreach (var crosec in croSecs)
            {
                // Each section gets two keys, its plain name and "country.name". With a blank
                // country, both keys are the plain name. With duplicate names, the later section
                // overwrites the earlier one instead of throwing.
                nameToCroSec_[crosec.name] = crosec;
                nameToCroSec_[(string.IsNullOrWhiteSpace(crosec.country_) ? string.Empty : crosec.country_ + ".") + crosec.name] = crosec;
            }
        }

    private static readonly object padlock = new object();
    private static Default_CroSec_Table instance = null;

    public static Default_CroSec_Table Instance
    {
      get
      {
        lock (padlock)
        {
          // Built on first access inside the lock, so concurrent callers never read the file
          // twice. If the constructor throws, `instance` stays null and the next call tries again.
          return instance ?? (instance = new Default_CroSec_Table());
        }
      }
    }

    public static void ClearSingleton()
    {
        lock (padlock)
        {
            instance = null;
        }
    }
        #endregion

        #region members

        public IReadOnlyDictionary<string, CroSec> nameToCroSec => nameToCroSec_;
        public List<GH_CrossSection> gh_crosecs = new List<GH_CrossSection>();
        public IEnumerable<CroSec> croSecs = new List<CroSec>();
        private Dictionary<string, CroSec> nameToCroSec_ = new Dictionary<string, CroSec>();
        #endregion
    }
}
