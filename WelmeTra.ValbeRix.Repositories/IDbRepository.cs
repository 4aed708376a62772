/*
 * Contract for triggering a schema upgrade, implemented by DbRepository.
 */
namespace WelmeTra.ValbeRix.Repositories
{
    public interface IDbRepository
    {
        void Upgrade();
    }
}
