CREATE PROCEDURE `AlbeNix_Archiver_MetaData_GetItemStorageDetails` (IN l_LOCATIONID CHAR(32))
BEGIN
  SELECT s.contentID, s.encryptionID, s.dataVaultID, s.metaDataStorageID
    FROM ppaMetaDataSourceLocation l JOIN ppaMetaDataStorage s ON s.metaDataStorageID = l.metaDataStorageID
    WHERE l.locationID = l_LOCATIONID;
END
