using System;

namespace BelneLia.BatchPlus.Interfaces.Equipment.Project
{
    /// <summary>
    /// One row of the server info table: where a local equipment came from on a server.
    /// </summary>
    public class ServerInfoData
    {
        public int nLocalEquipmentID;
        public int nServerEquipmentID;
        public string strNameOnServer;
        public string strServerName;
        public string strDataBankName;
        public DateTime timestamp;
    }
}
