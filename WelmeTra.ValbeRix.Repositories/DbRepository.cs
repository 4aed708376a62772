/*
 * Forwards database upgrade requests to the static ValbeRixContext.Upgrade method.
 */
using WelmeTra.ValbeRix.DAL;

namespace WelmeTra.ValbeRix.Repositories
{
    public class DbRepository:IDbRepository
    {
        public void Upgrade()
        {
            ValbeRixContext.Upgrade();
        }
    }
}
