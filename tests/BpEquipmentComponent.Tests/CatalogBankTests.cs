/*
 * Checks that the catalog data bank, the first bank the module names, reads CatalogEquip.mdb from
 * a Database folder beside the startup folder. Each common column becomes a property under its id,
 * and each property row adds one property with its unit. The test builds the folder and the
 * database before it creates the module, and removes the folder afterwards.
 */
using System.IO;
using System.Windows.Forms;
using BelneLia.BatchPlus;
using BelneLia.BatchPlus.Interfaces.Equipment;
using Xunit;

namespace BpEquipmentComponent.Tests
{
    public class CatalogBankTests
    {
        [Fact]
        public void GetComponentsReadsEachCatalogEquipmentWithItsPropertyRows()
        {
            // The catalog bank reads the Database folder in the parent of the startup folder.
            string strFolder = Path.Combine(Directory.GetParent(Application.StartupPath).FullName, "Database");
            Directory.CreateDirectory(strFolder);
            try
            {
                // Equipment 1 has one property row, id 10 with value 2500 and unit 'L'. Equipment
                // 2 has no property rows.
                TestDatabase.Create(Path.Combine(strFolder, "CatalogEquip.mdb"), "CatalogEquip.sql",
                    "INSERT INTO CatalogEquipmentCommon (CatalogEquipmentID, EquipmentClassID, CatalogEquipmentName, MaximumDesignPressure, PressureUOM) VALUES (1, 5, 'Reactor 2000', 6.5, 'bar');" +
                    "INSERT INTO CatalogEquipmentCommon (CatalogEquipmentID, EquipmentClassID, CatalogEquipmentName) VALUES (2, 7, 'Filter F1');" +
                    "INSERT INTO CatalogEquipmentProperty VALUES (1, 10, 2500, NULL, 'L');");
                EquipComponentModule module = new EquipComponentModule();
                IDataBank bank = module.GetDataBank(module.GetDataBankNames()[0]);

                var components = TestDatabase.ByEquipmentID(bank.GetComponents());

                Assert.Equal(2, components.Count);
                // By the property enum, 0x1a6 is EQUIPMENTCLASSID, 427 is TAGNAME (filled from
                // CatalogEquipmentName), 437 is MAXDP and 440 is PRESSUREUOM.
                Assert.Equal(5, components[1][0x1a6].PropertyValue);
                Assert.Equal("Reactor 2000", components[1][427].PropertyValue);
                Assert.Equal(6.5, components[1][437].PropertyValue);
                Assert.Equal("bar", components[1][440].PropertyValue);
                // The stored 2500 comes back as a boxed double, so the assertion compares against
                // 2500.0.
                Assert.Equal(2500.0, components[1][10].PropertyValue);
                Assert.Equal("L", components[1][10].PropertyUOM);
                Assert.Equal("Filter F1", components[2][427].PropertyValue);
                // Equipment with no property row gets no property 10 at all, rather than one with
                // a null value.
                Assert.False(components[2].ContainsKey(10));
            }
            finally
            {
                // The recursive delete also removes the database file, and it runs even when an
                // assertion fails.
                Directory.Delete(strFolder, true);
            }
        }
    }
}
