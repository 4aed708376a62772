/*
 * Reads and writes the stored owner's housing record and maps it between the data-layer model and
 * the service model. Each call opens its own unit of work. The owner is looked up first because
 * housing is fetched and saved by owner id. Get returns null when either the owner or the housing
 * is missing.
 */
using WelmeTra.ValbeRix.Repositories;

namespace WelmeTra.ValbeRix.Services
{
    public class HousingService : IHousingService
    {
        public Models.Housing Get()
        {
            DAL.Models.Housing housing;

            using (var uow = new UnitOfWork())
            {
                var owner = uow.OwnerRepository.Get();
                if (owner is null)
                {
                    return null;
                }

                housing = uow.HousingRepository.Get(owner.Id);
            }

            if (housing is null)
            {
                return null;
            }

            return new Models.Housing()
            {
                Address = housing.Address,
                PostalCode = housing.PostalCode,
                City = housing.City
            };
        }

        public void Update(Models.Housing housing)
        {
            using (var uow = new UnitOfWork())
            {
                var owner = uow.OwnerRepository.Get();
                // The new record is tied to the owner's id. SaveChanges must run before the unit
                // of work is disposed, or the update is not committed.
                var h = new DAL.Models.Housing()
                {
                    Address = housing.Address,
                    PostalCode = housing.PostalCode,
                    City = housing.City,
                    OwnerId = owner.Id,
                };

                uow.HousingRepository.Update(h);
                uow.SaveChanges();
            }
        }
    }
}
