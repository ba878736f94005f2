/*
 * Runs SelectProperties, SetFilter and MoveTo against the project from ProjectBankTests. In that
 * project, equipment 3 is also a pool holding 1, and 3 is associated back to 1. xUnit makes a new
 * instance for each test, so each test gets its own database file through the field initializer,
 * and Dispose deletes it.
 */
using System;
using System.IO;
using System.Linq;
using BelneLia.BatchPlus;
using BelneLia.BatchPlus.Interfaces.Equipment;
using Xunit;

namespace BpEquipmentComponent.Tests
{
    /// <summary>
    /// SelectProperties, SetFilter and MoveTo on the project of ProjectBankTests, with a second pool
    /// and a second association.
    /// </summary>
    public class SelectFilterMoveToTests : IDisposable
    {
        private string m_strPath = TestDatabase.CreateProject(ProjectBankTests.Rows +
            "INSERT INTO EquipmentPool VALUES (3, 1); INSERT INTO AssociatedEquipment VALUES (3, 1);");
        private IDataBank m_bank;

        public SelectFilterMoveToTests()
        {
            m_bank = new EquipComponentModule().GetDataBank(m_strPath);
        }

        public void Dispose()
        {
            File.Delete(m_strPath);
        }

        [Fact]
        public void SelectPropertiesReadsOnlyTheChosenColumnsAndPropertyRows()
        {
            m_bank.SelectProperties(new[] { 0x1a5, 427, 10 });

            var components = TestDatabase.ByEquipmentID(m_bank.GetComponents());

            // Equipment 1 gets its property row 10 plus ids 421 and 427. Pool 2 has no row 10, so
            // it gets only 421 and 427.
            Assert.Equal(new[] { 10, 421, 427 }, components[1].Keys.OrderBy(nID => nID));
            Assert.Equal(new[] { 421, 427 }, components[2].Keys.OrderBy(nID => nID));
        }

        [Fact]
        public void AFilterOnCommonColumnsKeepsTheEquipmentThatMatchesAnyOfThem()
        {
            // The filter ids are or'ed together. Tag "R-101" matches equipment 1 and manufacturer
            // (428) "Bolt" matches equipment 3, while pool 2 matches neither.
            m_bank.SetFilter(new[] { 427, 428 }, new object[] { "R-101", "Bolt" });

            var components = TestDatabase.ByEquipmentID(m_bank.GetComponents());

            Assert.Equal(new[] { 1, 3 }, components.Keys.OrderBy(nID => nID));
        }

        [Theory]
        [InlineData(7, "Glass", 2500.0)]
        [InlineData(10, 4000, 4000.0)]
        public void AFilterOnAPropertyValueKeepsEveryPropertyRowOfTheMatchingEquipment(int nPropertyID, object objValue, double dCapacity)
        {
            // "Glass" on row 7 matches only equipment 1, yet its row 10 still reads 2500. The int
            // 4000 matches equipment 3's row 10, which reads back as the double 4000.0.
            m_bank.SetFilter(new[] { nPropertyID }, new[] { objValue });

            IComponent component = Assert.Single(m_bank.GetComponents());

            Assert.Equal(dCapacity, component.MoveTo(10).PropertyValue);
        }

        [Fact]
        public void AFilterOnAPropertyValueNarrowsEveryChosenPropertyRow()
        {
            m_bank.SelectProperties(new[] { 7, 10 });
            m_bank.SetFilter(new[] { 10 }, new object[] { 4000 });

            IComponent component = Assert.Single(m_bank.GetComponents());

            // With only 7 and 10 selected, the matching equipment comes back with property 10
            // alone; no common column is returned.
            Assert.Equal(10, Assert.Single(component.GetProperties()).PropertyID);
        }

        [Fact]
        public void AFilterOnAPoolIDReadsThatPoolOnly()
        {
            // Equipment 3 is now a pool too, but the filter on pool id 2 keeps only pool 2.
            m_bank.SetFilter(new[] { 0x1bc }, new object[] { 2 });

            IComponent component = Assert.Single(m_bank.GetComponents());

            Assert.Equal(new[] { 1, 3 }, component.MoveTo(0x1bc).PropertyValue);
        }

        [Fact]
        public void AFilterOnTheEquipmentIDReachesEveryChosenTable()
        {
            m_bank.SelectProperties(new[] { 0x1bd });
            m_bank.SetFilter(new[] { 0x1a5 }, new object[] { 1 });

            IComponent component = Assert.Single(m_bank.GetComponents());

            Assert.Equal("R-101", component.MoveTo(427).PropertyValue);
            // The association rows are (1, 3) and (3, 1). Filtering on equipment 1 leaves only 3.
            Assert.Equal(new[] { 3 }, component.MoveTo(0x1bd).PropertyValue);
        }

        [Fact]
        public void AFilterWithMoreIDsThanValuesThrows()
        {
            // Two ids with one value must throw exactly System.Exception, since Assert.Throws
            // rejects derived types.
            Assert.Throws<Exception>(() => m_bank.SetFilter(new[] { 427, 428 }, new object[] { "R-101" }));
        }

        [Fact]
        public void MoveToFindsByEquipmentIDOrByAnotherPropertyAndElseGivesNull()
        {
            Assert.Equal("R-102", m_bank.MoveTo(0x1a5, 3).MoveTo(427).PropertyValue);
            Assert.Equal(1, m_bank.MoveTo(427, "R-101").MoveTo(0x1a5).PropertyValue);
            // A value that matches no equipment gives null rather than throwing.
            Assert.Null(m_bank.MoveTo(427, "R-999"));
        }
    }
}
