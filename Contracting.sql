CREATE DATABASE IF NOT EXISTS Contracting;
USE Contracting;
CREATE TABLE IF NOT EXISTS TAndC_Header (
  TAndC_Header_Id INT AUTO_INCREMENT PRIMARY KEY,
  Title VARCHAR(200) NOT NULL
);
CREATE TABLE IF NOT EXISTS TAndC_Detail (
  TAndC_Detail_Id INT AUTO_INCREMENT PRIMARY KEY,
  TAndC_Header_Id INT NOT NULL,
  Sequence_No INT NOT NULL,
  Description TEXT NOT NULL,
  FOREIGN KEY (TAndC_Header_Id) REFERENCES TAndC_Header (TAndC_Header_Id) ON DELETE CASCADE
);
CREATE USER IF NOT EXISTS 'contracting'@'localhost' IDENTIFIED BY 'contracting';
GRANT ALL ON Contracting.* TO 'contracting'@'localhost';
