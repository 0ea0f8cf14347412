CREATE TABLE Admin (Id integer PRIMARY KEY AUTOINCREMENT, Name nvarchar, Email nvarchar, Password nvarchar, Address nvarchar, City nvarchar, Date_Of_Birth nvarchar, Phone_Number nvarchar);
CREATE TABLE Quiz (Id integer PRIMARY KEY AUTOINCREMENT, Question nvarchar, Option1 nvarchar, Option2 nvarchar, Option3 nvarchar, Option4 nvarchar, Correct_Answer nvarchar);
CREATE TABLE Student (Id integer PRIMARY KEY AUTOINCREMENT, Name nvarchar, Email nvarchar, Password nvarchar, Address nvarchar, City nvarchar, Date_of_Birth nvarchar, Phone_Number nvarchar, Marks int NOT NULL DEFAULT 0);
