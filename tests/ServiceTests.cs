/*
 * Runs the owner and housing services against a real SQLite file and replaces stored data through
 * them. Each test calls Upgrade first, then writes and reads through the services, and counts rows
 * directly through ValbeRixContext. The constructor removes the database file, and xUnit builds a
 * new instance for each test, so every test starts with no tables and no rows.
 */
using System;
using System.IO;
using System.Linq;
using WelmeTra.ValbeRix.DAL;
using WelmeTra.ValbeRix.Repositories;
using WelmeTra.ValbeRix.Services;
using WelmeTra.ValbeRix.Services.Models;
using Xunit;

namespace WelmeTra.ValbeRix.Tests
{
    /// <summary>
    /// The tests of one class run one after another, and each starts from an empty database file.
    /// </summary>
    public class ServiceTests
    {
        public ServiceTests()
        {
            // File.Delete raises no error when the file is absent, so this also works in a fresh
            // output folder.
            File.Delete(Path.Combine(AppContext.BaseDirectory, "valberix.db"));
        }

        /// <summary>
        /// Only FirstName varies, so tests tell stored owners apart by it.
        /// </summary>
        private static Owner NewOwner(string name)
        {
            return new Owner { Title = "Mme", FirstName = name, LastName = "Martin", Address = "1 rue Haute", PostalCode = "75001", City = "Paris" };
        }

        [Fact]
        public void UpgradeCreatesTheSchemaAndCanRunAgain()
        {
            new DbService().Upgrade();
            new OwnerService().Update(NewOwner("Anne"));
            // A second Upgrade has to leave existing rows intact, which CREATE TABLE IF NOT EXISTS
            // provides; the read below checks that Anne survived.
            new DbService().Upgrade();

            Assert.Equal("Anne", new OwnerService().Get().FirstName);
        }

        [Fact]
        public void OwnerIsStoredThenReplacedInOneRow()
        {
            new DbService().Upgrade();
            var service = new OwnerService();
            Assert.Null(service.Get());

            service.Update(NewOwner("Anne"));
            var stored = service.Get();
            Assert.Equal(new[] { "Mme", "Anne", "Martin", "1 rue Haute", "75001", "Paris" },
                new[] { stored.Title, stored.FirstName, stored.LastName, stored.Address, stored.PostalCode, stored.City });

            // A second Update replaces the owner rather than adding one, as the count of 1 below
            // shows.
            service.Update(NewOwner("Zoé"));
            Assert.Equal("Zoé", service.Get().FirstName);
            // A fresh context counts what is actually in the table, without going through the
            // service.
            using (var context = new ValbeRixContext())
            {
                Assert.Equal(1, context.Owners.Count());
            }
        }

        [Fact]
        public void HousingIsNullWithoutOwnerOrHousingThenStoredAndReplaced()
        {
            new DbService().Upgrade();
            var service = new HousingService();
            Assert.Null(service.Get());
            new OwnerService().Update(NewOwner("Anne"));
            // With an owner but no housing stored, Get still returns null.
            Assert.Null(service.Get());

            service.Update(new Housing { Address = "2 rue Basse", PostalCode = "69001", City = "Lyon" });
            var stored = service.Get();
            Assert.Equal(new[] { "2 rue Basse", "69001", "Lyon" }, new[] { stored.Address, stored.PostalCode, stored.City });

            service.Update(new Housing { Address = "3 quai Neuf", PostalCode = "33000", City = "Bordeaux" });
            Assert.Equal("3 quai Neuf", service.Get().Address);
            using (var context = new ValbeRixContext())
            {
                Assert.Equal(1, context.Housings.Count());
            }
        }

        [Fact]
        public void NothingIsWrittenBeforeSaveChanges()
        {
            new DbService().Upgrade();
            using (var uow = new UnitOfWork())
            {
                // The UnitOfWork is disposed without SaveChanges, so this change is discarded and
                // the service finds no owner.
                uow.OwnerRepository.Update(new DAL.Models.Owner { FirstName = "Anne" });
            }

            Assert.Null(new OwnerService().Get());
        }
    }
}
