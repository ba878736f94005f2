namespace BelneLia.BatchPlus.Interfaces.Equipment
{
    /// <summary>
    /// A property defined in the custom property table, with its drop-down choices and, when read
    /// from a property row, its value.
    /// </summary>
    public class CustomProperty
    {
        public int nPropertyID;
        public string strPropertyName;
        public int nValidationRule;
        public string[] strChoices;
        public object objPropertyValue;
    }
}
