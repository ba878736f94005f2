/*
 * Holds the table and column names used to query the catalog and project equipment tables and to
 * read the loaded DataSets. Being const strings, they are copied into each caller at compile time
 * and can serve as switch case labels, as the custom class reader does. Many column names repeat
 * across tables, such as EquipmentClassID and ActualEquipmentID, so the same column is found by
 * the same name in different tables.
 */
namespace BelneLia.BatchPlus.Interfaces.Equipment
{
    /// <summary>
    /// Without an access modifier the class is internal, so these names are visible only inside
    /// this assembly.
    /// </summary>
    class TableConstString
    {
        // Table name
        public const string CATALOG_COMMON_TABLE_NAME = "CatalogEquipmentCommon";
        public const string CATALOG_COMMON_EQUIP_ID_FIELD = "CatalogEquipmentID";
        /// <summary>
        /// Same value as the class ID column of the project common, custom class and property
        /// association tables.
        /// </summary>
        public const string CATALOG_COMMON_CLASS_ID_FIELD = "EquipmentClassID";
        public const string CATALOG_COMMON_EQUIP_NAME_FIELD = "CatalogEquipmentName";
        public const string CATALOG_COMMON_MANUFACTURER_FIELD = "Manufacturer";
        public const string CATALOG_COMMON_SN_FIELD = "SerialNumber";
        public const string CATALOG_COMMON_MN_FIELD = "ModelNumber";
        public const string CATALOG_COMMON_DESCRIPTION_FIELD = "Description";
        public const string CATALOG_COMMON_SAFETYNOTE_FIELD = "SafetyNote";
        public const string CATALOG_COMMON_COMMENT_FIELD = "Comments";
        public const string CATALOG_COMMON_MINDP_FIELD = "MinimumDesignPressure";
        public const string CATALOG_COMMON_MAXDP_FIELD = "MaximumDesignPressure";
        public const string CATALOG_COMMON_MINDT_FIELD = "MinimumDesignTemperature";
        public const string CATALOG_COMMON_MAXDT_FIELD = "MaximumDesignTemperature";
        public const string CATALOG_COMMON_PRESSUREUOM_FIELD = "PressureUOM";
        public const string CATALOG_COMMON_TEMPERATUREUOM_FIELD = "TemperatureUOM";

        // Table name
        public const string CATALOG_PROPERTY_TABLE_NAME = "CatalogEquipmentProperty";
        /// <summary>
        /// Same value as CATALOG_COMMON_EQUIP_ID_FIELD, so property rows and common rows share one
        /// equipment ID column name.
        /// </summary>
        public const string CATALOG_PROPERTY_EQUIPID_FIELD = "CatalogEquipmentID";
        public const string CATALOG_PROPERTY_PROPERTYID_FIELD = "EquipmentPropertyID";
        /// <summary>
        /// The catalog and project property tables both keep a numeric value, a text value and a
        /// value UOM column under the same three names.
        /// </summary>
        public const string CATALOG_PROPERTY_NUMVALUE_FIELD = "DoubleValue";
        public const string CATALOG_PROPERTY_TEXTVALUE_FIELD = "TextValue";
        public const string CATALOG_PROPERTY_VALUEUOM_FIELD = "ValueUOM";

        // Project Field Name
        public const string PROJECT_COMMON_TABLE_NAME = "ActualEquipmentCommon";
        /// <summary>
        /// ActualEquipmentID is also the equipment ID column of the project property table and the
        /// actual ID column of the associated equipment table.
        /// </summary>
        public const string PROJECT_COMMON_EQUIPID_FIELD = "ActualEquipmentID";
        public const string PROJECT_COMMON_CLASSID_FIELD = "EquipmentClassID";
        public const string PROJECT_COMMON_PLANTID_FIELD = "PlantID";
        public const string PROJECT_COMMON_AREAID_FIELD = "AreaID";
        public const string PROJECT_COMMON_FACTORYID_FIELD = "FactoryID";
        public const string PROJECT_COMMON_BUILDINGID_FIELD = "BuildingID";
        /// <summary>
        /// The tag name lives in a column named "BPTag", unlike CatalogEquipmentName on the catalog
        /// side; ProjectCommonNameMapper maps PROPERTYID_TAGNAME to it.
        /// </summary>
        public const string PROJECT_COMMON_EQUIP_NAME_FIELD = "BPTag";
        public const string PROJECT_COMMON_MANUFACTURER_FIELD = "Manufacturer";
        public const string PROJECT_COMMON_SN_FIELD = "SerialNumber";
        public const string PROJECT_COMMON_MN_FIELD = "ModelNumber";
        public const string PROJECT_COMMON_DESCRIPTION_FIELD = "Description";
        public const string PROJECT_COMMON_SAFETYNOTE_FIELD = "SafetyNote";
        /// <summary>
        /// CompanyCode, SAPNumber, PlantID to BuildingID and Pool exist only on the project side;
        /// the catalog common table has no counterpart for them in this class.
        /// </summary>
        public const string PROJECT_COMMON_COMPANYCODE_FIELD = "CompanyCode";
        public const string PROJECT_COMMON_COMMENT_FIELD = "Comments";
        public const string PROJECT_COMMON_SAPNUMBER_FIELD = "SAPNumber";
        public const string PROJECT_COMMON_MINDP_FIELD = "MinimumDesignPressure";
        public const string PROJECT_COMMON_MAXDP_FIELD = "MaximumDesignPressure";
        public const string PROJECT_COMMON_MINDT_FIELD = "MinimumDesignTemperature";
        public const string PROJECT_COMMON_MAXDT_FIELD = "MaximumDesignTemperature";
        public const string PROJECT_COMMON_PRESSUREUOM_FIELD = "PressureUOM";
        public const string PROJECT_COMMON_TEMPERATUREUOM_FIELD = "TemperatureUOM";
        public const string PROJECT_COMMON_POOL_FIELD = "Pool";

        public const string PROJECT_PROPERTY_TABLE_NAME = "ActualEquipmentProperty";
        public const string PROJECT_PROPERTY_EQUIPID_FIELD = "ActualEquipmentID";
        public const string PROJECT_PROPERTY_PROPERTYID_FIELD = "EquipmentPropertyID";
        public const string PROJECT_PROPERTY_NUMVALUE_FIELD = "DoubleValue";
        public const string PROJECT_PROPERTY_TEXTVALUE_FIELD = "TextValue";
        public const string PROJECT_PROPERTY_VALUEUOM_FIELD = "ValueUOM";

        public const string PROJECT_CUSTOM_PROPERTY_TABLE_NAME = "CustomEquipmentProperty";
        /// <summary>
        /// CustomClassPropertyAssociationTableReader builds its inner custom property reader from
        /// this table name and these three columns.
        /// </summary>
        public const string PROJECT_CUSTOM_PROPERTY_PROPERTYID_FIELD = "EquipmentPropertyID";
        public const string PROJECT_CUSTOM_PROPERTY_PROPERTYNAME_FIELD = "PropertyName";
        public const string PROJECT_CUSTOM_PROPERTY_VALIDATION_FIELD = "ValidationRule";

        public const string PROJECT_CUSTOM_PROPERTY_DROPDOWN_TABLE_NAME = "CustomEquipmentPropertyDropDown";
        public const string PROJECT_CUSTOM_PROPERTY_DROPDOWN_PROPERTYID_FIELD = "EquipmentPropertyID";
        public const string PROJECT_CUSTOM_PROPERTY_DROPDOWN_CHOICE_FIELD = "PropertyDropDownChoices";

        public const string PROJECT_EQUIP_POOL_TABLE_NAME = "EquipmentPool";
        public const string PROJECT_EQUIP_POOL_POOLID_FIELD = "EquipmentPoolID";
        public const string PROJECT_EQUIP_POOL_EQUIPID_FIELD = "EquipmentID";

        public const string PROJECT_CUSTOM_CLASS_TABLE_NAME = "CustomEquipmentClass";
        /// <summary>
        /// CustomClassTableReader switches on these column names while copying a class row; a
        /// column whose name matches none of them is skipped, so a renamed column leaves its field
        /// at the default.
        /// </summary>
        public const string PROJECT_CUSTOM_CLASS_CLASSID_FIELD = "EquipmentClassID";
        public const string PROJECT_CUSTOM_CLASS_CLASSNAME_FIELD = "ClassName";
        public const string PROJECT_CUSTOM_CLASS_TYPE_FIELD = "EquipmentType";
        public const string PROJECT_CUSTOM_CLASS_CAPACITYSIZINGBASIS_FIELD = "CapacitySizingBasis";
        public const string PROJECT_CUSTOM_CLASS_DESCRIPTION_FIELD = "Description";
        public const string PROJECT_CUSTOM_CLASS_BASECAPACITY_FIELD = "BaseCapacity";
        public const string PROJECT_CUSTOM_CLASS_BASECAPACITYUOM_FIELD = "BaseCapacityUOM";
        public const string PROJECT_CUSTOM_CLASS_BASECOST_FIELD = "BaseCost";
        public const string PROJECT_CUSTOM_CLASS_BASECOSTUOM_FIELD = "BaseCostUOM";
        public const string PROJECT_CUSTOM_CLASS_BASEYEAR_FIELD = "BaseYear";
        public const string PROJECT_CUSTOM_CLASS_COSTEXPONENT_FIELD = "CostExponent";

        public const string PROJECT_CUSTOM_CLASS_PROPERTY_ASSOCIATION_TABLE_NAME = "CustomEquipmentClassPropertyAssociation";
        public const string PROJECT_CUSTOM_CLASS_PROPERTY_ASSOCIATION_CLASSID_FIELD = "EquipmentClassID";
        public const string PROJECT_CUSTOM_CLASS_PROPERTY_ASSOCIATION_PROPERTYID_FIELD = "EquipmentPropertyID";
        /// <summary>
        /// The UOM basis column may be null; the association reader then leaves strPropertyUOMBasis
        /// unset.
        /// </summary>
        public const string PROJECT_CUSTOM_CLASS_PROPERTY_ASSOCIATION_PROPERTYUOMBASIS_FIELD = "PropertyUOMBasis";

        public const string PROJECT_CUSTOM_CLASS_DROPDOWN_TABLE_NAME = "CustomEquipmentDropDown";
        public const string PROJECT_CUSTOM_CLASS_DROPDOWN_CATEGORY_FIELD = "DropDownCategory";
        /// <summary>
        /// This class ID column is "EquipClassID", not "EquipmentClassID" as in the other class
        /// tables, so the drop-down filter must use this constant.
        /// </summary>
        public const string PROJECT_CUSTOM_CLASS_DROPDOWN_CLASSID_FIELD = "EquipClassID";
        /// <summary>
        /// Description1 may be null in the data, while DropDownCategory and Description2 are cast
        /// directly and must be present.
        /// </summary>
        public const string PROJECT_CUSTOM_CLASS_DROPDOWN_DESCRIPTIONONE_FIELD = "Description1";
        public const string PROJECT_CUSTOM_CLASS_DROPDOWN_DESCRIPTIONTWO_FIELD = "Description2";

        public const string PROJECT_ASSOCIATED_EQUIPMENT_TABLE_NAME = "AssociatedEquipment";
        /// <summary>
        /// When handed to the associated equipment reader, rows are sorted by the actual ID column
        /// and the associated ID column supplies the listed values.
        /// </summary>
        public const string PROJECT_ASSOCIATED_EQUIPMENT_ACTUAL_ID = "ActualEquipmentID";
        public const string PROJECT_ASSOCIATED_EQUIPMENT_ASSOCIATED_ID = "AssociatedEquipmentID";

        public const string PROJECT_SERVER_INFO_TABLE_NAME = "EquipmentServerInfo";
        /// <summary>
        /// The local equipment ID is stored under "BatchPlusEquipmentID" here, not under the
        /// ActualEquipmentID name used by the other project tables.
        /// </summary>
        public const string PROJECT_SERVER_INFO_LOCALID_FIELD = "BatchPlusEquipmentID";
        public const string PROJECT_SERVER_INFO_SERVERID_FIELD = "ServerEquipmentID";
        public const string PROJECT_SERVER_INFO_NAMEONSERVER_FIELD = "ServerEquipmentName";
        public const string PROJECT_SERVER_INFO_SERVERNAME_FIELD = "ServerName";
        public const string PROJECT_SERVER_INFO_DATABANKNAME_FIELD = "ServerDataBankName";
        /// <summary>
        /// ServerInfoTableReader casts its timestamp column straight to DateTime, so that column
        /// cannot hold nulls.
        /// </summary>
        public const string PROJECT_SERVER_INFO_LOCAL_TIMESTAMP_FIELD = "EquipmentTimeStamp";
    }
}
