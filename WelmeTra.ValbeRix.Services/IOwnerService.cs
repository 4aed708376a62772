/*
 * Contract for reading and replacing the stored owner as a service model.
 */
using WelmeTra.ValbeRix.Repositories;

namespace WelmeTra.ValbeRix.Services
{
    public interface IOwnerService
    {
        Models.Owner Get();

        void Update(Models.Owner owner);
    }
}
