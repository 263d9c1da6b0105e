CREATE PROCEDURE `AlbeNix_Archiver_Search_GetSavedSearches` (IN l_userGUID CHAR(36))
BEGIN
  SELECT saveSearchID, name, description, searchData, dateCreated FROM ppaSaveSearch WHERE userGUID = l_userGUID ORDER BY name;
END
