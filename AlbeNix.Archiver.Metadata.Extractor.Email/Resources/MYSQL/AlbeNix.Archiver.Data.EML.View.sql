CREATE VIEW `AlbeNix_Archiver_Data_EML` AS
  SELECT l.metaDataSourceLocationID, s.metaDataStorageID, l.userGuid AS user, l.name, l.location, l.dateCreated, s.size AS sizeInBytes, s.documentTypeID,
    e.fromAddress AS `from`, e.toAddress AS `to`, e.cc, e.subject, e.sentOn, e.importance, e.priority, e.isEncrypted, e.isSigned,
    e.isReadReceiptRequested, e.isDeliveryReceiptRequested, f.emailMessageFormatTypeID AS format,
    EXISTS (SELECT 1 FROM ppaMetaDataSourceLocation c WHERE c.parentMetaDataSourceLocationID = l.metaDataSourceLocationID) AS hasChildren
  FROM ppaMetaDataSourceLocation l JOIN ppaMetaDataStorage s ON s.metaDataStorageID = l.metaDataStorageID
    JOIN ppaEmailMessage e ON e.metaDataStorageID = s.metaDataStorageID
    LEFT JOIN ppaEmailMessageFormat f ON f.metaDataStorageID = s.metaDataStorageID
