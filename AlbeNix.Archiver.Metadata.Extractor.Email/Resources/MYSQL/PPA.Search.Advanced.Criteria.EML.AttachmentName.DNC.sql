CREATE PROCEDURE `PPA_Search_Advanced_Criteria_EML_AttachmentName_DNC` (IN l_VALUE VARCHAR(1000))
BEGIN
  INSERT INTO tmpCriteriaResult (id) SELECT m.metaDataSourceLocationID FROM AlbeNix_Archiver_Data_EML m WHERE NOT EXISTS (SELECT 1 FROM AlbeNix_Archiver_Data_EML_attachmentType a WHERE a.metaDataSourceLocationID = m.metaDataSourceLocationID AND a.name LIKE CONCAT('%', l_VALUE, '%'));
END
