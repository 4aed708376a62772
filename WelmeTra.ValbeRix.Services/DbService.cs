/*
 * Runs the repository's database upgrade inside a unit of work, which is disposed as soon as the
 * upgrade returns.
 */
using WelmeTra.ValbeRix.Repositories;

namespace WelmeTra.ValbeRix.Services
{
    public class DbService : IDbService
    {
        public void Upgrade()
        {
            using (var uow = new UnitOfWork())
            {
                uow.DbRepository.Upgrade();
            }
        }
    }
}
