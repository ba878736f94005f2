namespace BelneLia.BatchPlus.Interfaces.Equipment.Project
{
    /// <summary>
    /// One row of the custom class table, with the class's drop-down entries and property links.
    /// </summary>
    public class CustomEquipmentClass
    {
        public int nClassID;
        public string strClassName;
        public string strEquipmentType;
        public string strCapacitySizingBasis;
        public string strDescription;
        public int nBaseCapacity;
        public string strBaseCapacityUOM;
        public int nBaseCost;
        public string strBaseCostUOM;
        public int nBaseYear;
        public int nCostExponent;
        public CustomEquipmentClassPropertyAssociation[] propertyAssociation;
        public CustomEquipmentDropDown[] dropDownInfo;
    }

    public class CustomEquipmentDropDown
    {
        public string strDropDownCategory;
        public string strDescription1;
        public string strDescription2;
    }

    /// <summary>
    /// A link from a custom class to a property; customProperty is set for a custom property id.
    /// </summary>
    public class CustomEquipmentClassPropertyAssociation
    {
        public int nEquipmentPropertyID;
        public string strPropertyUOMBasis;
        public CustomProperty customProperty;
    }
}
