CREATE PROCEDURE `AlbeNix_Archiver_MetaData_SetIsDefaultLocationDeleted` (IN l_METADATASOURCELOCATIONID BIGINT)
BEGIN
  UPDATE ppaMetaDataSourceLocation SET isDefaultLocationDeleted = 1 WHERE metaDataSourceLocationID = l_METADATASOURCELOCATIONID;
END
