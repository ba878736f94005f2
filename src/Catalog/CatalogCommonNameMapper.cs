using System.Collections;

namespace BelneLia.BatchPlus.Interfaces.Equipment.Catalog
{
	/// <summary>
	/// Summary description for CatalogCommonNameMapper.
	/// </summary>
	public class CatalogCommonNameMapper : IFieldNameMapper
	{
		/// <summary>
		/// Two tables hold the same pairs in opposite directions; an entry added to one must be
		/// added to the other, or lookups one way will fail.
		/// </summary>
		private Hashtable m_hashtableName = new Hashtable();
		private Hashtable m_hashtableID = new Hashtable();

		public CatalogCommonNameMapper()
		{
			// Property numbers 423 to 426, 433 and 435 have no column here, so GetFieldName
			// returns false for them.
			m_hashtableName.Add(421, "CatalogEquipmentID");
			m_hashtableName.Add(422, "EquipmentClassID");
			m_hashtableName.Add(427, "CatalogEquipmentName");
			m_hashtableName.Add(428, "Manufacturer");
			m_hashtableName.Add(429, "SerialNumber");
			m_hashtableName.Add(430, "ModelNumber");
			m_hashtableName.Add(431, "Description");
			m_hashtableName.Add(432, "SafetyNote");
			m_hashtableName.Add(434, "Comments");
			m_hashtableName.Add(436, "MinimumDesignPressure");
			m_hashtableName.Add(437, "MaximumDesignPressure");
			m_hashtableName.Add(438, "MinimumDesignTemperature");
			m_hashtableName.Add(439, "MaximumDesignTemperature");
			m_hashtableName.Add(440, "PressureUOM");
			m_hashtableName.Add(441, "TemperatureUOM");

			m_hashtableID.Add("CatalogEquipmentID", 421);
			m_hashtableID.Add("EquipmentClassID", 422);
			m_hashtableID.Add("CatalogEquipmentName", 427);
			m_hashtableID.Add("Manufacturer", 428);
			m_hashtableID.Add("SerialNumber", 429);
			m_hashtableID.Add("ModelNumber", 430);
			m_hashtableID.Add("Description", 431);
			m_hashtableID.Add("SafetyNote", 432);
			m_hashtableID.Add("Comments", 434);
			m_hashtableID.Add("MinimumDesignPressure", 436);
			m_hashtableID.Add("MaximumDesignPressure", 437);
			m_hashtableID.Add("MinimumDesignTemperature", 438);
			m_hashtableID.Add("MaximumDesignTemperature", 439);
			m_hashtableID.Add("PressureUOM", 440);
			m_hashtableID.Add("TemperatureUOM", 441);
		}

		/// <summary>
		/// Returns false with a null name when the property number has no column in the catalog
		/// common table.
		/// </summary>
		public bool GetFieldName(int nPropertyID, out string strFieldName)
		{
			strFieldName = null;

			if (m_hashtableName.ContainsKey(nPropertyID))
			{
				strFieldName = (string)m_hashtableName[nPropertyID];
				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns false with -1 when the name is unknown. Matching is case-sensitive, and a null
		/// name makes Hashtable.ContainsKey throw ArgumentNullException.
		/// </summary>
		public bool GetFieldID(string strFieldName, out int nPropertyID)
		{
			nPropertyID = -1;

			if (m_hashtableID.ContainsKey(strFieldName))
			{
				nPropertyID = (int)m_hashtableID[strFieldName];
				return true;
			}

			return false;
		}
	}
}
