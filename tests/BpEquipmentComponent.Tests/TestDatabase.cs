/*
 * Builds test databases by running a schema file that ships with the build, followed by a test's
 * INSERT statements, on a new SQLite file. It also turns components into dictionaries keyed by
 * property id so tests can index properties directly. CreateProject picks a fresh temp path on
 * each call, and the caller deletes the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BelneLia.BatchPlus;
using Mono.Data.Sqlite;

namespace BpEquipmentComponent.Tests
{
    /// <summary>
    /// Makes SQLite databases from the schema files that the module ships, and reads components
    /// back by property id.
    /// </summary>
    internal static class TestDatabase
    {
        public static string CreateProject(string strRows)
        {
            // A GUID name keeps parallel or repeated tests from sharing a file.
            string strPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mdb");
            Create(strPath, "Project.sql", strRows);
            return strPath;
        }

        public static void Create(string strPath, string strSchemaFile, string strRows)
        {
            // The schema is read from the Database folder under the test's base directory.
            string strSchema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Database", strSchemaFile));
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + strPath))
            {
                connection.Open();
                // Schema and rows run as one command text, so every table exists before the rows
                // insert into it.
                new SqliteCommand(strSchema + strRows, connection).ExecuteNonQuery();
            }
        }

        public static Dictionary<int, IProperty> Properties(IComponent component)
        {
            Dictionary<int, IProperty> properties = new Dictionary<int, IProperty>();
            foreach (IProperty property in component.GetProperties())
            {
                // Dictionary.Add throws on a duplicate id, so a component that lists one property
                // twice fails the test.
                properties.Add(property.PropertyID, property);
            }
            return properties;
        }

        /// <summary>
        /// The components keyed by their equipment id, property 0x1a5.
        /// </summary>
        public static Dictionary<int, Dictionary<int, IProperty>> ByEquipmentID(IComponent[] components)
        {
            Dictionary<int, Dictionary<int, IProperty>> byID = new Dictionary<int, Dictionary<int, IProperty>>();
            foreach (IComponent component in components)
            {
                Dictionary<int, IProperty> properties = Properties(component);
                // A component without property 0x1a5 throws KeyNotFoundException here, and two
                // components with the same equipment id throw on Add.
                byID.Add((int)properties[0x1a5].PropertyValue, properties);
            }
            return byID;
        }
    }
}
