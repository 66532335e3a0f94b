/*
 * Keeps a lazily built, lock-guarded single copy of the cross-sections read from a second values
 * file given by `PathUtil`, exposed only as Grasshopper-wrapped sections. Calling `ClearSingleton`
 * forces a re-read on the next `Instance` access.
 */
using System.Collections.Generic;
using Quadaria.CrossSections;
using Quadaria.Utilities;
using Quadaria.GHopper.CrossSections;
using Quadaria.Properties;

namespace Quadaria.GHopper.CrossSections
{
    public sealed class Default_CroSec_Table_prior_to_250912
    {
        #region singleton
        private Default_CroSec_Table_prior_to_250912()
        {
            var tbl = new CroSecTable();
            tbl.read(PathUtil.CrossSectionValuesFile_prior_to_250912(PathUtil.BaseBy.standard));
            // The foreach casts every entry to `CroSec_Beam`, so the table must hold only beam
            // sections.
            foreach (CroSec_Beam crosec in tbl.crosecs)
            {
                gh_crosecs.Add(new GH_CrossSection(crosec));
            }
        }

    private static readonly object padlock = new object();
    private static Default_CroSec_Table_prior_to_250912 instance = null;

    public static Default_CroSec_Table_prior_to_250912 Instance
    {
      get
      {
        lock (padlock)
        {
          // Constructed under the lock on first use; a failed read leaves `instance` null for the
          // next attempt.
          return instance ?? (instance = new Default_CroSec_Table_prior_to_250912());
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
        public List<GH_CrossSection> gh_crosecs = new List<GH_CrossSection>();
        #endregion
    }
}
