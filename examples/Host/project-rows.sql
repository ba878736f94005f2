-- Sample rows for the example's project database: two reactors, and a pool of both of custom
-- class 200.
INSERT INTO ActualEquipmentCommon (ActualEquipmentID, EquipmentClassID, BPTag, Manufacturer, MaximumDesignPressure, PressureUOM, Pool)
    VALUES (1, 5, 'R-101', 'Acme', 10.5, 'bar', 0);
INSERT INTO ActualEquipmentCommon (ActualEquipmentID, EquipmentClassID, BPTag, Manufacturer, Pool)
    VALUES (2, 5, 'R-102', 'Bolt', 0);
INSERT INTO ActualEquipmentCommon (ActualEquipmentID, EquipmentClassID, BPTag, Pool) VALUES (3, 200, 'REACTOR-POOL', 1);
INSERT INTO ActualEquipmentProperty VALUES (1, 10, 2500, NULL, 'L');
INSERT INTO ActualEquipmentProperty VALUES (2, 10, 4000, NULL, 'L');
INSERT INTO ActualEquipmentProperty VALUES (1, 448, NULL, 'High', NULL);
INSERT INTO CustomEquipmentProperty VALUES (448, 'Duty', 2);
INSERT INTO CustomEquipmentPropertyDropDown VALUES (448, 'High');
INSERT INTO CustomEquipmentPropertyDropDown VALUES (448, 'Low');
INSERT INTO EquipmentPool VALUES (3, 1);
INSERT INTO EquipmentPool VALUES (3, 2);
INSERT INTO AssociatedEquipment VALUES (1, 2);
INSERT INTO EquipmentServerInfo VALUES (1, 77, 'R-101', 'Server1', 'Plant bank', '2026-03-04 05:06:07');
INSERT INTO CustomEquipmentClass VALUES (200, 'Reactor pool', 'Vessel', 'Volume', 'Pooled reactors', 2000, 'L', 50000, 'USD', 2020, 1);
INSERT INTO CustomEquipmentDropDown VALUES (200, 'Material', 'Steel', 'SS316');
INSERT INTO CustomEquipmentClassPropertyAssociation VALUES (200, 448, NULL);
