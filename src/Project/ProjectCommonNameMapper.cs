/*
 * Translates between property IDs and the column names of the common actual-equipment table
 * through two hashtables filled once in the constructor. GetFieldName looks up a column by
 * property ID and GetFieldID does the reverse; both return false on a miss and leave null or -1 in
 * the output. The two tables hold the same 22 pairs, one reversed. Any pair added, removed or
 * changed in one must be mirrored in the other, or the two directions disagree.
 */
using System;
using System.Collections;

namespace BelneLia.BatchPlus.Interfaces.Equipment.Project
{
    internal class ProjectCommonNameMapper : IFieldNameMapper
    {
        /// <summary>
        /// Keys are boxed Int32 values, so an entry is found only with an Int32 key; GetFieldName's
        /// parameter type makes this hold.
        /// </summary>
        private Hashtable m_hashtableName = new Hashtable();
        /// <summary>
        /// Keys are column name strings compared with default string equality, which is
        /// case-sensitive, so "bptag" does not find the entry for "BPTag".
        /// </summary>
        private Hashtable m_hashtableID = new Hashtable();
        public ProjectCommonNameMapper()
        {
            // Hashtable.Add throws ArgumentException on a duplicate key, so listing a property ID
            // twice fails at construction; every ID and every column name here is distinct.
            m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_ACUTALEQUIPMENTID, TableConstString.PROJECT_COMMON_EQUIPID_FIELD);
            m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_EQUIPMENTCLASSID, TableConstString.PROJECT_COMMON_CLASSID_FIELD);
            m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_PLANTID, TableConstString.PROJECT_COMMON_PLANTID_FIELD);
            m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_AREAID, TableConstString.PROJECT_COMMON_AREAID_FIELD);
            m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_FACTORYID, TableConstString.PROJECT_COMMON_FACTORYID_FIELD);
            m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_BUILDINGID, TableConstString.PROJECT_COMMON_BUILDINGID_FIELD);
            // Example: PROPERTYID_TAGNAME maps to the column "BPTag", and "BPTag" maps back to
            // PROPERTYID_TAGNAME.
            m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_TAGNAME, TableConstString.PROJECT_COMMON_EQUIP_NAME_FIELD);
            m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_MANUFACTURER, TableConstString.PROJECT_COMMON_MANUFACTURER_FIELD);
            m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_SERIALNUMBER, TableConstString.PROJECT_COMMON_SN_FIELD);
            m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_MODELNUMBER, TableConstString.PROJECT_COMMON_MN_FIELD);
            m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_DESCRIPTION, TableConstString.PROJECT_COMMON_DESCRIPTION_FIELD);
            m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_SAFETYNOTE, TableConstString.PROJECT_COMMON_SAFETYNOTE_FIELD);
            m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_COMPANYCODE, TableConstString.PROJECT_COMMON_COMPANYCODE_FIELD);
            m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_COMMENTS, TableConstString.PROJECT_COMMON_COMMENT_FIELD);
            m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_SAPNUMBER, TableConstString.PROJECT_COMMON_SAPNUMBER_FIELD);
            // These design limit entries and the two UOM entries after them use column names that
            // the catalog common table in TableConstString spells the same way.
            m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_MINDP, TableConstString.PROJECT_COMMON_MINDP_FIELD);
            m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_MAXDP, TableConstString.PROJECT_COMMON_MAXDP_FIELD);
            m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_MINDT, TableConstString.PROJECT_COMMON_MINDT_FIELD);
            m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_MAXDT, TableConstString.PROJECT_COMMON_MAXDT_FIELD);
            m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_PRESSUREUOM, TableConstString.PROJECT_COMMON_PRESSUREUOM_FIELD);
            m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_TEMPERATUREUOM, TableConstString.PROJECT_COMMON_TEMPERATUREUOM_FIELD);
            m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_POOL, TableConstString.PROJECT_COMMON_POOL_FIELD);

            // Reverse of the list above, in the same order; the column names must be distinct for
            // the same reason as the IDs above.
            m_hashtableID.Add(TableConstString.PROJECT_COMMON_EQUIPID_FIELD, (int)EnumProperties.Property_id.PROPERTYID_ACUTALEQUIPMENTID);
            m_hashtableID.Add(TableConstString.PROJECT_COMMON_CLASSID_FIELD, (int)EnumProperties.Property_id.PROPERTYID_EQUIPMENTCLASSID);
            m_hashtableID.Add(TableConstString.PROJECT_COMMON_PLANTID_FIELD, (int)EnumProperties.Property_id.PROPERTYID_PLANTID);
            m_hashtableID.Add(TableConstString.PROJECT_COMMON_AREAID_FIELD, (int)EnumProperties.Property_id.PROPERTYID_AREAID);
            m_hashtableID.Add(TableConstString.PROJECT_COMMON_FACTORYID_FIELD, (int)EnumProperties.Property_id.PROPERTYID_FACTORYID);
            m_hashtableID.Add(TableConstString.PROJECT_COMMON_BUILDINGID_FIELD, (int)EnumProperties.Property_id.PROPERTYID_BUILDINGID);
            m_hashtableID.Add(TableConstString.PROJECT_COMMON_EQUIP_NAME_FIELD, (int)EnumProperties.Property_id.PROPERTYID_TAGNAME);
            m_hashtableID.Add(TableConstString.PROJECT_COMMON_MANUFACTURER_FIELD, (int)EnumProperties.Property_id.PROPERTYID_MANUFACTURER);
            m_hashtableID.Add(TableConstString.PROJECT_COMMON_SN_FIELD, (int)EnumProperties.Property_id.PROPERTYID_SERIALNUMBER);
            m_hashtableID.Add(TableConstString.PROJECT_COMMON_MN_FIELD, (int)EnumProperties.Property_id.PROPERTYID_MODELNUMBER);
            m_hashtableID.Add(TableConstString.PROJECT_COMMON_DESCRIPTION_FIELD, (int)EnumProperties.Property_id.PROPERTYID_DESCRIPTION);
            m_hashtableID.Add(TableConstString.PROJECT_COMMON_SAFETYNOTE_FIELD, (int)EnumProperties.Property_id.PROPERTYID_SAFETYNOTE);
            m_hashtableID.Add(TableConstString.PROJECT_COMMON_COMPANYCODE_FIELD, (int)EnumProperties.Property_id.PROPERTYID_COMPANYCODE);
            m_hashtableID.Add(TableConstString.PROJECT_COMMON_COMMENT_FIELD, (int)EnumProperties.Property_id.PROPERTYID_COMMENTS);
            m_hashtableID.Add(TableConstString.PROJECT_COMMON_SAPNUMBER_FIELD, (int)EnumProperties.Property_id.PROPERTYID_SAPNUMBER);
            m_hashtableID.Add(TableConstString.PROJECT_COMMON_MINDP_FIELD, (int)EnumProperties.Property_id.PROPERTYID_MINDP);
            m_hashtableID.Add(TableConstString.PROJECT_COMMON_MAXDP_FIELD, (int)EnumProperties.Property_id.PROPERTYID_MAXDP);
            m_hashtableID.Add(TableConstString.PROJECT_COMMON_MINDT_FIELD, (int)EnumProperties.Property_id.PROPERTYID_MINDT);
            m_hashtableID.Add(TableConstString.PROJECT_COMMON_MAXDT_FIELD, (int)EnumProperties.Property_id.PROPERTYID_MAXDT);
            m_hashtableID.Add(TableConstString.PROJECT_COMMON_PRESSUREUOM_FIELD, (int)EnumProperties.Property_id.PROPERTYID_PRESSUREUOM);
            m_hashtableID.Add(TableConstString.PROJECT_COMMON_TEMPERATUREUOM_FIELD, (int)EnumProperties.Property_id.PROPERTYID_TEMPERATUREUOM);
            m_hashtableID.Add(TableConstString.PROJECT_COMMON_POOL_FIELD, (int)EnumProperties.Property_id.PROPERTYID_POOL);
        }

        /// <summary>
        /// ContainsKey is checked before the indexer, so an unknown ID returns false with a null
        /// name instead of passing on the null the indexer would give.
        /// </summary>
        public bool GetFieldName(Int32 nPropertyID, out string strFieldName)
        {
            strFieldName = null;
            if (m_hashtableName.ContainsKey(nPropertyID))
            {
                strFieldName = (string)(m_hashtableName[nPropertyID]);
                return true;
            }
            return false;
        }
        /// <summary>
        /// An unknown name returns false with -1; callers need the return value, since -1 is only
        /// the value left in the output on a miss.
        /// </summary>
        public bool GetFieldID(string strFieldName, out Int32 nPropertyID)
        {
            nPropertyID = -1;
            if (m_hashtableID.ContainsKey(strFieldName))
            {
                nPropertyID = (Int32)(m_hashtableID[strFieldName]);
                return true;
            }
            return false;
        }
    }
}
