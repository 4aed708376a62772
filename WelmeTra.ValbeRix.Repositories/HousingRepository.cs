/*
 * Reads and writes housing records through a shared context; Update only marks entity state, so
 * nothing is written until SaveChanges.
 */
using WelmeTra.ValbeRix.DAL;
using WelmeTra.ValbeRix.DAL.Models;
using System.Data.Entity;
using System.Linq;

namespace WelmeTra.ValbeRix.Repositories
{
    public class HousingRepository : IHousingRepository
    {
        private readonly ValbeRixContext _context;

        public HousingRepository(ValbeRixContext context)
        {
            _context = context;
        }

        public Housing Get(int ownerId)
        {
            return _context.Housings.Where(h => h.OwnerId == ownerId).FirstOrDefault();
        }

        public void Update(Housing housing)
        {
            // Takes the first stored housing with no owner filter; its key decides insert versus
            // update.
            var current = _context.Housings.FirstOrDefault();
            if (current == null)
            {
                _context.Entry(housing).State = EntityState.Added;
            }
            else
            {
                // Detaching first lets the context track the incoming object under the same key.
                _context.Entry(current).State = EntityState.Detached;
                housing.Id = current.Id;
                _context.Entry(housing).State = EntityState.Modified;
            }
        }
    }
}
