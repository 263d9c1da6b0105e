CREATE PROCEDURE `PPA_Search_Advanced_Criteria_Common_Size_AM` (IN l_VALUE VARCHAR(1000))
BEGIN
  INSERT INTO tmpCriteriaResult (id) SELECT l.metaDataSourceLocationID FROM ppaMetaDataSourceLocation l JOIN ppaMetaDataStorage s ON s.metaDataStorageID = l.metaDataStorageID WHERE s.size <= l_VALUE * 1024;
END
