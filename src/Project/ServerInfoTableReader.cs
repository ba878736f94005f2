/*
 * Turns each row of the server-info table into a ServerInfoData and attaches it as a server-info
 * property to the component stored under the row's local equipment ID in the shared hashtable. The
 * component is created and added when absent. Rows are not grouped: two rows for one local ID add
 * two server-info properties to the same component.
 */
using System;
using System.Collections;
using System.Data;

namespace BelneLia.BatchPlus.Interfaces.Equipment.Project
{
    public class ServerInfoTableReader : IDataSetReader
    {
        private string m_strTableName;
        private string m_strLocalIdField;
        private string m_strServerIdField;
        private string m_strNameOnServerField;
        private string m_strServerNameField;
        private string m_strServerDataBankNameField;
        private string m_strLocalTimestampField;

        public ServerInfoTableReader(string strTableName, string strLocalIdField, string strServerIdField,
            string strNameOnServerField, string strServerNameField, string strDataBankNameField, 
            string strTimestampField)
        {
            m_strTableName = strTableName;
            m_strLocalIdField = strLocalIdField;
            m_strServerIdField = strServerIdField;
            m_strNameOnServerField = strNameOnServerField;
            m_strServerNameField = strServerNameField;
            m_strServerDataBankNameField = strDataBankNameField;
            m_strLocalTimestampField = strTimestampField;
        }

        public void ReadData(DataSet dataSet, Hashtable htComponent)
        {
            if (dataSet.Tables.Contains(m_strTableName))
            {
                foreach (DataRow dataRow in dataSet.Tables[m_strTableName].Rows)
                {
                    ServerInfoData serverData = new ServerInfoData();
                    // Every column is read with a direct cast, so a null or differently typed
                    // value in any of them throws InvalidCastException and stops the read.
                    // Components from earlier rows are then already in the hashtable.
                    int nLocalEquipmentID = (int)dataRow[m_strLocalIdField];
                    serverData.nLocalEquipmentID = nLocalEquipmentID;
                    serverData.nServerEquipmentID = (int)dataRow[m_strServerIdField];
                    serverData.strNameOnServer = (string)dataRow[m_strNameOnServerField];
                    serverData.strServerName = (string)dataRow[m_strServerNameField];
                    serverData.strDataBankName = (string)dataRow[m_strServerDataBankNameField];
                    serverData.timestamp = (DateTime)(dataRow[m_strLocalTimestampField]);

                    IProperty property = new EquipmentProperty((int)EnumProperties.Property_id.PROPERTYID_SERVERINFO, null, serverData, null);
                    IEquipComponent component = null;
                    // The key is the boxed int, so this check and the later Add or lookup agree on
                    // the same ID value whichever variable supplies it.
                    if (!htComponent.Contains(serverData.nLocalEquipmentID))
                    {
                        component = new EquipmentComponent();
                        htComponent.Add(nLocalEquipmentID, component);
                    }
                    else
                    {
                        component = (IEquipComponent)htComponent[nLocalEquipmentID];
                    }
                    component.AddProperty(property);
                }
            }
        }
    }
}
