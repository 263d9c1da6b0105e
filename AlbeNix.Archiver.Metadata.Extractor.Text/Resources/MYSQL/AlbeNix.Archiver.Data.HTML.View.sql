CREATE VIEW `AlbeNix_Archiver_Data_HTML` AS
  SELECT l.metaDataSourceLocationID, s.metaDataStorageID, l.userGuid AS user, l.name, l.location, l.dateCreated, l.dateModified, s.size AS sizeInBytes, s.documentTypeID
  FROM ppaMetaDataSourceLocation l JOIN ppaMetaDataStorage s ON s.metaDataStorageID = l.metaDataStorageID
  WHERE s.documentTypeID = 'HTML'
