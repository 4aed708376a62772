/*
 * Entity row of the Owners table; SQLite assigns Id as the autoincrement key when a row is
 * inserted.
 */
namespace WelmeTra.ValbeRix.DAL.Models
{
    public class Owner
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Address { get; set; }
        public string PostalCode { get; set; }
        public string City { get; set; }
    }
}
