CREATE TABLE `ppaCompressionMethod` (
  compressionMethodID CHAR(10) NOT NULL PRIMARY KEY,
  description VARCHAR(100) NULL
) ENGINE=InnoDB
