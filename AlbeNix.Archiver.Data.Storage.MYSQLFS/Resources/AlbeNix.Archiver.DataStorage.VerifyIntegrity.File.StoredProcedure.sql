CREATE PROCEDURE `AlbeNix_Archiver_DataStorage_VerifyIntegrity_File` (IN l_CID CHAR(47), IN l_ENID CHAR(32), IN l_CHECKSUM INT, OUT l_ISVALID BIT, OUT l_ERRORCODE INT)
BEGIN
  DECLARE v_sum INT;
  SET v_sum = (SELECT checksum FROM ppaDataStorage WHERE contentID = l_CID AND encryptionID = l_ENID);
  SET l_ISVALID = IFNULL(v_sum = l_CHECKSUM, 0);
  SET l_ERRORCODE = IF(v_sum IS NULL, -1, 0);
END
