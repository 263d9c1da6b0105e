CREATE PROCEDURE `AlbeNix_Archiver_Search_GetSearchCondition` (IN l_FileContents LONGTEXT, OUT l_VIEW VARCHAR(64))
BEGIN
  -- Runs an advanced search into the temporary table tmpSearchResult (ids of the items or audit
  -- entries found). The search is <SEARCH><CRITERIA condition="AND|OR|NOT" constant="..." value="..."/>...</SEARCH>:
  -- each constant names a criteria of ppaSearchCriteria, whose procedure puts the ids it finds for
  -- the value into tmpCriteriaResult; the condition joins it to the criteria before it (the first
  -- one's is not used). l_VIEW is the base view of the document type most of the criteria belong to.
  DECLARE v_count, v_i INT DEFAULT 0;
  DECLARE v_constant VARCHAR(255);
  DECLARE v_condition VARCHAR(50);
  DROP TEMPORARY TABLE IF EXISTS tmpSearchResult;
  DROP TEMPORARY TABLE IF EXISTS tmpCriteriaResult;
  CREATE TEMPORARY TABLE tmpSearchResult (id BIGINT NOT NULL PRIMARY KEY);
  CREATE TEMPORARY TABLE tmpCriteriaResult (id BIGINT NOT NULL);
  SET v_count = ExtractValue(l_FileContents, 'count(/SEARCH/CRITERIA)');
  WHILE v_i < v_count DO
    SET v_i = v_i + 1;
    SET v_constant = (SELECT constant FROM ppaSearchCriteria
      WHERE constant = ExtractValue(l_FileContents, CONCAT('/SEARCH/CRITERIA[', v_i, ']/@constant')) LIMIT 1);
    IF v_constant IS NULL THEN
      SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Unknown search criteria';
    END IF;
    SET v_condition = UPPER(ExtractValue(l_FileContents, CONCAT('/SEARCH/CRITERIA[', v_i, ']/@condition')));
    -- ExtractValue leaves the XML escapes in the value.
    SET @ppaSearchValue = REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(ExtractValue(l_FileContents, CONCAT('/SEARCH/CRITERIA[', v_i, ']/@value')),
      '&lt;', '<'), '&gt;', '>'), '&quot;', '"'), '&apos;', ''''), '&amp;', '&');
    DELETE FROM tmpCriteriaResult;
    SET @ppaSearchSql = CONCAT('CALL `', REPLACE(v_constant, '.', '_'), '`(?)');
    PREPARE ppaSearchStatement FROM @ppaSearchSql;
    EXECUTE ppaSearchStatement USING @ppaSearchValue;
    DEALLOCATE PREPARE ppaSearchStatement;
    IF v_i = 1 OR v_condition = 'OR' THEN
      INSERT IGNORE INTO tmpSearchResult (id) SELECT id FROM tmpCriteriaResult;
    ELSEIF v_condition = 'NOT' THEN
      DELETE FROM tmpSearchResult WHERE id IN (SELECT id FROM tmpCriteriaResult);
    ELSE
      DELETE FROM tmpSearchResult WHERE id NOT IN (SELECT id FROM tmpCriteriaResult);
    END IF;
  END WHILE;
  SET l_VIEW = (SELECT v.TABLE_NAME FROM ppaSearchCriteria c JOIN ppaSearchElements e ON e.elementID = c.elementID
      JOIN ppaDocumentType d ON d.documentTypeID = e.documentTypeID
      JOIN information_schema.VIEWS v ON v.TABLE_SCHEMA = DATABASE() AND v.TABLE_NAME = REPLACE(REPLACE(REPLACE(d.baseView, '[', ''), ']', ''), '.', '_')
    WHERE LOCATE(CONCAT('constant="', c.constant, '"'), l_FileContents) > 0
    GROUP BY v.TABLE_NAME ORDER BY COUNT(*) DESC LIMIT 1);
END
