/*
 * Declares a two-way lookup between property IDs and field names, each reporting success.
 */
namespace BelneLia.BatchPlus.Interfaces.Equipment
{
	public interface IFieldNameMapper
	{
		bool GetFieldName(int nPropertyID, out string strFieldName);

		bool GetFieldID(string strFieldName, out int nPropertyID);
	}
}
