/*
 * Turns rows of an associated-equipment table into one list of associated IDs per actual equipment
 * ID. Each list is attached as a property on that equipment's component in the shared hashtable,
 * and the component is added when absent. ReadData walks the rows sorted by actual ID and flushes
 * the list it has gathered through SaveProperty each time the ID changes, plus once after the loop
 * for the last group. Each flush also adds a flag property marking the list as read from the
 * table.
 */
using System;
using System.Collections;
using System.Data;

namespace BelneLia.BatchPlus.Interfaces.Equipment.Project
{
    public class AssociatedEquipmentTableReader : IDataSetReader
    {
        private string m_strTableName;
        private string m_strActualIdField;
        private string m_strAssociatedIdField;

        public AssociatedEquipmentTableReader(string strTableName, string strActualIdField, string strAssociatedIdField)
        {
            m_strTableName = strTableName;
            m_strActualIdField = strActualIdField;
            m_strAssociatedIdField = strAssociatedIdField;
        }

        public void ReadData(DataSet dataSet, Hashtable htComponent)
        {
            if (dataSet.Tables.Contains(m_strTableName))
            {
                DataView dataView = new DataView(dataSet.Tables[m_strTableName]);
                // Sorting puts equal IDs next to each other; without it an ID split over two runs
                // would get two separate list properties. Example: rows (3,7), (1,4), (3,8) give 1
                // → [4] and 3 → [7, 8].
                dataView.Sort = m_strActualIdField;
                ArrayList associatedIdList = null;

                // -1 means no group yet, so SaveProperty ignores the flush at the first row.
                int nCurrentIdInList = -1;
                foreach (DataRowView dataRowView in dataView)
                {
                    if (nCurrentIdInList != (Int32)dataRowView[m_strActualIdField])
                    {
                        SaveProperty(nCurrentIdInList, associatedIdList, htComponent);
                        nCurrentIdInList = (Int32)dataRowView[m_strActualIdField];
                        associatedIdList = new ArrayList();
                    }
                    associatedIdList.Add(dataRowView[m_strAssociatedIdField]);
                }
                // Save the last one
                SaveProperty(nCurrentIdInList, associatedIdList, htComponent);
            }
        }

        private void SaveProperty(int nActualID, ArrayList IdList, Hashtable htComponent)
        {
            if (-1 == nActualID 
                || IdList == null)
            {
                return;
            }

            if (IdList.Count == 0)
            {
                return;
            }

            // ArrayList.ToArray(typeof(int)) throws InvalidCastException if any associated ID is
            // not stored as a 32-bit integer.
            int[] associatedID = (int[])(IdList.ToArray(typeof(int)));

            IProperty property = new EquipmentProperty((int)EnumProperties.Property_id.PROPERTYID_ASSOCIATEDEQUIPMENT,
                null, associatedID, null);

            IEquipComponent component = null;
            if (!htComponent.Contains(nActualID))
            {
                component = new EquipmentComponent();
                htComponent.Add(nActualID, component);
            }
            else
            {
                component = (IEquipComponent)htComponent[nActualID];
            }
            component.AddProperty(property);

            // Set the NData property
            // to mark the value reading from data table instead from client passed in.
            property = new EquipmentProperty((int)EnumProperties.Property_id.PROPERTYID_ASSOCIATEDEQUIPMENT_NDATAREAD,
                null, true, null);
            component.AddProperty(property);
        }
    }
}
