/*
 * Builds an OLE DB SELECT over the configured table, narrowed to the ID values collected by
 * AddFilter. Each value becomes one positional parameter tested against the main ID column, and
 * the tests are joined with OR, so a row matching any value is returned. With no filters every row
 * comes back. AddProperty does nothing, so all columns are always selected.
 */
using System.Collections.Generic;
using System.Data.OleDb;

namespace BelneLia.BatchPlus.Interfaces.Equipment.Project
{
    // Associated Equipment Table Adapter

    public class AssociatedEquipmentTableAdapter : TableAdapter
    {
        private string m_strMainIdField;

        public AssociatedEquipmentTableAdapter( string strTableName, string strMainIdField)
        {
            m_strTableName = strTableName;
            m_strMainIdField = strMainIdField;
        }

        /// <summary>
        /// Only the value is used later; the property ID is kept in the pair, but every filter
        /// tests the same main ID column.
        /// </summary>
        public override void AddFilter(int nPropertyID, object objValue)
        {
            KeyValuePair<int, object> element = new KeyValuePair<int, object>(nPropertyID, objValue);

            m_parameterList.Add(element);
        }

        public override void AddProperty(int nPropertyID)
        {
        }

        protected override OleDbCommand GenerateCmdString()
        {
            OleDbCommand cmd = new OleDbCommand();
            string strCmd = "SELECT * FROM " + m_strTableName;
            if (m_parameterList != null)
            {
                string strCondition = null;
                foreach (KeyValuePair<int, object> property in m_parameterList)
                {
                    if (strCondition != null)
                    {
                        strCondition += " OR ";
                    }

                    // Example: filters 5 and 9 give "WHERE F = ? OR F = ?" with parameters 5 then
                    // 9; OLE DB binds "?" by position, so parameters must be added in this same
                    // order.
                    strCondition += m_strMainIdField + " = ?";

                    cmd.Parameters.Add(m_strMainIdField, OleDbType.Integer).Value = property.Value;
                }

                if (strCondition != null)
                {
                    strCmd += " WHERE " + strCondition;
                }
            }
            cmd.CommandText = strCmd;

            return cmd;
        }
    }


}
