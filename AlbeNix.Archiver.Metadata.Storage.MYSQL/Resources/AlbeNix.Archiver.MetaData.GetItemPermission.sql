CREATE PROCEDURE `AlbeNix_Archiver_MetaData_GetItemPermission` (IN l_METADATASOURCELOCATIONID BIGINT, IN l_GUID CHAR(36), OUT l_ALLOW BIT, OUT l_ERRORCODE INT)
BEGIN
  -- The item's owner and the owner's manager may always read it; others need a permission row.
  SET l_ALLOW = EXISTS (SELECT 1 FROM ppaMetaDataSourceLocation WHERE metaDataSourceLocationID = l_METADATASOURCELOCATIONID AND l_GUID IN (userGuid, managerGuid))
    OR EXISTS (SELECT 1 FROM ppaMetaDataPermission WHERE metaDataSourceLocationID = l_METADATASOURCELOCATIONID AND guid = l_GUID);
  SET l_ERRORCODE = 0;
END
