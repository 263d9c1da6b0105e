CREATE VIEW `AlbeNix_Archiver_Data_ZIP` AS
  SELECT l.metaDataSourceLocationID, s.metaDataStorageID, l.userGuid AS user, l.name, l.location, l.dateCreated, l.dateModified, s.size AS sizeInBytes, s.documentTypeID,
    z.comment
  FROM ppaMetaDataSourceLocation l JOIN ppaMetaDataStorage s ON s.metaDataStorageID = l.metaDataStorageID
    JOIN ppaZip z ON z.metaDataStorageID = s.metaDataStorageID
