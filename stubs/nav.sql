CREATE TABLE [dbo].[CRONUS Int_ Ltd_$Customer] ([No_] TEXT PRIMARY KEY, [Name] TEXT);
INSERT INTO [dbo].[CRONUS Int_ Ltd_$Customer] VALUES ('10000', 'The Cannon Group PLC'), ('20000', 'Selangorian Ltd.');
CREATE TABLE [dbo].[Other Co_$Customer] ([No_] TEXT PRIMARY KEY, [Name] TEXT);
INSERT INTO [dbo].[Other Co_$Customer] VALUES ('30000', 'John Haddock Insurance Co.');
