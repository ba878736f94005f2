using System.Data;
using System.Collections;

namespace BelneLia.BatchPlus.Interfaces.Equipment
{
	/// <summary>
	/// Summary description for IDataSetReader.
	/// </summary>
	public interface IDataSetReader
	{
		/// <summary>
		/// Puts rows from the data set into the components in the table, keyed by equipment ID.
		/// </summary>
		void ReadData(DataSet dataSet, Hashtable htComponent);
	}
}
