CREATE PROCEDURE `AlbeNix_Archiver_MetaData_IsEntryStored` (IN l_CONTENTID CHAR(47), IN l_ENCRYPTIONID CHAR(32), IN l_LOCATIONID CHAR(32))
BEGIN
  SELECT COUNT(*) FROM ppaMetaDataSourceLocation l JOIN ppaMetaDataStorage s ON s.metaDataStorageID = l.metaDataStorageID
    WHERE s.contentID = l_CONTENTID AND s.encryptionID = l_ENCRYPTIONID AND l.locationID = l_LOCATIONID;
END
