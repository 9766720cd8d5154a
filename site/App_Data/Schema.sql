-- Saral TDS database (SQLite). The application makes App_Data/saraltds.db from this script at first use.
CREATE TABLE Branch (
    ID INTEGER PRIMARY KEY,
    Code TEXT NOT NULL UNIQUE,
    Name TEXT NOT NULL,
    OfficeType TEXT NOT NULL DEFAULT '',          -- 'ZO' zonal office, 'RO' regional office, '' branch
    ParentID INTEGER REFERENCES Branch (ID)
);
CREATE TABLE Deductor (
    BranchID INTEGER PRIMARY KEY REFERENCES Branch (ID),
    TAN TEXT NOT NULL
);
CREATE TABLE Users (
    UserID INTEGER PRIMARY KEY,
    UserName TEXT NOT NULL UNIQUE,
    PasswordHash TEXT NOT NULL,                   -- salt:PBKDF2 (HMAC-SHA-256) of the password with the salt, hexadecimal
    BranchID INTEGER NOT NULL REFERENCES Branch (ID),
    IsSuperAdmin INTEGER NOT NULL DEFAULT 0,
    IsBranchAdmin INTEGER NOT NULL DEFAULT 0,
    IsAuditor INTEGER NOT NULL DEFAULT 0,
    PwdChangedOn TEXT NOT NULL DEFAULT (date('now')),   -- yyyy-MM-dd
    IsDefaultPassword INTEGER NOT NULL DEFAULT 1,  -- 1 until the user changes the password that was set
    ExcludeChallan INTEGER NOT NULL DEFAULT 0
);
CREATE TABLE UserFeatures (
    UserID INTEGER NOT NULL REFERENCES Users (UserID),
    FeatureName TEXT NOT NULL,
    IsAssigned INTEGER NOT NULL DEFAULT 1,
    PRIMARY KEY (UserID, FeatureName)
);
CREATE TABLE AssignBranch (                       -- branches whose reversal requests a user approves
    UserID INTEGER NOT NULL REFERENCES Users (UserID),
    BranchID INTEGER NOT NULL REFERENCES Branch (ID),
    PRIMARY KEY (UserID, BranchID)
);
CREATE TABLE ReversalRequest (
    ID INTEGER PRIMARY KEY,
    BranchID INTEGER NOT NULL REFERENCES Branch (ID),
    Status TEXT NOT NULL DEFAULT 'Pending'        -- 'Pending', 'Approved' or 'Rejected'
);
CREATE TABLE DefaultSettings (
    IdleTimeOut INTEGER NOT NULL,                 -- minutes
    PwdExpiryDays INTEGER NOT NULL                -- 0: passwords do not expire
);

-- What a first sign-in needs: one branch, the super admin (password "admin"), the default settings.
INSERT INTO Branch (ID, Code, Name) VALUES (1, 'HO', 'Head Office');
INSERT INTO Users (UserID, UserName, PasswordHash, BranchID, IsSuperAdmin) VALUES (1, 'admin', '7a978a0b27ce0f36f0701c7bec0e7c48:1f31382857e8451d5d6705a7527881df53e5970c5bda9577e700bee5b7e5d670', 1, 1);
INSERT INTO DefaultSettings (IdleTimeOut, PwdExpiryDays) VALUES (20, 90);
