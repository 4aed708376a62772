/*
 * Groups the repositories with one SaveChanges call; disposing it releases the underlying
 * resources.
 */
using System;

namespace WelmeTra.ValbeRix.Repositories
{
    public interface IUnitOfWork : IDisposable
    {
        IDbRepository DbRepository { get; }
        IOwnerRepository OwnerRepository { get; }
        IHousingRepository HousingRepository { get; }
        void SaveChanges();
    }
}
