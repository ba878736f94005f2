/*
 * Translates between integer property IDs and the field names of the catalog common table, in both
 * directions. The constructor fills two hashtables with the same fifteen pairs: one keyed by ID
 * and one keyed by name. GetFieldName reads the first table and GetFieldID reads the second. Each
 * returns false when the key is absent, and the out value is then null or -1. Both tables must be
 * edited together, or a field resolves in only one direction.
 */
using System.Collections;

namespace BelneLia.BatchPlus.Interfaces.Equipment.Catalog
{
	/// <summary>
	/// Summary description for CatalogCommonNameMapper.
	/// </summary>
	public class CatalogCommonNameMapper : IFieldNameMapper
	{
		/// <summary>
		/// Keyed by the boxed int value of the property enum, with the field name as the value.
		/// </summary>
		private Hashtable m_hashtableName = new Hashtable();
		/// <summary>
		/// Reverse table keyed by field name. It uses the default Hashtable comparer, so name
		/// lookups are case-sensitive: "serialnumber" does not match "SerialNumber".
		/// </summary>
		private Hashtable m_hashtableID = new Hashtable();

		/// <summary>
		/// Hashtable.Add throws ArgumentException on a duplicate key, so repeating an ID or a name
		/// here makes construction fail.
		/// </summary>
		public CatalogCommonNameMapper()
		{
			// The int cast matters because Hashtable compares boxed keys by type as well as value.
			// A boxed enum key would never equal the int passed to GetFieldName.
			m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_ACUTALEQUIPMENTID, "CatalogEquipmentID");
			m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_EQUIPMENTCLASSID, "EquipmentClassID");
			m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_TAGNAME, "CatalogEquipmentName");
			m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_MANUFACTURER, "Manufacturer");
			m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_SERIALNUMBER, "SerialNumber");
			m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_MODELNUMBER, "ModelNumber");
			m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_DESCRIPTION, "Description");
			m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_SAFETYNOTE, "SafetyNote");
			m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_COMMENTS, "Comments");
			m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_MINDP, "MinimumDesignPressure");
			m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_MAXDP, "MaximumDesignPressure");
			m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_MINDT, "MinimumDesignTemperature");
			m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_MAXDT, "MaximumDesignTemperature");
			m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_PRESSUREUOM, "PressureUOM");
			m_hashtableName.Add((int)EnumProperties.Property_id.PROPERTYID_TEMPERATUREUOM, "TemperatureUOM");

			// Each entry must mirror one of the pairs above. An entry present in only one table
			// lets a round trip fail.
			m_hashtableID.Add("CatalogEquipmentID", (int)EnumProperties.Property_id.PROPERTYID_ACUTALEQUIPMENTID);
			m_hashtableID.Add("EquipmentClassID", (int)EnumProperties.Property_id.PROPERTYID_EQUIPMENTCLASSID);
			m_hashtableID.Add("CatalogEquipmentName", (int)EnumProperties.Property_id.PROPERTYID_TAGNAME);
			m_hashtableID.Add("Manufacturer", (int)EnumProperties.Property_id.PROPERTYID_MANUFACTURER);
			m_hashtableID.Add("SerialNumber", (int)EnumProperties.Property_id.PROPERTYID_SERIALNUMBER);
			m_hashtableID.Add("ModelNumber", (int)EnumProperties.Property_id.PROPERTYID_MODELNUMBER);
			m_hashtableID.Add("Description", (int)EnumProperties.Property_id.PROPERTYID_DESCRIPTION);
			m_hashtableID.Add("SafetyNote", (int)EnumProperties.Property_id.PROPERTYID_SAFETYNOTE);
			m_hashtableID.Add("Comments", (int)EnumProperties.Property_id.PROPERTYID_COMMENTS);
			m_hashtableID.Add("MinimumDesignPressure", (int)EnumProperties.Property_id.PROPERTYID_MINDP);
			m_hashtableID.Add("MaximumDesignPressure", (int)EnumProperties.Property_id.PROPERTYID_MAXDP);
			m_hashtableID.Add("MinimumDesignTemperature", (int)EnumProperties.Property_id.PROPERTYID_MINDT);
			m_hashtableID.Add("MaximumDesignTemperature", (int)EnumProperties.Property_id.PROPERTYID_MAXDT);
			m_hashtableID.Add("PressureUOM", (int)EnumProperties.Property_id.PROPERTYID_PRESSUREUOM);
			m_hashtableID.Add("TemperatureUOM", (int)EnumProperties.Property_id.PROPERTYID_TEMPERATUREUOM);
		}

		public bool GetFieldName(int nPropertyID, out string strFieldName)
		{
			// Set before the lookup because an out parameter must be assigned on every path, so a
			// miss yields null.
			strFieldName = null;

			if (m_hashtableName.ContainsKey(nPropertyID))
			{
				strFieldName = (string)m_hashtableName[nPropertyID];
				return true;
			}

			return false;
		}

		public bool GetFieldID(string strFieldName, out int nPropertyID)
		{
			// On a miss the caller receives -1, which none of the registered IDs is expected to
			// use.
			nPropertyID = -1;

			// Hashtable.ContainsKey throws ArgumentNullException for a null key, so a null name
			// raises an exception instead of returning false.
			if (m_hashtableID.ContainsKey(strFieldName))
			{
				nPropertyID = (int)m_hashtableID[strFieldName];
				return true;
			}

			return false;
		}
	}
}
