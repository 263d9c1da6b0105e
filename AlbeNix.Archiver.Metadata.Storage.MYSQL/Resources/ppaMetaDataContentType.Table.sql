CREATE TABLE `ppaMetaDataContentType` (
  contentType VARCHAR(255) NOT NULL PRIMARY KEY,
  documentTypeID CHAR(10) NOT NULL,
  iconID INT NULL,
  imageID INT NULL
) ENGINE=InnoDB
