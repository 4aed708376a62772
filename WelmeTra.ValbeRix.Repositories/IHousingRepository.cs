/*
 * Contract for fetching a housing by owner id and upserting one.
 */
using WelmeTra.ValbeRix.DAL.Models;

namespace WelmeTra.ValbeRix.Repositories
{
    public interface IHousingRepository
    {
        Housing Get(int ownerId);
        void Update(Housing housing);
    }
}
