/*
 * Contract for running the database upgrade that DbService performs through its repository.
 */
namespace WelmeTra.ValbeRix.Services
{
    public interface IDbService
    {
        void Upgrade();
    }
}
