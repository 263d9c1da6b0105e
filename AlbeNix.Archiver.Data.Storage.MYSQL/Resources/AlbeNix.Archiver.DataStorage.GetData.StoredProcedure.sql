CREATE PROCEDURE `AlbeNix_Archiver_DataStorage_GetData` (IN l_CID CHAR(47), IN l_ENID CHAR(32))
BEGIN
  SELECT dataStorageID, contentID, encryptionID, compressionMethodID, encryptionMethodID, checksum
    FROM ppaDataStorage WHERE contentID = l_CID AND encryptionID = l_ENID;
END
