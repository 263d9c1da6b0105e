CREATE PROCEDURE `AlbeNix_Archiver_DataStorage_GetDataChunkCount` (
  IN l_CID CHAR(47), IN l_ENID CHAR(47), OUT l_CHUNKCOUNT INT, OUT l_ERRORCODE INT)
BEGIN
  DECLARE v_id BIGINT;
  SET v_id = (SELECT dataStorageID FROM ppaDataStorage WHERE contentID = l_CID AND encryptionID = l_ENID);
  SET l_CHUNKCOUNT = (SELECT COUNT(*) FROM ppaDataStorageChunk WHERE dataStorageID = v_id);
  SET l_ERRORCODE = IF(v_id IS NULL, -1, 0);
END
