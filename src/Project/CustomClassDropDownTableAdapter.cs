/*
 * Supplies a query that reads every row and column of the configured table; AddFilter and
 * AddProperty are empty, so nothing a caller adds narrows the result.
 */
using System.Data.OleDb;

namespace BelneLia.BatchPlus.Interfaces.Equipment.Project
{
    public class CustomClassDropDownTableAdapter : TableAdapter
    {
        public CustomClassDropDownTableAdapter(string strTableName)
        {
            m_strTableName = strTableName;
        }

        public override void AddFilter(int nPropertyID, object objValue)
        {
        }

        public override void AddProperty(int nPropertyID)
        {
        }

        protected override OleDbCommand GenerateCmdString()
        {
            return new OleDbCommand("SELECT * FROM " + m_strTableName);
        }
    }
}
