CREATE TABLE Websites (
    WebsiteID INTEGER PRIMARY KEY AUTOINCREMENT,
    Name nvarchar,
    LogoLink nvarchar,
    Link nvarchar
);

CREATE TABLE RssFeeds (
    RssFeedID INTEGER PRIMARY KEY AUTOINCREMENT,
    Title nvarchar,
    Link nvarchar,
    WebsiteID int NOT NULL REFERENCES Websites (WebsiteID),
    CategoryID int,
    Description nvarchar
);

CREATE TABLE Tags (
    TagID INTEGER PRIMARY KEY AUTOINCREMENT,
    Name nvarchar
);

CREATE TABLE RssFeedTags (
    RssFeedID int NOT NULL REFERENCES RssFeeds (RssFeedID),
    TagID int NOT NULL REFERENCES Tags (TagID),
    PRIMARY KEY (RssFeedID, TagID)
);
