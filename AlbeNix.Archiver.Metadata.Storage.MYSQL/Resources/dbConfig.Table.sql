CREATE TABLE `dbConfig` (
  propertyName VARCHAR(100) NOT NULL PRIMARY KEY,
  propertyValue TEXT NULL
) ENGINE=InnoDB
