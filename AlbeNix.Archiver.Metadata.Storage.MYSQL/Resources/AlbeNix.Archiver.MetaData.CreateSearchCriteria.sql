CREATE PROCEDURE `AlbeNix_Archiver_MetaData_CreateSearchCriteria` (IN l_ELEMENTTEXTID VARCHAR(100), IN l_DOCUMENTTYPEID CHAR(10), IN l_TEXTID VARCHAR(100),
  IN l_CONSTANT VARCHAR(255), IN l_SHOWVALUE BIT, IN l_ORDERID INT, OUT l_CRITERIAID BIGINT, OUT l_ERRORCODE INT)
BEGIN
  DECLARE v_element BIGINT;
  SET v_element = (SELECT elementID FROM ppaSearchElements WHERE documentTypeID = l_DOCUMENTTYPEID AND textID = l_ELEMENTTEXTID);
  IF v_element IS NULL THEN
    SET l_ERRORCODE = -1;
  ELSE
    INSERT INTO ppaSearchCriteria (elementID, textID, constant, showValue, orderID) VALUES (v_element, l_TEXTID, l_CONSTANT, IFNULL(l_SHOWVALUE, 1), l_ORDERID)
      ON DUPLICATE KEY UPDATE constant = l_CONSTANT, showValue = IFNULL(l_SHOWVALUE, 1), orderID = l_ORDERID;
    SET l_CRITERIAID = (SELECT criteriaID FROM ppaSearchCriteria WHERE elementID = v_element AND textID = l_TEXTID);
    SET l_ERRORCODE = 0;
  END IF;
END
