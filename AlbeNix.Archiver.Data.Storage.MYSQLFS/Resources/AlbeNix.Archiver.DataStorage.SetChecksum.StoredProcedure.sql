CREATE PROCEDURE `AlbeNix_Archiver_DataStorage_SetChecksum` (IN l_CID CHAR(47), IN l_ENID CHAR(32), IN l_CHECKSUM INT, OUT l_ERRORCODE INT)
BEGIN
  UPDATE ppaDataStorage SET checksum = l_CHECKSUM WHERE contentID = l_CID AND encryptionID = l_ENID;
  SET l_ERRORCODE = IF(ROW_COUNT() < 0, -1, 0);
END
