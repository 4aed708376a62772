/*
 * Maps the stored owner between the data-layer model and the service model, opening a separate
 * unit of work for each call. Get copies the six name, title and address fields, or returns null
 * when no owner is stored. Update copies the same fields into a new record and commits it.
 */
using WelmeTra.ValbeRix.Repositories;

namespace WelmeTra.ValbeRix.Services
{
    public class OwnerService : IOwnerService
    {
        public Models.Owner Get()
        {
            DAL.Models.Owner owner;

            using (var uow = new UnitOfWork())
            {
                owner = uow.OwnerRepository.Get();
            }

            if (owner is null)
            {
                return null;
            }

            return new Models.Owner()
            {
                FirstName = owner.FirstName,
                LastName = owner.LastName,
                Address = owner.Address,
                PostalCode = owner.PostalCode,
                City = owner.City,
                Title = owner.Title
            };
        }

        public void Update(Models.Owner owner)
        {
            // The new record carries no Id, so matching it to the stored owner is left to
            // OwnerRepository.Update.
            var o = new DAL.Models.Owner()
            {
                FirstName = owner.FirstName,
                LastName = owner.LastName,
                Address = owner.Address,
                PostalCode = owner.PostalCode,
                City = owner.City,
                Title = owner.Title
            };
            using (var uow = new UnitOfWork())
            {
                uow.OwnerRepository.Update(o);
                // Without SaveChanges before disposal, the update is not committed.
                uow.SaveChanges();
            }
        }
    }
}
