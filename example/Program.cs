/*
 * Calls the services in a fixed order: the schema upgrade runs first, because every later step
 * reads or writes the tables it creates. Then come the optional writes, the reads and the update
 * check.
 */
using System;
using WelmeTra.ValbeRix.Services;
using WelmeTra.ValbeRix.Services.Models;

namespace WelmeTra.ValbeRix.Example
{
    /// <summary>
    /// Plays the calling program: upgrades the database, stores the owner and housing given as
    /// nine arguments, prints what is stored, then checks for an update and installs it.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            new DbService().Upgrade();
            var ownerService = new OwnerService();
            var housingService = new HousingService();

            // Any other argument count, including none, skips the writes and only prints what is
            // already stored.
            if (args.Length == 9)
            {
                ownerService.Update(new Owner { Title = args[0], FirstName = args[1], LastName = args[2], Address = args[3], PostalCode = args[4], City = args[5] });
                // The owner is written before the housing; the tests only show housing stored once
                // an owner exists.
                housingService.Update(new Housing { Address = args[6], PostalCode = args[7], City = args[8] });
            }

            // Get returns null when nothing is stored, so each read is checked before printing.
            var owner = ownerService.Get();
            Console.WriteLine(owner is null ? "No owner stored."
                : $"Owner: {owner.Title} {owner.FirstName} {owner.LastName}, {owner.Address}, {owner.PostalCode} {owner.City}");
            var housing = housingService.Get();
            Console.WriteLine(housing is null ? "No housing stored."
                : $"Housing: {housing.Address}, {housing.PostalCode} {housing.City}");

            var updateService = new UpdateService();
            // Main is synchronous, so this blocks on the check. GetResult rethrows the original
            // exception, such as the HttpRequestException that a non-success response raises.
            var available = updateService.CheckForUpdateAsync().GetAwaiter().GetResult();
            Console.WriteLine(available ? "An update is available." : "No update is available.");
            if (available)
            {
                // Runs on the same instance that did the check; the tests show Update downloading
                // the file that the check found.
                updateService.Update();
            }
        }
    }
}
