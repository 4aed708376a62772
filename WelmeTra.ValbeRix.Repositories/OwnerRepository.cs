/*
 * Treats the Owners table as one record: Get returns the first row or null, and Update adds the
 * owner or overwrites that row, pending SaveChanges.
 */
using WelmeTra.ValbeRix.DAL;
using WelmeTra.ValbeRix.DAL.Models;
using System.Data.Entity;
using System.Linq;

namespace WelmeTra.ValbeRix.Repositories
{
    public class OwnerRepository : IOwnerRepository
    {
        private readonly ValbeRixContext _context;

        public OwnerRepository(ValbeRixContext context)
        {
            _context = context;
        }

        public Owner Get()
        {
            return _context.Owners.FirstOrDefault();
        }

        public void Update(Owner owner)
        {
            var current = _context.Owners.FirstOrDefault();
            if (current == null)
            {                
                _context.Entry(owner).State = EntityState.Added;
            }
            else
            {
                // The tracked row is detached so the incoming owner, given its Id, can be attached
                // as Modified without a key clash.
                _context.Entry(current).State = EntityState.Detached;
                owner.Id = current.Id;
                _context.Entry(owner).State = EntityState.Modified;
            }
        }
    }
}
