CREATE PROCEDURE `AlbeNix_Archiver_DataStorage_ReadDataChunk` (IN l_CID CHAR(47), IN l_ENID CHAR(47), IN l_CHUNKID INT)
BEGIN
  SELECT s.compressionMethodID, s.encryptionMethodID, c.data
    FROM ppaDataStorage s JOIN ppaDataStorageChunk c ON c.dataStorageID = s.dataStorageID
    WHERE s.contentID = l_CID AND s.encryptionID = l_ENID AND c.chunkID = l_CHUNKID;
END
