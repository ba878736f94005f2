-- Sample rows for the example's catalog database.
INSERT INTO CatalogEquipmentCommon (CatalogEquipmentID, EquipmentClassID, CatalogEquipmentName, Manufacturer, MaximumDesignPressure, PressureUOM)
    VALUES (1, 5, 'Reactor 2000 L', 'Acme', 6.5, 'bar');
INSERT INTO CatalogEquipmentCommon (CatalogEquipmentID, EquipmentClassID, CatalogEquipmentName, Manufacturer)
    VALUES (2, 7, 'Nutsche filter', 'Bolt');
INSERT INTO CatalogEquipmentProperty VALUES (1, 10, 2000, NULL, 'L');
INSERT INTO CatalogEquipmentProperty VALUES (2, 10, 500, NULL, 'L');
