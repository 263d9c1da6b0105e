CREATE PROCEDURE `PPA_Search_Advanced_Criteria_EML_Subject_DNEW` (IN l_VALUE VARCHAR(1000))
BEGIN
  INSERT INTO tmpCriteriaResult (id) SELECT m.metaDataSourceLocationID FROM AlbeNix_Archiver_Data_EML m WHERE IFNULL(m.subject, '') NOT LIKE CONCAT('%', l_VALUE);
END
