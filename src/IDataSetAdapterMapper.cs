/*
 * Declares a lookup from a property ID to the adapter that holds it.
 */
namespace BelneLia.BatchPlus.Interfaces.Equipment
{
	public interface IDataSetAdapterMapper
	{
		EDATASETADAPTERNAME FindAdapter(int nPropertyID);
	}
}
