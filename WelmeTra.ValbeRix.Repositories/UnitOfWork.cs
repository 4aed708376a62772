/*
 * Owns one ValbeRixContext per instance and hands out lazily created repositories that share it,
 * so changes marked by the owner and housing repositories are written together by one SaveChanges
 * call. The database repository ignores this context and calls a static upgrade instead. Disposing
 * the unit of work disposes that context.
 */
using WelmeTra.ValbeRix.DAL;
using System;

namespace WelmeTra.ValbeRix.Repositories
{
    public class UnitOfWork : IUnitOfWork, IDisposable
    {
        private bool _disposedValue;
        private readonly ValbeRixContext _context;

        private IDbRepository _dbRepository;
        private IOwnerRepository _ownerRepository;
        private IHousingRepository _housingRepository;

        public UnitOfWork()
        {
            _context = new ValbeRixContext();
        }

        public IDbRepository DbRepository
        {
            get
            {
                // Created on first access and then reused for the life of this instance.
                if (_dbRepository == null)
                {
                    _dbRepository = new DbRepository();
                }

                return _dbRepository;
            }
        }

        public IOwnerRepository OwnerRepository
        {
            get
            {
                if (_ownerRepository == null)
                {
                    _ownerRepository = new OwnerRepository(_context);
                }

                return _ownerRepository;
            }
        }

        public IHousingRepository HousingRepository
        {
            get
            {
                if (_housingRepository == null)
                {
                    _housingRepository = new HousingRepository(_context);
                }

                return _housingRepository;
            }
        }

        public void SaveChanges()
        {
            // Commits every state change the repositories marked on the shared context.
            _context.SaveChanges();
        }

        /// <summary>
        /// The _disposedValue flag makes repeated calls a no-op; the context is disposed only when
        /// called with disposing true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    _context.Dispose();
                }

                _disposedValue = true;
            }
        }

        public void Dispose()
        {
            // Ne changez pas ce code. Replacez le code de nettoyage dans la méthode 'Dispose(bool disposing)'
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
