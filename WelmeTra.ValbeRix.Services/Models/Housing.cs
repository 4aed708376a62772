/*
 * Housing data that callers pass and receive, without Id or OwnerId.
 */
namespace WelmeTra.ValbeRix.Services.Models
{
    public class Housing
    {
        public string Address { get; set; }
        public string PostalCode { get; set; }
        public string City { get; set; }
    }
}
