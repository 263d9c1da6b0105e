CREATE PROCEDURE `AlbeNix_Archiver_MetaData_GetAdditionalLocations` (IN l_METADATASOURCELOCATIONID BIGINT, IN l_ADDITIONALLOCATION VARCHAR(1000))
BEGIN
  SELECT metaDataSourceLocationID, additionalLocation, additionalName, additionalEntryID FROM ppaMetaDataAdditionalLocation
    WHERE metaDataSourceLocationID = l_METADATASOURCELOCATIONID AND additionalLocation = l_ADDITIONALLOCATION;
END
