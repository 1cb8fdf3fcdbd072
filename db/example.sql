-- The outlet, tablet, label printer and articles that example/ uses.
INSERT INTO POS (ID, LongName) VALUES (1, 'Snack de la Gare');
INSERT INTO Article_cmd (ID, IDArticle, IDMainPos, Libelle, Ordre, StockMin, Arrondis, DLC, PrixAchat, Reference, Active) VALUES
  (1, 'FR01', 1, 'Frites surgelées', 1, 12, 0.3, 5, 2.50, 'FR-01', 1),
  (2, 'SA02', 1, 'Sauce andalouse', 2, 4, 0.5, 30, 1.20, 'SA-02', 1);
INSERT INTO DeviceMapping (IDDevice, IDMainPOS, IDEmployee, TypeJournee) VALUES ('tablette-gare', 1, 7, '0');
INSERT INTO PrinterMapping (IDMainPOS, TypePrinter, HostName) VALUES (1, '0', 'localhost');
