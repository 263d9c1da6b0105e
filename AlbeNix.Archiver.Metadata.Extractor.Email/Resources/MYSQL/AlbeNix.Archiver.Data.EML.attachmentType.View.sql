CREATE VIEW `AlbeNix_Archiver_Data_EML_attachmentType` AS
  SELECT c.parentMetaDataSourceLocationID AS metaDataSourceLocationID, c.metaDataSourceLocationID AS attachmentID, c.name, UPPER(c.extension) AS attachmentType
  FROM ppaMetaDataSourceLocation c JOIN ppaMetaDataSourceLocation p ON p.metaDataSourceLocationID = c.parentMetaDataSourceLocationID
    JOIN ppaEmailMessage e ON e.metaDataStorageID = p.metaDataStorageID
