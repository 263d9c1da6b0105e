CREATE PROCEDURE `AlbeNix_Archiver_UpdateAgentMessageStubbingExpiryDate` (IN l_Agent VARCHAR(255), IN l_DatePart VARCHAR(12), IN l_Value INT, IN l_Datetime DATETIME)
BEGIN
  -- The items this agent archived are stubbed (their content removed from the mailbox store) l_Value days or years after they
  -- were archived, or at l_Datetime when the date part is "custom".
  UPDATE ppaMetaDataAgent a JOIN ppaMetaDataSourceLocation l ON l.metaDataSourceLocationID = a.metaDataSourceLocationID
    SET a.expiryDateAgent1 = CASE LOWER(l_DatePart) WHEN 'day' THEN DATE_ADD(l.dateArchived, INTERVAL l_Value DAY)
      WHEN 'year' THEN DATE_ADD(l.dateArchived, INTERVAL l_Value YEAR) ELSE l_Datetime END
    WHERE a.agentEntry = l_Agent;
END
