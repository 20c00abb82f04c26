-- The quiz database, made at the server's first start: one web site, one question and its answers, one of them valid.
CREATE TABLE WebSite (Id_WebSite INTEGER PRIMARY KEY, Name_Site TEXT NOT NULL);
CREATE TABLE Participant (Id_Participant INTEGER PRIMARY KEY, Id_WebSite INTEGER NOT NULL REFERENCES WebSite, FirstName TEXT NOT NULL, LastName TEXT NOT NULL, Phone TEXT NOT NULL);
CREATE TABLE Question (Id_Question INTEGER PRIMARY KEY, Id_WebSite INTEGER NOT NULL REFERENCES WebSite, Body TEXT NOT NULL);
CREATE TABLE Answer (Id_Answer INTEGER PRIMARY KEY, Id_Question INTEGER NOT NULL REFERENCES Question, Body TEXT NOT NULL, IsValid INTEGER NOT NULL);

INSERT INTO WebSite VALUES (1, 'Quiz Silverlight');
INSERT INTO Question VALUES (1, 1, 'Quelle est la capitale de la France ?');
INSERT INTO Answer VALUES (1, 1, 'Lyon', 0);
INSERT INTO Answer VALUES (2, 1, 'Paris', 1);
INSERT INTO Answer VALUES (3, 1, 'Marseille', 0);
