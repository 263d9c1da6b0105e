CREATE TABLE `ppaText` (
  textID VARCHAR(100) NOT NULL,
  languageID VARCHAR(10) NOT NULL,
  text TEXT NULL,
  PRIMARY KEY (textID, languageID)
) ENGINE=InnoDB
