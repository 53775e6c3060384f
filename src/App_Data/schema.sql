-- The page's database, its menu group table and the account CDBUtil logs in with.
CREATE DATABASE IF NOT EXISTS pos CHARACTER SET utf8mb4;
CREATE TABLE IF NOT EXISTS pos.menugroup (
    MenuGroupID INT NOT NULL PRIMARY KEY,
    ProductLevelID INT NOT NULL,
    MenuGroupName_0 VARCHAR(100) NOT NULL,
    MenuGroupName_1 VARCHAR(100) NOT NULL,
    MenuGroupName_2 VARCHAR(100) NOT NULL,
    MenuGroupType INT NOT NULL,
    MenuGroupOrdering INT NOT NULL,
    UpdateDate DATETIME NOT NULL
) CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'posuser'@'localhost' IDENTIFIED BY 'posuser';
GRANT SELECT, INSERT, UPDATE ON pos.menugroup TO 'posuser'@'localhost';
