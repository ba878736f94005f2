// Stand-in for the host program that loads this plug-in: the interfaces it hands in, its logger
// and its property ids. The host can't be had on these machines; only the members that the
// module calls are here.
using System;

namespace BelneLia.BatchPlus
{
    public interface IUserComponentModule
    {
        IDataBank GetDataBank(string strDataBankName);
        string[] GetDataBankNames();
        void Initialize();
        void UnInitialize();
    }

    public interface IDataBank
    {
        IComponent[] GetComponents();
        IComponent MoveTo(int nPropertyID, object objPropertyValue);
        void SelectProperties(int[] nPropertyIDs);
        void SetFilter(int[] nPropertyIDs, object[] objValues);
    }

    public interface IComponent
    {
        IProperty[] GetProperties();
        IProperty MoveTo(int nPropertyID);
    }

    public interface IProperty
    {
        int PropertyID { get; }
        string PropertyName { get; }
        string PropertyUOM { get; }
        object PropertyValue { get; }
    }

    /// <summary>
    /// The host's log; here each message goes to standard error.
    /// </summary>
    public class LogHelper
    {
        public static void Log(string strMessage)
        {
            Console.Error.WriteLine(strMessage);
        }
    }

    public class EnumProperties
    {
        public enum Property_id
        {
            PROPERTYID_ACUTALEQUIPMENTID = 0x1a5,
            PROPERTYID_EQUIPMENTCLASSID,
            PROPERTYID_PLANTID,
            PROPERTYID_AREAID,
            PROPERTYID_FACTORYID,
            PROPERTYID_BUILDINGID,
            PROPERTYID_TAGNAME,
            PROPERTYID_MANUFACTURER,
            PROPERTYID_SERIALNUMBER,
            PROPERTYID_MODELNUMBER,
            PROPERTYID_DESCRIPTION,
            PROPERTYID_SAFETYNOTE,
            PROPERTYID_COMPANYCODE,
            PROPERTYID_COMMENTS,
            PROPERTYID_SAPNUMBER,
            PROPERTYID_MINDP,
            PROPERTYID_MAXDP,
            PROPERTYID_MINDT,
            PROPERTYID_MAXDT,
            PROPERTYID_PRESSUREUOM,
            PROPERTYID_TEMPERATUREUOM,
            PROPERTYID_POOL,
            PROPERTYID_ASSOCIATEDEQUIPMENT = 0x1bd,
            PROPERTYID_ASSOCIATEDEQUIPMENT_NDATAREAD = 0x1be,
            PROPERTYID_SERVERINFO = 0x1bf,
            MAX_BP_CONFIG_PROPERTYID = 0x1c0,
        }
    }
}
