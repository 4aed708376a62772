/*
 * Entity row of the Housings table, which Upgrade creates with a NOT NULL OwnerId.
 */
namespace WelmeTra.ValbeRix.DAL.Models
{
    public class Housing
    {
        public int Id { get; set; }
        public string Address { get; set; }
        public string PostalCode { get; set; }
        public string City { get; set; }
        public int OwnerId { get; set; }
    }
}
