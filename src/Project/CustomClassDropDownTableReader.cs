/*
 * Gathers the drop-down entries of one custom class from a table already loaded into a DataSet.
 * Rows are filtered by class ID through a DataView and copied into an array of
 * CustomEquipmentDropDown sized to the match count. The result is true only when the table exists
 * and at least one row matches; otherwise the output array stays null.
 */
using System;
using System.Data;

namespace BelneLia.BatchPlus.Interfaces.Equipment.Project
{
    public class CustomClassDropDownTableReader
    {
        private string m_strTableName;
        private string m_strClassIdField;
        private string m_strDropDownCategoryField;
        private string m_strDescriptionOneField;
        private string m_strDescriptionTwoField;

        public CustomClassDropDownTableReader(string strTableName, string strClassIdField,
            string strDropDownCategoryField, string strDescriptionOneField, string strDescriptionTwoField)
        {
            m_strTableName = strTableName;
            m_strClassIdField = strClassIdField;
            m_strDropDownCategoryField = strDropDownCategoryField;
            m_strDescriptionOneField = strDescriptionOneField;
            m_strDescriptionTwoField = strDescriptionTwoField;
        }

        public bool ReadData(DataSet dataSet, int nClassID, out CustomEquipmentDropDown[] dropDownInfo)
        {
            bool bRet = false;
            dropDownInfo = null;
            if (!dataSet.Tables.Contains(m_strTableName))
            {
                return bRet;
            }
            DataView dataView = new DataView(dataSet.Tables[m_strTableName]);
            // The filter is a DataView expression built from the integer: for class 12 it is the
            // class ID column name followed by " = 12".
            dataView.RowFilter = m_strClassIdField + " = " + nClassID.ToString();
            int nCount = dataView.Count;
            if (nCount > 0)
            {
                dropDownInfo = new CustomEquipmentDropDown[nCount];
                int nIndex = 0;
                foreach (DataRowView dataRowView in dataView)
                {
                    CustomEquipmentDropDown dropDown = new CustomEquipmentDropDown();
                    // Category and second description are cast directly, so a null in either
                    // throws InvalidCastException; a null first description just leaves that field
                    // unset.
                    dropDown.strDropDownCategory = (string)dataRowView[m_strDropDownCategoryField];
                    dropDown.strDescription2 = (string)dataRowView[m_strDescriptionTwoField];
                    if (!dataRowView.Row.IsNull(m_strDescriptionOneField))
                    {
                        dropDown.strDescription1 = (string)dataRowView[m_strDescriptionOneField];
                    }
                    dropDownInfo[nIndex] = dropDown;
                    nIndex++;
                }
                bRet = true;
            }

            return bRet;
        }
    }
}
