CREATE PROCEDURE `AlbeNix_Archiver_DataStorage_RemoveData` (IN l_CID CHAR(47), IN l_LID CHAR(47), IN l_ENID CHAR(32), OUT l_REMOVEFILE BIT, OUT l_ERRORCODE INT)
BEGIN
  DECLARE v_id BIGINT;
  DECLARE EXIT HANDLER FOR SQLEXCEPTION SET l_ERRORCODE = -1;
  SET l_REMOVEFILE = 0;
  SET v_id = (SELECT dataStorageID FROM ppaDataStorage WHERE contentID = l_CID AND encryptionID = l_ENID);
  IF v_id IS NULL THEN
    SET l_ERRORCODE = -1;
  ELSE
    DELETE d FROM ppaData d JOIN ppaDataSourceLocation l ON l.dataSourceLocationID = d.dataSourceLocationID
      WHERE d.dataStorageID = v_id AND l.locationID = l_LID;
    IF NOT EXISTS (SELECT 1 FROM ppaData WHERE dataStorageID = v_id) THEN
      DELETE FROM ppaDataStorageFlag WHERE dataStorageID = v_id;
      DELETE FROM ppaDataStorage WHERE dataStorageID = v_id;
      SET l_REMOVEFILE = 1;
    END IF;
    DELETE l FROM ppaDataSourceLocation l WHERE l.locationID = l_LID
      AND NOT EXISTS (SELECT 1 FROM ppaData d WHERE d.dataSourceLocationID = l.dataSourceLocationID);
    SET l_ERRORCODE = 0;
  END IF;
END
