-- The SQLite Bayesian store that TokenManager.MigrateToEsent copies into Bayesian.edb (named by the
-- registry value BayesianConnectionString). It starts with one main language, its parameter set
-- and the tokenizing procedures: words of 3 to 30 letters or digits from the subject (prefixed
-- "S:"), the text body and the HTML body with its tags removed. The migration copies nothing
-- while Token is empty, so it holds one neutral token.
CREATE TABLE IF NOT EXISTS [ParameterSet] ([parameterSetId] INTEGER PRIMARY KEY AUTOINCREMENT, [hamOffset] NUMERIC NOT NULL,
  [spamOffset] NUMERIC NOT NULL, [minScore] NUMERIC NOT NULL, [maxScore] NUMERIC NOT NULL, [likelySpamScore] NUMERIC NOT NULL,
  [certainSpamScore] NUMERIC NOT NULL, [unknownTokenScore] NUMERIC NOT NULL, [maxInterestingTokens] INTEGER NOT NULL,
  [minTokens] INTEGER NOT NULL, [maxTokens] INTEGER NOT NULL, [lowTreshold] NUMERIC NOT NULL, [highTreshold] NUMERIC NOT NULL);
CREATE TABLE IF NOT EXISTS [Language] ([languageId] INTEGER PRIMARY KEY AUTOINCREMENT, [type] INTEGER NOT NULL, [name] TEXT NOT NULL,
  [description] TEXT, [hamCount] INTEGER NOT NULL, [spamCount] INTEGER NOT NULL, [parameterSetId] INTEGER NOT NULL);
CREATE TABLE IF NOT EXISTS [Charset] ([charsetId] INTEGER PRIMARY KEY AUTOINCREMENT, [languageId] INTEGER NOT NULL, [charset] TEXT NOT NULL);
CREATE TABLE IF NOT EXISTS [Expression] ([expressionId] INTEGER PRIMARY KEY AUTOINCREMENT, [type] INTEGER NOT NULL, [expression] TEXT NOT NULL,
  [replacement] TEXT, [option] INTEGER NOT NULL, [description] TEXT);
CREATE TABLE IF NOT EXISTS [Procedure] ([procedureId] INTEGER PRIMARY KEY AUTOINCREMENT, [languageId] INTEGER NOT NULL,
  [contentType] INTEGER NOT NULL, [tokenPrefix] TEXT, [description] TEXT);
CREATE TABLE IF NOT EXISTS [ProcedureExpression] ([procedureExpressionId] INTEGER PRIMARY KEY AUTOINCREMENT, [procedureId] INTEGER NOT NULL,
  [procedureOrder] INTEGER NOT NULL, [expressionId] INTEGER NOT NULL);
CREATE TABLE IF NOT EXISTS [Result] ([resultId] INTEGER PRIMARY KEY AUTOINCREMENT, [languageId] INTEGER NOT NULL, [date] DATETIME,
  [totalMessages] INTEGER NOT NULL, [totalHam] INTEGER NOT NULL, [totalLow] INTEGER NOT NULL, [totalHigh] INTEGER NOT NULL);
CREATE TABLE IF NOT EXISTS [Token] ([tokenId] INTEGER PRIMARY KEY, [languageId] INTEGER NOT NULL, [tokenValue] TEXT NOT NULL,
  [spamCount] INTEGER NOT NULL, [hamCount] INTEGER NOT NULL, [lastModified] DATETIME NOT NULL);
INSERT OR IGNORE INTO [ParameterSet] VALUES (1, 2, 1, 0.01, 0.99, 0.9, 0.99, 0.4, 15, 1, 1000, 0.6, 0.9);
INSERT OR IGNORE INTO [Language] VALUES (1, 1, 'Default', 'Used when no charset matches', 0, 0, 1);
INSERT OR IGNORE INTO [Expression] VALUES (1, 0, '<[^>]*>', ' ', 0, 'HTML tags');
INSERT OR IGNORE INTO [Expression] VALUES (2, 1, '\w{3,30}', NULL, 0, 'Words');
INSERT OR IGNORE INTO [Procedure] VALUES (1, 1, 0, 'S:', 'Subject words');
INSERT OR IGNORE INTO [Procedure] VALUES (2, 1, 1, '', 'Text body words');
INSERT OR IGNORE INTO [Procedure] VALUES (3, 1, 2, '', 'HTML body words');
INSERT OR IGNORE INTO [ProcedureExpression] VALUES (1, 1, 1, 2);
INSERT OR IGNORE INTO [ProcedureExpression] VALUES (2, 2, 1, 2);
INSERT OR IGNORE INTO [ProcedureExpression] VALUES (3, 3, 1, 1);
INSERT OR IGNORE INTO [ProcedureExpression] VALUES (4, 3, 2, 2);
INSERT OR IGNORE INTO [Token] VALUES (1, 1, 'the', 0, 0, '2000-01-01 00:00:00');
