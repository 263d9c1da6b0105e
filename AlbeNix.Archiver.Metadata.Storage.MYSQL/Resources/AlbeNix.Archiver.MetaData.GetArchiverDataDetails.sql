CREATE PROCEDURE `AlbeNix_Archiver_MetaData_GetArchiverDataDetails` (IN l_METADATASOURCELOCATIONID BIGINT)
BEGIN
  SELECT l.location, l.name, l.extension, l.locationID, l.entryID, s.dataVaultID, s.dataVaultLocationID, s.encryptionID, s.contentID,
      l.metaDataSourceLocationTypeID, l.computerName, s.dataID, s.metaDataStorageID
    FROM ppaMetaDataSourceLocation l JOIN ppaMetaDataStorage s ON s.metaDataStorageID = l.metaDataStorageID
    WHERE l.metaDataSourceLocationID = l_METADATASOURCELOCATIONID;
END
