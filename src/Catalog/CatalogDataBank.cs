/*
 * Sets up a data bank over the catalog equipment database. The constructor registers two readers,
 * first one for the common table and then one for the property table, both joined on
 * CatalogEquipmentID. It also builds a Jet OLE DB connection string from the folder above the
 * startup directory. CreateAllAdapters adds only the common and property adapters, and
 * CreateDataSetAdapter builds each from a fixed table name.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

namespace BelneLia.BatchPlus.Interfaces.Equipment.Catalog
{
	/// <summary>
	/// Summary description for CatalogDataBank.
	/// </summary>
	public class CatalogDataBank : EquipDataBank
	{
		public CatalogDataBank() : base()
		{
			IDataSetReader reader;
			
			// The common reader uses the catalog name mapper to turn field names into property
			// IDs.
			reader = new CommonTableReader(new CatalogCommonNameMapper(), "CatalogEquipmentCommon", "CatalogEquipmentID");
			m_arrayReader.Add(reader);

			reader = new PropertyTableReader("CatalogEquipmentProperty", "CatalogEquipmentID", "EquipmentPropertyID", "DoubleValue", "TextValue", "ValueUOM");
			m_arrayReader.Add(reader);

			string strDatabank = null;
			string strPath = null;

			strPath = System.IO.Directory.GetParent(Application.StartupPath).FullName;
			strDatabank = strPath + @".\Database\CatalogEquip.mdb";
			m_strConnection = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strDatabank + ";" + "Persist Security Info=True; Jet OLEDB:Database Password=<database-password>";
		}

		/// <summary>
		/// Create DataSetAdapter for each DataSet
		/// </summary>
		protected override void CreateAllAdapters()
		{
			// Adapters are built only while the table is empty. A second call therefore keeps the
			// existing pair, and Hashtable.Add does not throw on a repeated key.
			if (m_htAdapter.Count == 0)
			{
				// Always add PROPERTY and COMMON adapter by default 
				IDataSetAdapter adapter;

				// Common
				adapter = CreateDataSetAdapter(EDATASETADAPTERNAME.E_COMMON);
				m_htAdapter.Add(EDATASETADAPTERNAME.E_COMMON, adapter);

				// Property 
				adapter = CreateDataSetAdapter(EDATASETADAPTERNAME.E_PROPERTY);
				m_htAdapter.Add(EDATASETADAPTERNAME.E_PROPERTY, adapter);
			}
		}

		/// <summary>
		/// Create new DataSetAdapter 
		/// </summary>
		/// <param name="adapterName">The name of adapter</param>
		/// <returns>The IDataSetAdapter</returns>
		protected override IDataSetAdapter CreateDataSetAdapter(EDATASETADAPTERNAME adapterName)
		{
			// Zero is not a real adapter name and is rejected with an exception.
			if (adapterName == EDATASETADAPTERNAME.E_NONE_USE)
			{
				throw new Exception();
			}

			IDataSetAdapter adapter = null;
			// Only the common and property names have a case, so any other name, E_POOL for
			// example, returns null.
			switch (adapterName)
			{
			case EDATASETADAPTERNAME.E_COMMON:
				adapter = new CommonTableAdapter("CatalogEquipmentCommon", new CatalogCommonNameMapper());
				break;

			case EDATASETADAPTERNAME.E_PROPERTY:
				// Unlike the property reader, this adapter receives no unit-of-measure column.
				adapter = new PropertyTableAdapter("CatalogEquipmentProperty", "CatalogEquipmentID", "EquipmentPropertyID", "DoubleValue", "TextValue");
				break;
			}

			return adapter;
		}
	}
}
