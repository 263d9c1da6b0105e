CREATE VIEW `AlbeNix_Archiver_Data_DOC` AS
  SELECT l.metaDataSourceLocationID, s.metaDataStorageID, l.userGuid AS user, l.name, l.location, l.dateCreated, l.dateModified, s.size AS sizeInBytes, s.documentTypeID,
    d.title, d.subject, d.author, d.manager, d.company, d.category, d.status, d.keywords, d.comments
  FROM ppaMetaDataSourceLocation l JOIN ppaMetaDataStorage s ON s.metaDataStorageID = l.metaDataStorageID
    JOIN ppaMsOfficeDoc d ON d.metaDataStorageID = s.metaDataStorageID
  WHERE s.documentTypeID IN ('TXT', 'RTF')
