/*
 * Checks the project data bank against a SQLite project file built from the Project.sql schema and
 * the Rows below. It covers how common columns, property rows, custom properties, custom classes,
 * pools, associations and server info come back as properties. It also covers how a missing or
 * incomplete database gives null and a log line instead of an exception. Every test that makes a
 * file deletes it in a finally block.
 */
using System;
using System.IO;
using BelneLia.BatchPlus;
using BelneLia.BatchPlus.Interfaces.Equipment;
using BelneLia.BatchPlus.Interfaces.Equipment.Project;
using Mono.Data.Sqlite;
using Xunit;

namespace BpEquipmentComponent.Tests
{
    public class ProjectBankTests
    {
        /// <summary>
        /// Equipment 1 and 3 are reactors; 2 is a pool of both, of custom class 200.
        /// </summary>
        internal const string Rows =
            "INSERT INTO ActualEquipmentCommon (ActualEquipmentID, EquipmentClassID, BPTag, Manufacturer, MaximumDesignPressure, PressureUOM, Pool) VALUES (1, 5, 'R-101', 'Acme', 10.5, 'bar', 0);" +
            "INSERT INTO ActualEquipmentCommon (ActualEquipmentID, EquipmentClassID, BPTag, Pool) VALUES (2, 200, 'POOL-1', 1);" +
            "INSERT INTO ActualEquipmentCommon (ActualEquipmentID, EquipmentClassID, BPTag, Manufacturer, Pool) VALUES (3, 5, 'R-102', 'Bolt', 0);" +
            "INSERT INTO ActualEquipmentProperty VALUES (1, 7, NULL, 'Glass', 'lining');" +
            "INSERT INTO ActualEquipmentProperty VALUES (1, 10, 2500, NULL, 'L');" +
            "INSERT INTO ActualEquipmentProperty VALUES (3, 10, 4000, NULL, 'L');" +
            "INSERT INTO ActualEquipmentProperty VALUES (1, 448, NULL, 'High', NULL);" +
            "INSERT INTO CustomEquipmentProperty VALUES (448, 'Duty', 2);" +
            "INSERT INTO CustomEquipmentPropertyDropDown VALUES (448, 'High');" +
            "INSERT INTO CustomEquipmentPropertyDropDown VALUES (448, 'Low');" +
            "INSERT INTO EquipmentPool VALUES (2, 1);" +
            "INSERT INTO EquipmentPool VALUES (2, 3);" +
            "INSERT INTO AssociatedEquipment VALUES (1, 3);" +
            "INSERT INTO EquipmentServerInfo VALUES (1, 77, 'R-101 remote', 'Server1', 'Bank1', '2026-03-04 05:06:07');" +
            "INSERT INTO CustomEquipmentClass VALUES (200, 'Pool class', 'Vessel', 'Volume', 'Pooled vessels', 100, 'L', 5000, 'USD', 2020, 1);" +
            "INSERT INTO CustomEquipmentDropDown VALUES (200, 'Material', NULL, 'SS316');" +
            "INSERT INTO CustomEquipmentClassPropertyAssociation VALUES (200, 448, 'L');" +
            "INSERT INTO CustomEquipmentClassPropertyAssociation VALUES (200, 10, NULL);";

        [Fact]
        public void GetComponentsReadsEveryTableOfTheProject()
        {
            string strPath = TestDatabase.CreateProject(Rows);
            try
            {
                // Passing a file path instead of a listed bank name opens that file as a project.
                IDataBank bank = new EquipComponentModule().GetDataBank(strPath);

                var components = TestDatabase.ByEquipmentID(bank.GetComponents());

                Assert.Equal(3, components.Count);
                var reactor = components[1];
                // 427 is TAGNAME, filled from BPTag, and 437 is MAXDP.
                Assert.Equal("R-101", reactor[427].PropertyValue);
                Assert.Equal(10.5, reactor[437].PropertyValue);
                // Class 5 has no custom class row, so its class property stays a plain int. Pool
                // 2's class 200 does have a row and comes back as a CustomEquipmentClass object.
                Assert.Equal(5, reactor[0x1a6].PropertyValue);
                // Property row 7 has a NULL number, so its value comes from the text column, and
                // its unit column gives 'lining'.
                Assert.Equal("Glass", reactor[7].PropertyValue);
                Assert.Equal("lining", reactor[7].PropertyUOM);
                // Because 448 is in the custom property table, its value is a CustomProperty. That
                // object carries the row's value plus the property's name, its rule and its
                // drop-down choices in the order they were inserted.
                CustomProperty duty = (CustomProperty)reactor[448].PropertyValue;
                Assert.Equal("High", duty.objPropertyValue);
                Assert.Equal("Duty", duty.strPropertyName);
                Assert.Equal(2, duty.nValidationRule);
                Assert.Equal(new[] { "High", "Low" }, duty.strChoices);
                // The single association row (1, 3) gives an int array at 0x1bd, and 0x1be reads
                // true.
                Assert.Equal(new[] { 3 }, reactor[0x1bd].PropertyValue);
                Assert.Equal(true, reactor[0x1be].PropertyValue);
                ServerInfoData server = (ServerInfoData)reactor[0x1bf].PropertyValue;
                Assert.Equal(77, server.nServerEquipmentID);
                Assert.Equal("Bank1", server.strDataBankName);
                // The timestamp text in the server info row comes back as a DateTime.
                Assert.Equal(new DateTime(2026, 3, 4, 5, 6, 7), server.timestamp);

                var pool = components[2];
                // The two EquipmentPool rows for pool 2 give its member ids in an int array at
                // 0x1bc.
                Assert.Equal(new[] { 1, 3 }, pool[0x1bc].PropertyValue);
                CustomEquipmentClass customClass = (CustomEquipmentClass)pool[0x1a6].PropertyValue;
                Assert.Equal("Pool class", customClass.strClassName);
                Assert.Equal(2020, customClass.nBaseYear);
                Assert.Equal("SS316", customClass.dropDownInfo[0].strDescription2);
                // The NULL first description reads as a null string, not as an empty one.
                Assert.Null(customClass.dropDownInfo[0].strDescription1);
                Assert.Equal(2, customClass.propertyAssociation.Length);
                // The link to 448 finds a custom property. The link to 10, which has no custom
                // property row, leaves customProperty null.
                Assert.Equal("Duty", customClass.propertyAssociation[0].customProperty.strPropertyName);
                Assert.Null(customClass.propertyAssociation[1].customProperty);
            }
            finally
            {
                File.Delete(strPath);
            }
        }

        [Fact]
        public void AMissingDatabaseGivesNullAndLogsTheError()
        {
            TextWriter stderr = Console.Error;
            StringWriter log = new StringWriter();
            // LogHelper writes to Console.Error, so redirecting it lets the test read the log. The
            // finally block restores it for later tests.
            Console.SetError(log);
            try
            {
                // A GUID file name guarantees the file does not exist. The connection does not
                // create a missing file, so GetDataBank succeeds here and only the reads fail.
                IDataBank bank = new EquipComponentModule().GetDataBank(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mdb"));

                Assert.Null(bank.GetComponents());
                Assert.Null(bank.MoveTo(0x1a5, 1));
                Assert.Contains("Fail to fill dataset.", log.ToString());
            }
            finally
            {
                Console.SetError(stderr);
            }
        }

        [Fact]
        public void ACustomClassWithNoDropDownRowGivesNullUntilTheRowIsAdded()
        {
            string strPath = TestDatabase.CreateProject(Rows + "DELETE FROM CustomEquipmentDropDown;");
            try
            {
                IDataBank bank = new EquipComponentModule().GetDataBank(strPath);
                // Removing the drop-down row for class 200 makes the whole read return null. A
                // second call is still null.
                Assert.Null(bank.GetComponents());
                Assert.Null(bank.GetComponents());

                // Adding the row back through a separate connection, while the bank stays open,
                // makes the next read succeed. This shows the bank re-reads the database on each
                // call instead of keeping an earlier failure.
                using (SqliteConnection connection = new SqliteConnection("Data Source=" + strPath))
                {
                    connection.Open();
                    new SqliteCommand("INSERT INTO CustomEquipmentDropDown VALUES (200, 'Material', NULL, 'SS316');", connection).ExecuteNonQuery();
                }

                Assert.Equal(3, bank.GetComponents().Length);
            }
            finally
            {
                File.Delete(strPath);
            }
        }

        [Fact]
        public void AClassLinkToAMissingCustomPropertyLeavesTheClassWithoutLinks()
        {
            // The class gets a link to 449, which has no custom property row.
            string strPath = TestDatabase.CreateProject(Rows + "INSERT INTO CustomEquipmentClassPropertyAssociation VALUES (200, 449, NULL);");
            try
            {
                IComponent pool = new EquipComponentModule().GetDataBank(strPath).MoveTo(0x1a5, 2);

                // One unresolved link leaves the class's whole link array null, not just the
                // missing entry.
                Assert.Null(((CustomEquipmentClass)pool.MoveTo(0x1a6).PropertyValue).propertyAssociation);
            }
            finally
            {
                File.Delete(strPath);
            }
        }
    }
}
