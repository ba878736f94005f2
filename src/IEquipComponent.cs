namespace BelneLia.BatchPlus.Interfaces.Equipment
{
	/// <summary>
	/// Summary description for IEquipComponent.
	/// </summary>
	public interface IEquipComponent : IComponent
	{
		/// <summary>
		/// Attaches one property value read from a property table to this component.
		/// </summary>
		void AddProperty(IProperty property);
	}
}
