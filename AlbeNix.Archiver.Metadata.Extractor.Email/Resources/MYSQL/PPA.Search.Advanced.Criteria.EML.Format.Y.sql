CREATE PROCEDURE `PPA_Search_Advanced_Criteria_EML_Format_Y` (IN l_VALUE VARCHAR(1000))
BEGIN
  INSERT INTO tmpCriteriaResult (id) SELECT m.metaDataSourceLocationID FROM AlbeNix_Archiver_Data_EML m WHERE m.format = l_VALUE;
END
