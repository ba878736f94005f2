using System.Data;
using System.Data.OleDb;

namespace BelneLia.BatchPlus.Interfaces.Equipment
{
	/// <summary>
	/// Summary description for IDataSetAdapter.
	/// </summary>
	public interface IDataSetAdapter
	{
		/// <summary>
		/// Restricts the next Fill to rows whose property matches the value.
		/// </summary>
		void AddFilter(int nPropertyID, object objValue);

		void AddProperty(int nPropertyID);

		// Return true as success 
		bool Fill(OleDbConnection connection, DataSet dataSet);

		/// <summary>
		/// Removes filters and requested properties so the adapter can be reused for another query.
		/// </summary>
		void ClearAllConditions();
	}
}
