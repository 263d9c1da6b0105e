CREATE PROCEDURE `AlbeNix_Archiver_MetaData_GetDataVaults` ()
BEGIN
  SELECT v.dataVaultID, v.name, v.description, v.driver, v.connection, v.size
    FROM ppaDataVault v ORDER BY v.dataVaultID;
END
