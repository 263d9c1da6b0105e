CREATE VIEW `AlbeNix_Archiver_Data_EML_attachmentSize` AS
  SELECT c.parentMetaDataSourceLocationID AS metaDataSourceLocationID, c.metaDataSourceLocationID AS attachmentID, s.size
  FROM ppaMetaDataSourceLocation c JOIN ppaMetaDataStorage s ON s.metaDataStorageID = c.metaDataStorageID
    JOIN ppaMetaDataSourceLocation p ON p.metaDataSourceLocationID = c.parentMetaDataSourceLocationID
    JOIN ppaEmailMessage e ON e.metaDataStorageID = p.metaDataStorageID
