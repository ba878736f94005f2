/*
 * Names the table adapters a data bank can build; zero means none and the factories reject it.
 */
namespace BelneLia.BatchPlus.Interfaces.Equipment
{
	public enum EDATASETADAPTERNAME
	{
		E_NONE_USE = 0,
		E_COMMON,
		E_PROPERTY,
		E_CUSTOM_PROPERTY,
		E_CUSTOM_PROPERTY_DROPDOWN,
		E_POOL,
		E_CUSTOM_CLASS,
		E_CUSTOM_CLASS_PROPERTY_ASSOCIATION,
		E_CUSTOM_CLASS_DROPDOWN,
		E_ASSOCIATED_EQUIPMENT,
		E_SERVER_INFO,
	};
}
