/*
 * Loads equipment data from an OLE DB source into a DataSet and turns its rows into in-memory
 * components keyed by component ID. EquipDataBank collects selected properties and filters through
 * SelectProperties and SetFilter, and sends each property ID to a TableAdapter that
 * DataSetAdapterMapper picks and the subclass creates. On the next GetComponents or MoveTo,
 * FillDataSet opens one connection, has each adapter build and run its SELECT into its own table,
 * then runs the readers in m_arrayReader. These readers turn rows into EquipmentComponent objects
 * holding EquipmentProperty values. Adapters are dropped after a successful load, so the next load
 * starts from fresh selections and filters.
 */
namespace BelneLia.BatchPlus.Interfaces.Equipment
{
    using BelneLia.BatchPlus;
    using BelneLia.BatchPlus.Interfaces.Equipment.Project;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.OleDb;

    /// <summary>
    /// Selects chosen columns from one flat table, translating each property ID to a column name
    /// through the field-name mapper. IDs that the mapper cannot name are dropped without notice,
    /// from the column list and from the filters alike.
    /// </summary>
    public class CommonTableAdapter : TableAdapter
    {
        private IFieldNameMapper m_fieldNameMapper;

        public CommonTableAdapter(string strTableName, IFieldNameMapper fieldNameMapper)
        {
            this.m_strTableName = strTableName;
            this.m_fieldNameMapper = fieldNameMapper;
        }

        public override void AddFilter(int nPropertyID, object objValue)
        {
            string strFieldName;
            if (this.m_fieldNameMapper.GetFieldName(nPropertyID, out strFieldName))
            {
                // The filter keeps the column name and the raw value, and the value is later bound
                // as a command parameter rather than written into the SQL text.
                KeyValuePair<string, object> pair = new KeyValuePair<string, object>(strFieldName, objValue);
                this.m_parameterList.Add(pair);
            }
        }

        public override void AddProperty(int nPropertyID)
        {
            string strFieldName;
            if (this.m_fieldNameMapper.GetFieldName(nPropertyID, out strFieldName))
            {
                this.m_fieldList.Add(strFieldName);
            }
        }

        protected override OleDbCommand GenerateCmdString()
        {
            // For fields Name and Size with filters on Name and Type, this builds "SELECT Name,
            // Size FROM T WHERE Name = ? OR Type = ?". With no selected fields, strFields stays
            // null and the query falls back to *.
            string strFields = null;
            foreach (string strFieldName in this.m_fieldList)
            {
                if (strFields != null)
                {
                    strFields = strFields + ", ";
                }
                strFields = strFields + strFieldName;
            }
            if (strFields == null)
            {
                strFields = "*";
            }
            string commandText = "SELECT " + strFields + " FROM " + this.m_strTableName;
            OleDbCommand command = new OleDbCommand();
            // Filters are joined with OR, so a row matching any one filter is returned. OLE DB
            // parameters are positional, so each parameter is added in the same order as its ?
            // marker.
            if (this.m_parameterList.Count != 0)
            {
                string strCondition = null;
                foreach (KeyValuePair<string, object> pair in this.m_parameterList)
                {
                    if (strCondition != null)
                    {
                        strCondition = strCondition + " OR ";
                    }
                    strCondition = (strCondition + pair.Key) + " = ?";
                    command.Parameters.Add(pair.Key, OleDbType.Variant).Value = pair.Value;
                }
                commandText = commandText + " WHERE " + strCondition;
            }
            command.CommandText = commandText;
            return command;
        }
    }

    /// <summary>
    /// Turns each row of one flat table into properties on the component whose ID is in the
    /// equipment-ID column, one property per non-null column that the mapper can name.
    /// </summary>
    public class CommonTableReader : IDataSetReader
    {
        private CustomClassTableReader m_customClassTableReader;
        private IFieldNameMapper m_pNameMapper;
        private string m_strEquipIdField;
        private string m_strTableName;

        public CommonTableReader(IFieldNameMapper fieldNameMapper, string strTableName, string strEquipIdField)
        {
            this.m_pNameMapper = fieldNameMapper;
            this.m_strTableName = strTableName;
            this.m_strEquipIdField = strEquipIdField;
            this.m_customClassTableReader = new CustomClassTableReader("CustomEquipmentClass");
        }

        /// <summary>
        /// The component for nComponentID is created at the first non-null cell, even when that
        /// column has no property ID mapping. The ID column itself becomes a property if the mapper
        /// maps it.
        /// </summary>
        private void GenerateProperty(DataSet dataSet, int nComponentID, DataRow dataRow, DataColumn dataColumn, Hashtable htComponent)
        {
            if (!dataRow.IsNull(dataColumn))
            {
                EquipmentComponent component;
                if (htComponent.Contains(nComponentID))
                {
                    component = (EquipmentComponent) htComponent[nComponentID];
                }
                else
                {
                    component = new EquipmentComponent();
                    htComponent.Add(nComponentID, component);
                }
                int nPropertyID;
                if (this.m_pNameMapper.GetFieldID(dataColumn.ColumnName, out nPropertyID))
                {
                    EquipmentProperty property;
                    // A class ID from 1 to 182 is stored as the plain value. Any other class ID is
                    // replaced by the CustomEquipmentClass read from the data set. If none is
                    // found, the exception aborts the whole load through FillDataSet's catch.
                    if ((int)EnumProperties.Property_id.PROPERTYID_EQUIPMENTCLASSID == nPropertyID)
                    {
                        int nClassID = (int) dataRow[dataColumn.ColumnName];
                        if ((nClassID < 1) || (nClassID > 0xb6))
                        {
                            CustomEquipmentClass customEquipmentClass;
                            if (!this.m_customClassTableReader.ReadData(dataSet, nClassID, out customEquipmentClass))
                            {
                                throw new Exception("Expect to be a custom class component but no custom class info found.");
                            }
                            property = new EquipmentProperty(nPropertyID, null, customEquipmentClass, null);
                            component.AddProperty(property);
                            // Returning here skips the generic property below, so the class ID is
                            // not added a second time, which Hashtable.Add in AddProperty would
                            // reject.
                            return;
                        }
                    }
                    property = new EquipmentProperty(nPropertyID, null, dataRow[dataColumn.ColumnName], null);
                    component.AddProperty(property);
                }
            }
        }

        /// <summary>
        /// Every column of every row is visited, and the equipment-ID column must hold an int in
        /// each row or the cast throws. If the table is absent, htComponent is left unchanged.
        /// </summary>
        public void ReadData(DataSet dataSet, Hashtable htComponent)
        {
            if (dataSet.Tables.Contains(this.m_strTableName))
            {
                foreach (DataRow row in dataSet.Tables[this.m_strTableName].Rows)
                {
                    int nComponentID = (int) row[this.m_strEquipIdField];
                    foreach (DataColumn column in dataSet.Tables[this.m_strTableName].Columns)
                    {
                        this.GenerateProperty(dataSet, nComponentID, row, column, htComponent);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Loads a whole lookup table with no conditions. Selections and filters are ignored, so the
    /// full table is fetched on every load.
    /// </summary>
    public class CustomPropertyTableAdapter : TableAdapter
    {
        public CustomPropertyTableAdapter(string strTableName)
        {
            this.m_strTableName = strTableName;
        }

        public override void AddFilter(int nPropertyID, object objValue)
        {
        }

        public override void AddProperty(int nPropertyID)
        {
        }

        protected override OleDbCommand GenerateCmdString()
        {
            return new OleDbCommand("SELECT * FROM " + this.m_strTableName);
        }
    }

    /// <summary>
    /// Looks up the definition of a user-defined property in an already filled table, together with
    /// its drop-down choices from a second table.
    /// </summary>
    public class CustomPropertyTableReader
    {
        private PropertyDropDownTableReader m_propertyDropDownReader;
        private string m_strPropertyIdField;
        private string m_strPropertyNameField;
        private string m_strTableName;
        private string m_strValidationRuleField;

        public CustomPropertyTableReader(string strTableName, string strPropertyIdField, string strPropertyNameField, string strRuleField)
        {
            this.m_strTableName = strTableName;
            this.m_strPropertyIdField = strPropertyIdField;
            this.m_strPropertyNameField = strPropertyNameField;
            this.m_strValidationRuleField = strRuleField;
            this.m_propertyDropDownReader = new PropertyDropDownTableReader("CustomEquipmentPropertyDropDown", "EquipmentPropertyID", "PropertyDropDownChoices");
        }

        public bool ReadData(DataSet dataSet, int nPropertyID, out CustomProperty customProperty)
        {
            bool bRet = false;
            customProperty = null;
            // Only IDs at or below zero, or at or above MAX_BP_CONFIG_PROPERTYID, count as custom.
            // Built-in IDs in between return false without reading the table.
            if (((nPropertyID <= 0) || (nPropertyID >= (int)EnumProperties.Property_id.MAX_BP_CONFIG_PROPERTYID)) && dataSet.Tables.Contains(this.m_strTableName))
            {
                // The filter is built from the int's text, so it is a numeric comparison. When
                // several rows match, only the first one is used.
                DataView view = new DataView(dataSet.Tables[this.m_strTableName]) {
                    RowFilter = this.m_strPropertyIdField + " = " + nPropertyID.ToString()
                };
                if (view.Count > 0)
                {
                    customProperty = new CustomProperty {
                        nPropertyID = (int) view[0].Row[this.m_strPropertyIdField],
                        strPropertyName = (string) view[0].Row[this.m_strPropertyNameField]
                    };
                    // A null validation rule is stored as 0.
                    if (view[0].Row.IsNull(this.m_strValidationRuleField))
                    {
                        customProperty.nValidationRule = 0;
                    }
                    else
                    {
                        customProperty.nValidationRule = (int) view[0].Row[this.m_strValidationRuleField];
                    }
                    // strChoices stays null when the property has no non-null choices, and the
                    // method still returns true, because success does not depend on this lookup.
                    this.m_propertyDropDownReader.ReadData(dataSet, nPropertyID, out customProperty.strChoices);
                    bRet = true;
                }
            }
            return bRet;
        }
    }

    /// <summary>
    /// Base for equipment data banks, which load lazily. It holds the filled DataSet, the adapters
    /// for the current query, the readers and the resulting components. m_strConnection,
    /// m_arrayReader and the two abstract factories are left to subclasses, since this class never
    /// sets them.
    /// </summary>
    public abstract class EquipDataBank : IDataBank
    {
        protected DataSet m_dataSet = new DataSet();
        protected IDataSetAdapterMapper m_adapterMapper = new DataSetAdapterMapper();
        protected ArrayList m_arrayReader = new ArrayList();
        /// <summary>
        /// Adapters are keyed by EDATASETADAPTERNAME, so every property routed to the same adapter
        /// adds to one query.
        /// </summary>
        protected Hashtable m_htAdapter = new Hashtable();
        /// <summary>
        /// This flag is cleared whenever SelectProperties or SetFilter change the query, and the
        /// next GetComponents or MoveTo then reloads.
        /// </summary>
        protected bool m_bIsFilled;
        /// <summary>
        /// Components are keyed by the ID that each reader takes from its rows: the equipment ID,
        /// or the pool ID for pool rows.
        /// </summary>
        protected Hashtable m_htComponent = new Hashtable();
        protected string m_strConnection;

        protected EquipDataBank()
        {
        }

        protected abstract void CreateAllAdapters();
        protected abstract IDataSetAdapter CreateDataSetAdapter(EDATASETADAPTERNAME adapterName);
        /// <summary>
        /// Returns null, not an empty array, when no components exist. The order follows the
        /// Hashtable and is not defined.
        /// </summary>
        private IComponent[] GetAllComponents()
        {
            IComponent[] componentArray = null;
            ArrayList list = new ArrayList();
            foreach (DictionaryEntry entry in this.m_htComponent)
            {
                list.Add(entry.Value);
            }
            if (list.Count > 0)
            {
                componentArray = (IComponent[]) list.ToArray(typeof(IComponent));
            }
            return componentArray;
        }

        public IComponent[] GetComponents()
        {
            IComponent[] allComponents = null;
            try
            {
                // Reloads only when the query has changed since the last successful fill. A failed
                // fill returns null and leaves the flag false, so the next call tries again.
                if (!this.m_bIsFilled && !this.FillDataSet())
                {
                    return null;
                }
                allComponents = this.GetAllComponents();
            }
            catch (Exception exception)
            {
                LogHelper.Log(exception + " From BpEquipmentComponent.dll");
                allComponents = null;
            }
            return allComponents;
        }

        /// <summary>
        /// Adapters are created, filled and then cleared of conditions; if any fill or reader fails
        /// the whole load fails, the flag stays false and the connection is closed.
        /// </summary>
        private bool FillDataSet()
        {
            bool bRet = false;
            OleDbConnection connection = null;
            try
            {
                connection = new OleDbConnection(this.m_strConnection);
                connection.Open();
                // The connection is opened before the data set is cleared, so a failure to open
                // leaves the previous rows and components in place.
                this.CreateAllAdapters();
                // DataSet.Clear removes the rows but keeps the tables, so a table that is not
                // refilled this time reads as empty rather than missing.
                this.m_dataSet.Clear();
                foreach (DictionaryEntry entry in this.m_htAdapter)
                {
                    IDataSetAdapter adapter = (IDataSetAdapter) entry.Value;
                    if (!adapter.Fill(connection, this.m_dataSet))
                    {
                        // A failed fill has already been logged by the adapter, and this exception
                        // aborts the whole load through the catch below.
                        throw new Exception();
                    }
                    adapter.ClearAllConditions();
                }
                // The connection is closed before the readers run, because they work only on the
                // in-memory DataSet.
                connection.Close();
                // Components are rebuilt from scratch on each load, so objects returned earlier
                // are not updated.
                this.m_htComponent.Clear();
                foreach (IDataSetReader reader in this.m_arrayReader)
                {
                    reader.ReadData(this.m_dataSet, this.m_htComponent);
                }
                // Dropping the adapters makes the next SelectProperties or SetFilter start a new
                // query instead of adding to the old one.
                this.m_htAdapter.Clear();
                this.m_bIsFilled = true;
                bRet = true;
            }
            catch (Exception exception)
            {
                // A failing reader can leave m_htComponent partly built, but the flag stays false,
                // so the next public call reloads.
                if (connection != null)
                {
                    connection.Close();
                }
                LogHelper.Log(exception + "Fail to fill dataset.");
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Returns the adapter for the property's group, creating it on first use. It returns null
        /// when the mapper has no group or the subclass returns null. A null adapter is not cached,
        /// so creation is retried on the next call.
        /// </summary>
        private IDataSetAdapter FindDataSetAdapter(int nPropertyID)
        {
            IDataSetAdapter adapter = null;
            EDATASETADAPTERNAME adapterName = this.m_adapterMapper.FindAdapter(nPropertyID);
            if (adapterName != EDATASETADAPTERNAME.E_NONE_USE)
            {
                if (!this.m_htAdapter.ContainsKey(adapterName))
                {
                    adapter = this.CreateDataSetAdapter(adapterName);
                    if (adapter != null)
                    {
                        this.m_htAdapter.Add(adapterName, adapter);
                    }
                    return adapter;
                }
                adapter = (IDataSetAdapter) this.m_htAdapter[adapterName];
            }
            return adapter;
        }

        public IComponent MoveTo(int nPropertyID, object objPropertyValue)
        {
            IComponent component = null;
            try
            {
                if (!this.m_bIsFilled && !this.FillDataSet())
                {
                    return null;
                }
                // Fast path: for the actual equipment ID, the value is used directly as the
                // component key. It hits only when the boxed value equals the stored key; for
                // example, an int 5 matches but a long 5 does not.
                if ((nPropertyID == (int)EnumProperties.Property_id.PROPERTYID_ACUTALEQUIPMENTID) && this.m_htComponent.ContainsKey(objPropertyValue))
                {
                    return (IComponent) this.m_htComponent[objPropertyValue];
                }
                bool bFound = false;
                // Otherwise a linear scan returns the first component whose property value Equals
                // the given value. If several components match, which one is returned is not
                // defined.
                foreach (DictionaryEntry entry in this.m_htComponent)
                {
                    component = (IComponent) entry.Value;
                    IProperty property = component.MoveTo(nPropertyID);
                    if ((property != null) && property.PropertyValue.Equals(objPropertyValue))
                    {
                        bFound = true;
                        break;
                    }
                }
                if (!bFound)
                {
                    component = null;
                }
            }
            catch (Exception exception)
            {
                LogHelper.Log(exception + " From BpEquipmentComponent.dll");
                component = null;
            }
            return component;
        }

        /// <summary>
        /// Each call adds to the current adapters rather than replacing them. The data is marked
        /// stale even when nPropertyIDs is null.
        /// </summary>
        public void SelectProperties(int[] nPropertyIDs)
        {
            this.m_bIsFilled = false;
            if (nPropertyIDs != null)
            {
                foreach (int nPropertyID in nPropertyIDs)
                {
                    IDataSetAdapter adapter = this.FindDataSetAdapter(nPropertyID);
                    if (adapter != null)
                    {
                        adapter.AddProperty(nPropertyID);
                    }
                }
            }
        }

        /// <summary>
        /// The two arrays must be the same length or an exception is thrown. If either array is
        /// null, the call only marks the data stale.
        /// </summary>
        public void SetFilter(int[] nPropertyIDs, object[] objValues)
        {
            this.m_bIsFilled = false;
            if ((nPropertyIDs != null) && (objValues != null))
            {
                int length = nPropertyIDs.Length;
                if (length != objValues.Length)
                {
                    throw new Exception();
                }
                int index = -1;
                // Each filter goes only to the adapter that owns its property ID.
                for (int i = 0; i < length; i++)
                {
                    if ((int)EnumProperties.Property_id.PROPERTYID_ACUTALEQUIPMENTID == nPropertyIDs[i])
                    {
                        index = i;
                    }
                    IDataSetAdapter adapter = this.FindDataSetAdapter(nPropertyIDs[i]);
                    if (adapter != null)
                    {
                        adapter.AddFilter(nPropertyIDs[i], objValues[i]);
                    }
                }
                // The actual equipment ID filter is also copied to every adapter created so far,
                // including its owner, which then receives it twice. Adapters created by later
                // calls do not receive it. If the ID appears several times, only the last
                // occurrence is copied.
                if (index != -1)
                {
                    foreach (DictionaryEntry entry in this.m_htAdapter)
                    {
                        ((IDataSetAdapter) entry.Value).AddFilter(nPropertyIDs[index], objValues[index]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Holds one component's properties keyed by property ID. AddProperty ignores null and throws
    /// on a second property with the same ID, because Hashtable.Add rejects duplicate keys.
    /// </summary>
    internal class EquipmentComponent : IEquipComponent, IComponent
    {
        private Hashtable m_htProperty = new Hashtable();

        public void AddProperty(IProperty property)
        {
            if (property != null)
            {
                this.m_htProperty.Add(property.PropertyID, property);
            }
        }

        /// <summary>
        /// Returns null rather than an empty array when the component has no properties.
        /// </summary>
        public IProperty[] GetProperties()
        {
            IProperty[] propertyArray = null;
            ArrayList list = new ArrayList();
            foreach (DictionaryEntry entry in this.m_htProperty)
            {
                list.Add(entry.Value);
            }
            if (list.Count > 0)
            {
                propertyArray = (IProperty[]) list.ToArray(typeof(IProperty));
            }
            return propertyArray;
        }

        public IProperty MoveTo(int nPropertyID)
        {
            IProperty property = null;
            if (this.m_htProperty.ContainsKey(nPropertyID))
            {
                property = (IProperty) this.m_htProperty[nPropertyID];
            }
            return property;
        }
    }

    /// <summary>
    /// Read-only after construction. Readers in this file pass null for the name. The value may be
    /// a raw column value, a CustomEquipmentClass, a CustomProperty or an int array of equipment
    /// IDs.
    /// </summary>
    public class EquipmentProperty : IProperty
    {
        private string m_strPropertyName;
        private string m_strUOM;
        private object m_objValue;
        private int m_nPropertyID = -1;

        public EquipmentProperty(int nPropertyID, string strPropertyName, object objValue, string strUOM)
        {
            this.m_nPropertyID = nPropertyID;
            this.m_strPropertyName = strPropertyName;
            this.m_objValue = objValue;
            this.m_strUOM = strUOM;
        }

        public int PropertyID
        {
            get
            {
                return this.m_nPropertyID;
            }
        }

        public string PropertyName
        {
            get
            {
                return this.m_strPropertyName;
            }
        }

        public string PropertyUOM
        {
            get
            {
                return this.m_strUOM;
            }
        }

        public object PropertyValue
        {
            get
            {
                return this.m_objValue;
            }
        }
    }

    /// <summary>
    /// Selects the whole pool table, keeping rows whose pool ID equals any filter value. The
    /// property ID of each filter is ignored, and AddProperty does nothing.
    /// </summary>
    public class EquipPoolTableAdapter : TableAdapter
    {
        private string m_strPoolIdField;

        public EquipPoolTableAdapter(string strTableName, string strPoolIdField)
        {
            this.m_strTableName = strTableName;
            this.m_strPoolIdField = strPoolIdField;
        }

        public override void AddFilter(int nPropertyID, object objValue)
        {
            KeyValuePair<int, object> pair = new KeyValuePair<int, object>(nPropertyID, objValue);
            this.m_parameterList.Add(pair);
        }

        public override void AddProperty(int nPropertyID)
        {
        }

        protected override OleDbCommand GenerateCmdString()
        {
            OleDbCommand command = new OleDbCommand();
            string commandText = "SELECT * FROM " + this.m_strTableName;
            if (this.m_parameterList != null)
            {
                string strCondition = null;
                foreach (KeyValuePair<int, object> pair in this.m_parameterList)
                {
                    if (strCondition != null)
                    {
                        strCondition = strCondition + " OR ";
                    }
                    strCondition = (strCondition + this.m_strPoolIdField) + " = ?";
                    // Each filter value is bound as an integer parameter, in the same order as its
                    // ? marker.
                    command.Parameters.Add(this.m_strPoolIdField, OleDbType.Integer).Value = pair.Value;
                }
                // With no filters, strCondition stays null and no WHERE clause is added.
                if (strCondition != null)
                {
                    commandText = commandText + " WHERE " + strCondition;
                }
            }
            command.CommandText = commandText;
            return command;
        }
    }

    /// <summary>
    /// Groups membership rows by pool ID. On the component keyed by each pool ID, it stores one
    /// property whose value is the int array of member equipment IDs.
    /// </summary>
    public class EquipPoolTableReader : IDataSetReader
    {
        private string m_strEquipIdField;
        private string m_strPoolIdField;
        private string m_strTableName;

        public EquipPoolTableReader(string strTableName, string strPoolIdField, string strEquipIdField)
        {
            this.m_strTableName = strTableName;
            this.m_strPoolIdField = strPoolIdField;
            this.m_strEquipIdField = strEquipIdField;
        }

        public void ReadData(DataSet dataSet, Hashtable htComponent)
        {
            if (dataSet.Tables.Contains(this.m_strTableName))
            {
                // Sorting by pool ID makes each pool's rows contiguous, so a change of pool ID
                // ends a group. For example, rows (pool 7, equipment 1), (7, 2) and (9, 3) give
                // pool 7 the array [1, 2] and pool 9 the array [3].
                DataView view = new DataView(dataSet.Tables[this.m_strTableName]) {
                    Sort = this.m_strPoolIdField
                };
                ArrayList IdList = null;
                // -1 means no group has started yet, so the first SaveProperty call sees it with a
                // null list and does nothing.
                int nPoolID = -1;
                foreach (DataRowView dataRowView in view)
                {
                    if (nPoolID != ((int) dataRowView[this.m_strPoolIdField]))
                    {
                        this.SaveProperty(nPoolID, IdList, htComponent);
                        nPoolID = (int) dataRowView[this.m_strPoolIdField];
                        IdList = new ArrayList();
                    }
                    IdList.Add(dataRowView[this.m_strEquipIdField]);
                }
                // Saves the last group, since no later change of pool ID would flush it.
                this.SaveProperty(nPoolID, IdList, htComponent);
            }
        }

        /// <summary>
        /// ToArray(typeof(int)) throws unless every equipment ID is an int. The property uses ID
        /// 444, the key the mapper routes to the pool adapter. Pool components share htComponent
        /// with equipment components, so a pool ID equal to an equipment ID adds to that same
        /// component.
        /// </summary>
        private void SaveProperty(int nPoolID, ArrayList IdList, Hashtable htComponent)
        {
            if ((-1 != nPoolID) && ((IdList != null) && (IdList.Count != 0)))
            {
                int[] objValue = (int[]) IdList.ToArray(typeof(int));
                EquipmentProperty property = new EquipmentProperty(0x1bc, null, objValue, null);
                EquipmentComponent component = null;
                if (htComponent.Contains(nPoolID))
                {
                    component = (EquipmentComponent) htComponent[nPoolID];
                }
                else
                {
                    component = new EquipmentComponent();
                    htComponent.Add(nPoolID, component);
                }
                component.AddProperty(property);
            }
        }
    }

    /// <summary>
    /// Like the custom property adapter, this fetches the whole drop-down table and ignores
    /// selections and filters.
    /// </summary>
    public class PropertyDropDownTableAdapter : TableAdapter
    {
        public PropertyDropDownTableAdapter(string strTableName)
        {
            this.m_strTableName = strTableName;
        }

        public override void AddFilter(int nPropertyID, object objValue)
        {
        }

        public override void AddProperty(int nPropertyID)
        {
        }

        protected override OleDbCommand GenerateCmdString()
        {
            return new OleDbCommand("SELECT * FROM " + this.m_strTableName);
        }
    }

    public class PropertyDropDownTableReader
    {
        private string m_strChoiceField;
        private string m_strPropertyIdField;
        private string m_strTableName;

        public PropertyDropDownTableReader(string strTableName, string strPropertyIdField, string strChoiceField)
        {
            this.m_strTableName = strTableName;
            this.m_strPropertyIdField = strPropertyIdField;
            this.m_strChoiceField = strChoiceField;
        }

        /// <summary>
        /// Collects the non-null choices for one property ID in the view's row order, and every
        /// choice must be a string or the array conversion throws. It returns false with null
        /// choices when the table is absent or no non-null choice exists.
        /// </summary>
        public bool ReadData(DataSet dataSet, int nEquipPropertyID, out string[] strDropDownChoices)
        {
            bool bRet = false;
            strDropDownChoices = null;
            if (dataSet.Tables.Contains(this.m_strTableName))
            {
                DataView view = new DataView(dataSet.Tables[this.m_strTableName]) {
                    RowFilter = this.m_strPropertyIdField + " = " + nEquipPropertyID.ToString()
                };
                if (view.Count > 0)
                {
                    ArrayList list = new ArrayList();
                    foreach (DataRowView dataRowView in view)
                    {
                        if (!dataRowView.Row.IsNull(this.m_strChoiceField))
                        {
                            list.Add(dataRowView.Row[this.m_strChoiceField]);
                        }
                    }
                    if (list.Count > 0)
                    {
                        strDropDownChoices = (string[]) list.ToArray(typeof(string));
                        bRet = true;
                    }
                }
            }
            return bRet;
        }
    }

    /// <summary>
    /// Queries a tall table with one row per equipment and property, which holds a numeric value
    /// field and a text field.
    /// </summary>
    public class PropertyTableAdapter : TableAdapter
    {
        private string m_strEquipIdField;
        private string m_strPropertyIdField;
        private string m_strTextField;
        private string m_strValueField;

        public PropertyTableAdapter(string strTableName, string strEquipIdField, string strPropertyIdField, string strValueField, string strTextField)
        {
            this.m_strTableName = strTableName;
            this.m_strEquipIdField = strEquipIdField;
            this.m_strPropertyIdField = strPropertyIdField;
            this.m_strValueField = strValueField;
            this.m_strTextField = strTextField;
        }

        public override void AddFilter(int nPropertyID, object objValue)
        {
            KeyValuePair<int, object> pair = new KeyValuePair<int, object>(nPropertyID, objValue);
            this.m_parameterList.Add(pair);
        }

        public override void AddProperty(int nPropertyID)
        {
            this.m_fieldList.Add(nPropertyID);
        }

        /// <summary>
        /// Selected property IDs limit which rows come back, and filters limit which equipment come
        /// back through a subquery on the same table. For properties 5 and 6 and a filter of
        /// property 9 equal to "X", the text is "SELECT * FROM T WHERE (P = ? OR P = ?) AND E IN
        /// (SELECT E FROM T WHERE (P = ? AND Text= ?))", with parameters 5, 6, 9 and "X" in that
        /// order.
        /// </summary>
        protected override OleDbCommand GenerateCmdString()
        {
            string queryField = null;
            OleDbCommand command = new OleDbCommand();
            foreach (int nPropertyID in this.m_fieldList)
            {
                if (queryField != null)
                {
                    queryField = queryField + " OR ";
                }
                queryField = queryField + this.m_strPropertyIdField + " = ?";
                command.Parameters.Add(this.m_strPropertyIdField, OleDbType.Integer).Value = nPropertyID;
            }
            string queryEquip = "SELECT * FROM " + this.m_strTableName;
            if (queryField != null)
            {
                queryEquip = queryEquip + " WHERE (" + queryField + ")";
            }
            string queryProperty = null;
            foreach (KeyValuePair<int, object> pair in this.m_parameterList)
            {
                if (queryProperty != null)
                {
                    queryProperty = queryProperty + " OR ";
                }
                string propertyQueryField = null;
                // A string value is compared with the text field and any other type with the value
                // field. A null filter value throws here.
                if (pair.Value.GetType() == typeof(string))
                {
                    propertyQueryField = this.m_strTextField;
                }
                else
                {
                    propertyQueryField = this.m_strValueField;
                }
                queryProperty = queryProperty + "(" + this.m_strPropertyIdField + " = ? AND " + propertyQueryField + "= ?)";
                command.Parameters.Add(this.m_strPropertyIdField, OleDbType.Integer).Value = pair.Key;
                command.Parameters.Add(propertyQueryField, OleDbType.Variant).Value = pair.Value;
            }
            if (queryProperty != null)
            {
                // Filters are joined with OR, so equipment matching any one filter is kept, with
                // all of its rows for the selected properties.
                queryEquip = queryEquip + ((queryField != null) ? " AND " : " WHERE ") + this.m_strEquipIdField + " IN (SELECT " + this.m_strEquipIdField + " FROM " + this.m_strTableName + " WHERE " + queryProperty + ")";
            }
            command.CommandText = queryEquip;
            return command;
        }
    }

    /// <summary>
    /// Turns each row of the tall property table into one property on the component for that row's
    /// equipment ID.
    /// </summary>
    public class PropertyTableReader : IDataSetReader
    {
        private CustomPropertyTableReader m_customPropertyReader;
        private string m_strEquipIdField;
        private string m_strNumField;
        private string m_strPropertyIdField;
        private string m_strTableName;
        private string m_strTextField;
        private string m_strUomField;

        public PropertyTableReader(string strTableName, string strEquipIdField, string strPropertyIdField, string strNumField, string strTextField, string strUomField)
        {
            this.m_strTableName = strTableName;
            this.m_strEquipIdField = strEquipIdField;
            this.m_strPropertyIdField = strPropertyIdField;
            this.m_strNumField = strNumField;
            this.m_strTextField = strTextField;
            this.m_strUomField = strUomField;
            this.m_customPropertyReader = new CustomPropertyTableReader("CustomEquipmentProperty", "EquipmentPropertyID", "PropertyName", "ValidationRule");
        }

        private bool CheckPropertyName(DataSet dataSet, int nPropertyID, out CustomProperty customProperty)
        {
            return this.m_customPropertyReader.ReadData(dataSet, nPropertyID, out customProperty);
        }

        /// <summary>
        /// The component is created even when the row holds no value, so equipment can appear with
        /// no properties.
        /// </summary>
        private void GenerateProperty(DataSet dataSet, int nComponentID, DataRow dataRow, Hashtable htComponent)
        {
            EquipmentComponent component;
            if (htComponent.Contains(nComponentID))
            {
                component = (EquipmentComponent) htComponent[nComponentID];
            }
            else
            {
                component = new EquipmentComponent();
                htComponent.Add(nComponentID, component);
            }
            int nPropertyID = (int) dataRow[this.m_strPropertyIdField];
            object objValue = null;
            // Text wins over the number when both are set, and a row with neither adds no
            // property.
            if (!dataRow.IsNull(this.m_strTextField))
            {
                objValue = dataRow[this.m_strTextField];
            }
            else if (!dataRow.IsNull(this.m_strNumField))
            {
                objValue = dataRow[this.m_strNumField];
            }
            if (objValue != null)
            {
                string strUOM = null;
                if (!dataRow.IsNull(this.m_strUomField))
                {
                    strUOM = (string) dataRow[this.m_strUomField];
                }
                CustomProperty customProperty = null;
                EquipmentProperty property = null;
                // For a custom property ID, the value is wrapped in its CustomProperty definition,
                // which also carries the name, rule and choices; otherwise the raw value is
                // stored. A new CustomProperty is read for each row, so setting its value does not
                // affect other components.
                if (this.CheckPropertyName(dataSet, nPropertyID, out customProperty))
                {
                    customProperty.objPropertyValue = objValue;
                    property = new EquipmentProperty(nPropertyID, null, customProperty, strUOM);
                }
                else
                {
                    property = new EquipmentProperty(nPropertyID, null, objValue, strUOM);
                }
                // A second row for the same equipment and property ID throws in AddProperty and
                // aborts the load.
                component.AddProperty(property);
            }
        }

        public void ReadData(DataSet dataSet, Hashtable htComponent)
        {
            if (dataSet.Tables.Contains(this.m_strTableName))
            {
                foreach (DataRow row in dataSet.Tables[this.m_strTableName].Rows)
                {
                    // The equipment ID and property ID columns must hold ints in every row, or the
                    // casts throw.
                    int nComponentID = (int) row[this.m_strEquipIdField];
                    this.GenerateProperty(dataSet, nComponentID, row, htComponent);
                }
            }
        }
    }

    /// <summary>
    /// Base for the table adapters: subclasses record selections in m_fieldList and filters in
    /// m_parameterList, then turn them into a command in GenerateCmdString. Fill runs that command
    /// into the table named m_strTableName.
    /// </summary>
    public abstract class TableAdapter : IDataSetAdapter
    {
        protected ArrayList m_fieldList = new ArrayList();
        protected ArrayList m_parameterList = new ArrayList();
        protected string m_strTableName;

        protected TableAdapter()
        {
        }

        public abstract void AddFilter(int nPropertyID, object objValue);
        public abstract void AddProperty(int nPropertyID);
        /// <summary>
        /// EquipDataBank calls this after each fill, so a reused adapter starts with no selection
        /// or filter.
        /// </summary>
        public void ClearAllConditions()
        {
            this.m_parameterList.Clear();
            this.m_fieldList.Clear();
        }

        public bool Fill(OleDbConnection connection, DataSet dataSet)
        {
            // Command generation runs outside the try, so an exception here, such as a null filter
            // value in PropertyTableAdapter, goes to FillDataSet instead of being logged below.
            OleDbCommand selectCommand = this.GenerateCmdString();
            selectCommand.Connection = connection;
            bool bRet = false;
            OleDbDataAdapter adapter = new OleDbDataAdapter(selectCommand);
            try
            {
                // Rows go into the named table, which is created on the first fill. Because
                // FillDataSet passes an open connection, the data adapter leaves it open.
                adapter.Fill(dataSet, this.m_strTableName);
                bRet = true;
            }
            catch (Exception exception)
            {
                // Failure is reported as false rather than rethrown, and FillDataSet turns that
                // false into a failed load.
                LogHelper.Log(exception + " Fail to fill a dataset.");
                bRet = false;
            }
            return bRet;
        }

        protected abstract OleDbCommand GenerateCmdString();
    }
}
