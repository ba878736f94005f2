-- Schema of a project database, read by ProjectDataBank.
CREATE TABLE ActualEquipmentCommon (
    ActualEquipmentID INT PRIMARY KEY,
    EquipmentClassID INT,
    PlantID INT,
    AreaID INT,
    FactoryID INT,
    BuildingID INT,
    BPTag TEXT,
    Manufacturer TEXT,
    SerialNumber TEXT,
    ModelNumber TEXT,
    Description TEXT,
    SafetyNote TEXT,
    CompanyCode TEXT,
    Comments TEXT,
    SAPNumber TEXT,
    MinimumDesignPressure DOUBLE,
    MaximumDesignPressure DOUBLE,
    MinimumDesignTemperature DOUBLE,
    MaximumDesignTemperature DOUBLE,
    PressureUOM TEXT,
    TemperatureUOM TEXT,
    Pool BOOLEAN
);

CREATE TABLE ActualEquipmentProperty (
    ActualEquipmentID INT,
    EquipmentPropertyID INT,
    DoubleValue DOUBLE,
    TextValue TEXT,
    ValueUOM TEXT
);

CREATE TABLE EquipmentPool (
    EquipmentPoolID INT,
    EquipmentID INT
);

CREATE TABLE AssociatedEquipment (
    ActualEquipmentID INT,
    AssociatedEquipmentID INT
);

CREATE TABLE EquipmentServerInfo (
    BatchPlusEquipmentID INT,
    ServerEquipmentID INT,
    ServerEquipmentName TEXT,
    ServerName TEXT,
    ServerDataBankName TEXT,
    EquipmentTimeStamp DATETIME
);

CREATE TABLE CustomEquipmentClass (
    EquipmentClassID INT PRIMARY KEY,
    ClassName TEXT,
    EquipmentType TEXT,
    CapacitySizingBasis TEXT,
    Description TEXT,
    BaseCapacity INT,
    BaseCapacityUOM TEXT,
    BaseCost INT,
    BaseCostUOM TEXT,
    BaseYear INT,
    CostExponent INT
);

CREATE TABLE CustomEquipmentDropDown (
    EquipClassID INT,
    DropDownCategory TEXT,
    Description1 TEXT,
    Description2 TEXT
);

CREATE TABLE CustomEquipmentClassPropertyAssociation (
    EquipmentClassID INT,
    EquipmentPropertyID INT,
    PropertyUOMBasis TEXT
);

CREATE TABLE CustomEquipmentProperty (
    EquipmentPropertyID INT PRIMARY KEY,
    PropertyName TEXT,
    ValidationRule INT
);

CREATE TABLE CustomEquipmentPropertyDropDown (
    EquipmentPropertyID INT,
    PropertyDropDownChoices TEXT
);
