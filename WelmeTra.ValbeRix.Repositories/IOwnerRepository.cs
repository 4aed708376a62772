/*
 * Contract for fetching the first owner and upserting one.
 */
using WelmeTra.ValbeRix.DAL.Models;

namespace WelmeTra.ValbeRix.Repositories
{
    public interface IOwnerRepository
    {
        Owner Get();
        void Update(Owner owner);
    }
}
