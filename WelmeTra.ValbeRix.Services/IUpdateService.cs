/*
 * Contract for checking for a newer application version and then installing it.
 */
using System.Threading.Tasks;

namespace WelmeTra.ValbeRix.Services
{
    public interface IUpdateService
    {
        Task<bool> CheckForUpdateAsync();

        void Update();
    }
}
