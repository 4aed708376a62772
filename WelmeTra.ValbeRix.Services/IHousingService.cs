/*
 * Contract for reading and replacing the owner's housing record as a service model.
 */
using WelmeTra.ValbeRix.Repositories;

namespace WelmeTra.ValbeRix.Services
{
    public interface IHousingService
    {
        Models.Housing Get();

        void Update(Models.Housing housing);
    }
}
