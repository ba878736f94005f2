/*
 * Checks that a new module, without Initialize being called, names exactly one data bank, and that
 * GetDataBank on that name returns a CatalogDataBank.
 */
using BelneLia.BatchPlus.Interfaces.Equipment;
using BelneLia.BatchPlus.Interfaces.Equipment.Catalog;
using Xunit;

namespace BpEquipmentComponent.Tests
{
    public class ModuleTests
    {
        [Fact]
        public void GetDataBankNamesListsOnlyTheCatalogBank()
        {
            EquipComponentModule module = new EquipComponentModule();

            string[] names = module.GetDataBankNames();

            Assert.Single(names);
            Assert.IsType<CatalogDataBank>(module.GetDataBank(names[0]));
        }
    }
}
