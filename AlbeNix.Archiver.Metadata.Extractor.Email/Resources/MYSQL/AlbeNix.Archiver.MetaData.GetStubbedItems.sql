CREATE PROCEDURE `AlbeNix_Archiver_MetaData_GetStubbedItems` ()
BEGIN
  SELECT DISTINCT f.metaDataSourceLocationID FROM ppaMetaDataStorageFlag f JOIN ppaEmailMessage e ON e.metaDataStorageID = f.metaDataStorageID
    WHERE f.metaDataFlagID = 'ISCREM';
END
