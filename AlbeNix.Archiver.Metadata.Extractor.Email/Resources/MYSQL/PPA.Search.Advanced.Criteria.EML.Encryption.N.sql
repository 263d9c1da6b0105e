CREATE PROCEDURE `PPA_Search_Advanced_Criteria_EML_Encryption_N` (IN l_VALUE VARCHAR(1000))
BEGIN
  INSERT INTO tmpCriteriaResult (id) SELECT m.metaDataSourceLocationID FROM AlbeNix_Archiver_Data_EML m WHERE m.isEncrypted = 0;
END
