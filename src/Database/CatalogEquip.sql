-- Schema of the equipment catalog database (CatalogEquip.mdb), read by CatalogDataBank.
CREATE TABLE CatalogEquipmentCommon (
    CatalogEquipmentID INT PRIMARY KEY,
    EquipmentClassID INT,
    CatalogEquipmentName TEXT,
    Manufacturer TEXT,
    SerialNumber TEXT,
    ModelNumber TEXT,
    Description TEXT,
    SafetyNote TEXT,
    Comments TEXT,
    MinimumDesignPressure DOUBLE,
    MaximumDesignPressure DOUBLE,
    MinimumDesignTemperature DOUBLE,
    MaximumDesignTemperature DOUBLE,
    PressureUOM TEXT,
    TemperatureUOM TEXT
);

CREATE TABLE CatalogEquipmentProperty (
    CatalogEquipmentID INT,
    EquipmentPropertyID INT,
    DoubleValue DOUBLE,
    TextValue TEXT,
    ValueUOM TEXT
);
