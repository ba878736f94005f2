/*
 * Reads the property links of one custom class from a loaded DataSet table, each matching row
 * giving a property ID and an optional UOM basis. IDs at or below zero, or at or above
 * MAX_BP_CONFIG_PROPERTYID, count as custom. Their definition is loaded through an inner
 * CustomPropertyTableReader into the link's customProperty. The result is true only when the table
 * exists, at least one row matches and every custom lookup succeeds.
 */
using System;
using System.Data;


namespace BelneLia.BatchPlus.Interfaces.Equipment.Project
{
    public class CustomClassPropertyAssociationTableReader
    {
        private string m_strTableName;
        private string m_strClassIdField;
        private string m_strPropertyIdField;
        private string m_strUomBasisField;

        private CustomPropertyTableReader m_customPropertyTableReader;

        public CustomClassPropertyAssociationTableReader(string strTableName, string strClassIdField,
            string strPropertyIdField, string strUomBasisField)
        {
            m_strTableName = strTableName;
            m_strClassIdField = strClassIdField;
            m_strPropertyIdField = strPropertyIdField;
            m_strUomBasisField = strUomBasisField;

            // The inner reader is always bound to the fixed custom property table constants,
            // whatever table this reader was given.
            m_customPropertyTableReader = new CustomPropertyTableReader(TableConstString.PROJECT_CUSTOM_PROPERTY_TABLE_NAME,
                TableConstString.PROJECT_CUSTOM_PROPERTY_PROPERTYID_FIELD,
                TableConstString.PROJECT_CUSTOM_PROPERTY_PROPERTYNAME_FIELD,
                TableConstString.PROJECT_CUSTOM_PROPERTY_VALIDATION_FIELD);
        }

        public bool ReadData(DataSet dataSet, int nClassID, out CustomEquipmentClassPropertyAssociation[] propertyAssociation)
        {
            bool bRet = false;
            propertyAssociation = null;
            if (!dataSet.Tables.Contains(m_strTableName))
            {
                return bRet;
            }
            DataView dataView = new DataView(dataSet.Tables[m_strTableName]);
            dataView.RowFilter = m_strClassIdField + " = " + nClassID.ToString();
            int nCount = dataView.Count;
            if (nCount > 0)
            {
                int nIndex = 0;
                propertyAssociation = new CustomEquipmentClassPropertyAssociation[nCount];
                foreach (DataRowView dataRowView in dataView)
                {
                    CustomEquipmentClassPropertyAssociation association = new CustomEquipmentClassPropertyAssociation();
                    association.nEquipmentPropertyID = (int)dataRowView[m_strPropertyIdField];
                    if (!dataRowView.Row.IsNull(m_strUomBasisField))
                    {
                        association.strPropertyUOMBasis = (string)dataRowView[m_strUomBasisField];
                    }

                    // Example: an ID of 0 or below is custom although it is far from the upper
                    // bound; IDs from 1 up to one less than the bound are taken as built in and
                    // get no lookup.
                    if (association.nEquipmentPropertyID <= 0
                        || association.nEquipmentPropertyID >= ((int)EnumProperties.Property_id.MAX_BP_CONFIG_PROPERTYID))
                    {
                        if (!m_customPropertyTableReader.ReadData(dataSet, association.nEquipmentPropertyID,
                            out association.customProperty))
                        {
                            // Returns false with propertyAssociation already holding the allocated
                            // array, whose entries from this row on are still null.
                            return bRet;
                        }
                    }
                    propertyAssociation[nIndex] = association;

                    nIndex++;
                }
                bRet = true;
            }

            return bRet;
        }
    }
}
