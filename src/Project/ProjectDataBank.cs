/*
 * Sets up a data bank over a project equipment database file named by the caller. The constructor
 * registers five readers: common, property, equipment pool, associated equipment and server info.
 * CreateAllAdapters first adds the five matching adapters, then the three custom class adapters,
 * then the two custom property adapters. Each group is guarded by presence checks, so repeated
 * calls add nothing twice. CreateDataSetAdapter maps every nonzero adapter name to a fixed table.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace BelneLia.BatchPlus.Interfaces.Equipment.Project
{
	/// <summary>
	/// Summary description for ProjectDataBank.
	/// </summary>
	public class ProjectDataBank : EquipDataBank
	{
		/// <summary>
		/// The argument becomes the Data Source path as given, with no password or other options
		/// added.
		/// </summary>
		public ProjectDataBank(string strDataBankName)
		{
			IDataSetReader reader;

			// Equipment Entity 
			reader = new CommonTableReader(new ProjectCommonNameMapper(), "ActualEquipmentCommon", "ActualEquipmentID");
			m_arrayReader.Add(reader);

			// Equipment Properties 
			reader = new PropertyTableReader("ActualEquipmentProperty", "ActualEquipmentID", "EquipmentPropertyID", "DoubleValue", "TextValue", "ValueUOM");
			m_arrayReader.Add(reader);

			// Equipment Pool 
			reader = new EquipPoolTableReader("EquipmentPool", "EquipmentPoolID", "EquipmentID");
			m_arrayReader.Add(reader);

			// Equipment Associated 
			reader = new AssociatedEquipmentTableReader("AssociatedEquipment", "ActualEquipmentID", "AssociatedEquipmentID");
			m_arrayReader.Add(reader);

			// Equipment Server Info 
			reader = new ServerInfoTableReader("EquipmentServerInfo", "BatchPlusEquipmentID", "ServerEquipmentID", "ServerEquipmentName", "ServerName", "ServerDataBankName", "EquipmentTimeStamp");
			m_arrayReader.Add(reader);

			// Build connection string  
			m_strConnection = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strDataBankName;
		}

		/// <summary>
		/// Create DataSetAdapter for each DataSet
		/// </summary>
		protected override void CreateAllAdapters()
		{
			// The five base adapters are added only when the table is empty. This makes the later
			// groups depend on what is already present.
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

				// Pool 
				adapter = CreateDataSetAdapter(EDATASETADAPTERNAME.E_POOL);
				m_htAdapter.Add(EDATASETADAPTERNAME.E_POOL, adapter);

				// Associated equipment 
				adapter = CreateDataSetAdapter(EDATASETADAPTERNAME.E_ASSOCIATED_EQUIPMENT);
				m_htAdapter.Add(EDATASETADAPTERNAME.E_ASSOCIATED_EQUIPMENT, adapter);

				// Server info 
				adapter = CreateDataSetAdapter(EDATASETADAPTERNAME.E_SERVER_INFO);
				m_htAdapter.Add(EDATASETADAPTERNAME.E_SERVER_INFO, adapter);
			}

			// In case we use custom fields
			// Custom Class 
			if (m_htAdapter.Contains(EDATASETADAPTERNAME.E_COMMON) && !m_htAdapter.Contains(EDATASETADAPTERNAME.E_CUSTOM_CLASS))
			{
				// Custom class adapters are added once whenever the common adapter exists, so a
				// second call keeps the existing set.
				IDataSetAdapter adapter;

				adapter = CreateDataSetAdapter(EDATASETADAPTERNAME.E_CUSTOM_CLASS);
				m_htAdapter.Add(EDATASETADAPTERNAME.E_CUSTOM_CLASS, adapter);

				adapter = CreateDataSetAdapter(EDATASETADAPTERNAME.E_CUSTOM_CLASS_DROPDOWN);
				m_htAdapter.Add(EDATASETADAPTERNAME.E_CUSTOM_CLASS_DROPDOWN, adapter);

				adapter = CreateDataSetAdapter(EDATASETADAPTERNAME.E_CUSTOM_CLASS_PROPERTY_ASSOCIATION);
				m_htAdapter.Add(EDATASETADAPTERNAME.E_CUSTOM_CLASS_PROPERTY_ASSOCIATION, adapter);
			}

			// The custom property pair needs either the property or the custom class adapter. For
			// example, the first call adds 5 base, 3 custom class and 2 custom property adapters,
			// 10 in all. A second call finds every key present and adds none.
			if ((m_htAdapter.Contains(EDATASETADAPTERNAME.E_PROPERTY) || m_htAdapter.Contains(EDATASETADAPTERNAME.E_CUSTOM_CLASS))
				&& !m_htAdapter.Contains(EDATASETADAPTERNAME.E_CUSTOM_PROPERTY))
			{
				IDataSetAdapter adapter;

				// This block runs after the custom class block, so on the first call both of its
				// conditions already hold.
				adapter = CreateDataSetAdapter(EDATASETADAPTERNAME.E_CUSTOM_PROPERTY);
				m_htAdapter.Add(EDATASETADAPTERNAME.E_CUSTOM_PROPERTY, adapter);

				adapter = CreateDataSetAdapter(EDATASETADAPTERNAME.E_CUSTOM_PROPERTY_DROPDOWN);
				m_htAdapter.Add(EDATASETADAPTERNAME.E_CUSTOM_PROPERTY_DROPDOWN, adapter);
			}
		}

		/// <summary>
		/// Create new DataSetAdapter 
		/// </summary>
		/// <param name="adapterName">The name of adapter</param>
		/// <returns>The IDataSetAdapter</returns>
		protected override IDataSetAdapter CreateDataSetAdapter(EDATASETADAPTERNAME adapterName)
		{
			// Zero is rejected with an exception rather than mapped to a table.
			if (adapterName == EDATASETADAPTERNAME.E_NONE_USE)
			{
				throw new Exception();
			}

			IDataSetAdapter adapter = null;
			// Every nonzero name has a case below, so a valid name never yields null here.
			switch (adapterName)
			{
			case EDATASETADAPTERNAME.E_COMMON:
				adapter = new CommonTableAdapter("ActualEquipmentCommon", new ProjectCommonNameMapper());
				break;

			case EDATASETADAPTERNAME.E_PROPERTY:
				// The adapter takes no unit-of-measure column, unlike the property reader built in
				// the constructor.
				adapter = new PropertyTableAdapter("ActualEquipmentProperty", "ActualEquipmentID", "EquipmentPropertyID", "DoubleValue", "TextValue");
				break;

			case EDATASETADAPTERNAME.E_CUSTOM_PROPERTY:
				adapter = new CustomPropertyTableAdapter("CustomEquipmentProperty");
				break;

			case EDATASETADAPTERNAME.E_CUSTOM_PROPERTY_DROPDOWN:
				adapter = new PropertyDropDownTableAdapter("CustomEquipmentPropertyDropDown");
				break;

			case EDATASETADAPTERNAME.E_POOL:
				// Keyed on EquipmentPoolID, the same key column the pool reader uses.
				adapter = new EquipPoolTableAdapter("EquipmentPool", "EquipmentPoolID");
				break;

			case EDATASETADAPTERNAME.E_CUSTOM_CLASS:
				adapter = new CustomClassTableAdapter("CustomEquipmentClass");
				break;

			case EDATASETADAPTERNAME.E_CUSTOM_CLASS_PROPERTY_ASSOCIATION:
				adapter = new CustomClassPropertyAssociationTableAdapter("CustomEquipmentClassPropertyAssociation");
				break;

			case EDATASETADAPTERNAME.E_CUSTOM_CLASS_DROPDOWN:
				adapter = new CustomClassDropDownTableAdapter("CustomEquipmentDropDown");
				break;

			case EDATASETADAPTERNAME.E_ASSOCIATED_EQUIPMENT:
				// Keyed on ActualEquipmentID, matching the associated equipment reader.
				adapter = new AssociatedEquipmentTableAdapter("AssociatedEquipment", "ActualEquipmentID");
				break;

			case EDATASETADAPTERNAME.E_SERVER_INFO:
				// Keyed on BatchPlusEquipmentID, matching the server info reader.
				adapter = new ServerInfoTableAdapter("EquipmentServerInfo", "BatchPlusEquipmentID");
				break;
			}

			return adapter;
		}
	}
}
