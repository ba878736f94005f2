/*
 * Maps integer property IDs to the data set adapter that supplies them, using a lookup table built
 * once in the constructor. EquipDataBank asks FindAdapter which adapter a selected or filtered
 * property belongs to. Any ID not in the table yields E_NONE_USE, and callers then skip that ID.
 */
namespace BelneLia.BatchPlus.Interfaces.Equipment
{
    using System.Collections;

    public class DataSetAdapterMapper : IDataSetAdapterMapper
    {
        private Hashtable m_hashTable;

        public DataSetAdapterMapper()
        {
            this.m_hashTable = new Hashtable();
            // IDs 1 to 418 go to the property adapter and IDs 421 to 443 to the common adapter.
            // Hashtable.Add throws on a repeated key, so the enum IDs added after these loops must
            // lie outside both ranges, must not be 444, and must differ from each other.
            for (int i = 1; i <= 0x1a2; i++)
            {
                this.m_hashTable.Add(i, EDATASETADAPTERNAME.E_PROPERTY);
            }
            for (int j = 0x1a5; j <= 0x1bb; j++)
            {
                this.m_hashTable.Add(j, EDATASETADAPTERNAME.E_COMMON);
            }
            this.m_hashTable.Add(0x1bc, EDATASETADAPTERNAME.E_POOL);
            this.m_hashTable.Add((int)EnumProperties.Property_id.PROPERTYID_ASSOCIATEDEQUIPMENT_NDATAREAD, EDATASETADAPTERNAME.E_ASSOCIATED_EQUIPMENT);
            this.m_hashTable.Add((int)EnumProperties.Property_id.PROPERTYID_ASSOCIATEDEQUIPMENT, EDATASETADAPTERNAME.E_ASSOCIATED_EQUIPMENT);
            this.m_hashTable.Add((int)EnumProperties.Property_id.PROPERTYID_SERVERINFO, EDATASETADAPTERNAME.E_SERVER_INFO);
        }

        public EDATASETADAPTERNAME FindAdapter(int nPropertyID)
        {
            if (this.m_hashTable.ContainsKey(nPropertyID))
            {
                return (EDATASETADAPTERNAME) this.m_hashTable[nPropertyID];
            }
            return EDATASETADAPTERNAME.E_NONE_USE;
        }
    }
}
