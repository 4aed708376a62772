using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace WelmeTra.ValbeRix.DAL
{
    /// <summary>
    /// Registers the SQLite provider in code, since .NET reads no DbProviderFactories section.
    /// EF6 finds this class because it lives in the context's assembly.
    /// </summary>
    public class ValbeRixConfiguration : DbConfiguration
    {
        public ValbeRixConfiguration()
        {
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            SetProviderServices("System.Data.SQLite", (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)));
            // The schema comes from Upgrade(), so EF6 neither creates nor checks it.
            SetDatabaseInitializer<ValbeRixContext>(null);
        }
    }
}
