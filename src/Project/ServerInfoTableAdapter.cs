/*
 * Builds an OLE DB SELECT over the configured server-info table, narrowed to the local equipment
 * IDs given through AddFilter. Each value adds one positional parameter on the local ID column,
 * and the parameters are joined with OR. With no filters the query has no WHERE clause and returns
 * every row. AddProperty is ignored.
 */
using System.Collections.Generic;
using System.Data.OleDb;

namespace BelneLia.BatchPlus.Interfaces.Equipment.Project
{
    public class ServerInfoTableAdapter : TableAdapter
    {
        private string m_strLocalIdField;

        public ServerInfoTableAdapter(string strTableName, string strLocalIdField)
        {
            m_strTableName = strTableName;
            m_strLocalIdField = strLocalIdField;
        }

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

                    strCondition += m_strLocalIdField + " = ?";

                    // Values are bound as Integer in the order added, which must follow the order
                    // of the "?" marks since OLE DB matches them by position.
                    cmd.Parameters.Add(m_strLocalIdField, OleDbType.Integer).Value = property.Value;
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
