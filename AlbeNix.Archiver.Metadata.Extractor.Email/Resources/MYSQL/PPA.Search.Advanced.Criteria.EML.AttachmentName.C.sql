CREATE PROCEDURE `PPA_Search_Advanced_Criteria_EML_AttachmentName_C` (IN l_VALUE VARCHAR(1000))
BEGIN
  INSERT INTO tmpCriteriaResult (id) SELECT DISTINCT a.metaDataSourceLocationID FROM AlbeNix_Archiver_Data_EML_attachmentType a WHERE a.name LIKE CONCAT('%', l_VALUE, '%');
END
