-- Tables read and written by CountryDataService, PlayerDataService and GameDataService.
CREATE TABLE Country (
    Id INT PRIMARY KEY,
    Name NVARCHAR(100) NOT NULL
);

CREATE TABLE Player (
    Id INT IDENTITY(1,1) PRIMARY KEY,
    Name NVARCHAR(100),
    CountryId INT NOT NULL REFERENCES Country (Id),
    HighScore INT NULL,
    LastPlayed DATETIME NULL
);

CREATE TABLE Game (
    Id INT PRIMARY KEY,
    DatePlayed DATETIME NOT NULL
);

-- Nothing in the program adds countries.
INSERT INTO Country (Id, Name) VALUES (1, 'Belgium');
INSERT INTO Country (Id, Name) VALUES (2, 'Netherlands');
INSERT INTO Country (Id, Name) VALUES (3, 'France');
INSERT INTO Country (Id, Name) VALUES (4, 'Germany');
INSERT INTO Country (Id, Name) VALUES (5, 'United Kingdom');
