CREATE PROCEDURE `PPA_Search_Advanced_Criteria_EML_Body_DNC` (IN l_VALUE VARCHAR(1000))
BEGIN
  INSERT INTO tmpCriteriaResult (id) SELECT m.metaDataSourceLocationID FROM AlbeNix_Archiver_Data_EML m LEFT JOIN ppaMetaDataFullText t ON t.metaDataStorageID = m.metaDataStorageID WHERE IFNULL(t.dataFullText, '') NOT LIKE CONCAT('%', l_VALUE, '%');
END
