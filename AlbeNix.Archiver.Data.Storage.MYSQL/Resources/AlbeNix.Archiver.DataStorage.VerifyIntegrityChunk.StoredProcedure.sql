CREATE PROCEDURE `AlbeNix_Archiver_DataStorage_VerifyIntegrityChunk` (IN l_CID CHAR(47), IN l_ENID CHAR(32), OUT l_ISVALID BIT, OUT l_ERRORCODE INT)
BEGIN
  DECLARE v_id BIGINT;
  SET v_id = (SELECT dataStorageID FROM ppaDataStorage WHERE contentID = l_CID AND encryptionID = l_ENID);
  SET l_ISVALID = IFNULL((SELECT COUNT(*) > 0 AND MAX(chunkID) = COUNT(*) - 1 FROM ppaDataStorageChunk WHERE dataStorageID = v_id), 0);
  SET l_ERRORCODE = IF(v_id IS NULL, -1, 0);
END
