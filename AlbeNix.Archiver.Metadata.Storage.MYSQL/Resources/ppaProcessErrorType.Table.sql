CREATE TABLE `ppaProcessErrorType` (
  processErrorTypeID CHAR(10) NOT NULL PRIMARY KEY,
  textID VARCHAR(100) NULL
) ENGINE=InnoDB
