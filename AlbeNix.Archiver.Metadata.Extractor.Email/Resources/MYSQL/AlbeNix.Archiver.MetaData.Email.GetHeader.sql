CREATE PROCEDURE `AlbeNix_Archiver_MetaData_Email_GetHeader` (IN l_METADATASOURCELOCATIONID BIGINT)
BEGIN
  -- The internet headers stored for an archived e-mail.
  SELECT t.headers FROM ppaMetaDataSourceLocation l JOIN ppaMetaDataFullText t ON t.metaDataStorageID = l.metaDataStorageID
    WHERE l.metaDataSourceLocationID = l_METADATASOURCELOCATIONID;
END
