CREATE PROCEDURE `AlbeNix_Archiver_MetaData_Email_GetMessageID` (IN l_METADATASOURCELOCATIONID BIGINT, OUT l_MESSAGEID VARCHAR(255))
BEGIN
  SET l_MESSAGEID = (SELECT e.internetMessageID FROM ppaMetaDataSourceLocation l JOIN ppaEmailMessage e ON e.metaDataStorageID = l.metaDataStorageID
    WHERE l.metaDataSourceLocationID = l_METADATASOURCELOCATIONID);
END
