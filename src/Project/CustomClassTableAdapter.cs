/*
 * Supplies a query that reads every row and column of the configured class table; the empty
 * AddFilter and AddProperty overrides leave it unfiltered.
 */
using System.Data.OleDb;

namespace BelneLia.BatchPlus.Interfaces.Equipment.Project
{
    public class CustomClassTableAdapter : TableAdapter
    {
        public CustomClassTableAdapter(string strTableName)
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
