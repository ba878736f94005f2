/*
 * Builds one CustomEquipmentClass for a class ID from three tables already loaded into a DataSet.
 * ReadData first fetches the drop-down entries, which are required, then the property links, which
 * are optional. It then hands both to GenerateCustomEquipmentClass, which copies the non-null
 * columns of the class row and attaches the two arrays. A missing class table or class row yields
 * false and a null class; a class with no drop-down rows raises an exception instead.
 */
using System;
using System.Data;

namespace BelneLia.BatchPlus.Interfaces.Equipment.Project
{
    public class CustomClassTableReader
    {
        private string m_strTableName;

        /// <summary>
        /// Both inner readers are bound to fixed table and column constants in the constructor;
        /// only the class table name comes from the caller.
        /// </summary>
        private CustomClassDropDownTableReader m_customClassDropDownTableReader;
        private CustomClassPropertyAssociationTableReader m_customClassPropertyAssociationTableReader;

        public CustomClassTableReader(string strTableName)
        {
            m_strTableName = strTableName;
            m_customClassDropDownTableReader = new CustomClassDropDownTableReader(
                TableConstString.PROJECT_CUSTOM_CLASS_DROPDOWN_TABLE_NAME,
                TableConstString.PROJECT_CUSTOM_CLASS_DROPDOWN_CLASSID_FIELD,
                TableConstString.PROJECT_CUSTOM_CLASS_DROPDOWN_CATEGORY_FIELD,
                TableConstString.PROJECT_CUSTOM_CLASS_DROPDOWN_DESCRIPTIONONE_FIELD,
                TableConstString.PROJECT_CUSTOM_CLASS_DROPDOWN_DESCRIPTIONTWO_FIELD);
            m_customClassPropertyAssociationTableReader = new CustomClassPropertyAssociationTableReader(
                TableConstString.PROJECT_CUSTOM_CLASS_PROPERTY_ASSOCIATION_TABLE_NAME,
                TableConstString.PROJECT_CUSTOM_CLASS_PROPERTY_ASSOCIATION_CLASSID_FIELD,
                TableConstString.PROJECT_CUSTOM_CLASS_PROPERTY_ASSOCIATION_PROPERTYID_FIELD,
                TableConstString.PROJECT_CUSTOM_CLASS_PROPERTY_ASSOCIATION_PROPERTYUOMBASIS_FIELD);
        }

        public bool ReadData(DataSet dataSet, int nClassID, out CustomEquipmentClass customEquipmentClass)
        {
            customEquipmentClass = null;
            // Without the class table nothing else is read and the method returns false.
            if (dataSet.Tables.Contains(m_strTableName))
            {
                CustomEquipmentDropDown[] dropDownInfo;
                bool bRet = m_customClassDropDownTableReader.ReadData(dataSet, nClassID,
                    out dropDownInfo);
                if (!bRet)
                {
                    // Reached when the drop-down table is absent or holds no row for this class,
                    // so a class without drop-down entries cannot be read at all.
                    throw new System.Exception("Lack of custom class info in drop down table. Class ID: " + nClassID.ToString());
                }

                CustomEquipmentClassPropertyAssociation[] propertyAssociation;
                // Links are optional. A failed read leaves a partly filled array, so the class
                // then gets no links.
                bRet = m_customClassPropertyAssociationTableReader.ReadData(dataSet, nClassID,
                    out propertyAssociation);
                if (!bRet)
                {
                    propertyAssociation = null;
                }

                if (GenerateCustomEquipmentClass(dataSet, nClassID, dropDownInfo,
                    propertyAssociation, out customEquipmentClass))
                {
                    return true;
                }
            }
            return false;
        }

        private bool GenerateCustomEquipmentClass(DataSet dataSet, int nClassID, CustomEquipmentDropDown[] dropDownInfo,
            CustomEquipmentClassPropertyAssociation[] propertyAssociation,
            out CustomEquipmentClass customEquipmentClass)
        {
            customEquipmentClass = null;

            // From ReadData this array is never null, since a failed drop-down read has already
            // thrown; the check keeps the method from building a class without entries.
            if (dropDownInfo == null)
            {
                return false;
            }

            if (!dataSet.Tables.Contains(m_strTableName))
            {
                return false;
            }
            DataView dataView = new DataView(dataSet.Tables[m_strTableName]);
            // The column name is written out here instead of being taken from a constant; it
            // matches the value of PROJECT_CUSTOM_CLASS_CLASSID_FIELD, so changing that constant
            // alone would not change this filter.
            dataView.RowFilter = "EquipmentClassID = " + nClassID.ToString();
            if (dataView.Count == 0)
            {
                return false;
            }
            // Only the first matching row is used; any further rows for the same ID are ignored.
            DataRowView dataRowView = dataView[0];

            customEquipmentClass = new CustomEquipmentClass();
            // Columns are walked by name, so a column absent from the loaded table, or null in
            // this row, simply leaves the matching field at its default, and columns with no case
            // are skipped. The case labels compile because the TableConstString members are const.
            foreach (DataColumn dataColumn in dataSet.Tables[m_strTableName].Columns)
            {
                if (! dataRowView.Row.IsNull(dataColumn))
                {
                    switch (dataColumn.ColumnName)
                    {
                        case TableConstString.PROJECT_CUSTOM_CLASS_CLASSID_FIELD:
                            // The (int) casts need the column to hold a boxed Int32; a column
                            // loaded as any other type throws InvalidCastException.
                            customEquipmentClass.nClassID = (int)dataRowView[dataColumn.ColumnName];
                            break;
                        case TableConstString.PROJECT_CUSTOM_CLASS_CLASSNAME_FIELD:
                            customEquipmentClass.strClassName = (string)dataRowView[dataColumn.ColumnName];
                            break;
                        case TableConstString.PROJECT_CUSTOM_CLASS_TYPE_FIELD:
                            customEquipmentClass.strEquipmentType = (string)dataRowView[dataColumn.ColumnName];
                            break;
                        case TableConstString.PROJECT_CUSTOM_CLASS_CAPACITYSIZINGBASIS_FIELD:
                            customEquipmentClass.strCapacitySizingBasis = (string)dataRowView[dataColumn.ColumnName];
                            break;
                        case TableConstString.PROJECT_CUSTOM_CLASS_DESCRIPTION_FIELD:
                            customEquipmentClass.strDescription = (string)dataRowView[dataColumn.ColumnName];
                            break;
                        case TableConstString.PROJECT_CUSTOM_CLASS_BASECAPACITY_FIELD:
                            customEquipmentClass.nBaseCapacity = (int)dataRowView[dataColumn.ColumnName];
                            break;
                        case TableConstString.PROJECT_CUSTOM_CLASS_BASECAPACITYUOM_FIELD:
                            customEquipmentClass.strBaseCapacityUOM = (string)dataRowView[dataColumn.ColumnName];
                            break;
                        case TableConstString.PROJECT_CUSTOM_CLASS_BASECOST_FIELD:
                            customEquipmentClass.nBaseCost = (int)dataRowView[dataColumn.ColumnName];
                            break;
                        case TableConstString.PROJECT_CUSTOM_CLASS_BASECOSTUOM_FIELD:
                            customEquipmentClass.strBaseCostUOM = (string)dataRowView[dataColumn.ColumnName];
                            break;
                        case TableConstString.PROJECT_CUSTOM_CLASS_BASEYEAR_FIELD:
                            customEquipmentClass.nBaseYear = (int)dataRowView[dataColumn.ColumnName];
                            break;
                        case TableConstString.PROJECT_CUSTOM_CLASS_COSTEXPONENT_FIELD:
                            customEquipmentClass.nCostExponent = (int)dataRowView[dataColumn.ColumnName];
                            break;
                    }
                }
            }

            // propertyAssociation may be null here when the link read failed or found no rows.
            customEquipmentClass.propertyAssociation = propertyAssociation;
            customEquipmentClass.dropDownInfo = dropDownInfo;

            return true;
        }
    }
}
