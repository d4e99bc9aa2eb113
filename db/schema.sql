-- GymNote database for a new install (PostgreSQL), as from a backup: the tables of the current model in
-- schema dbo as the EF6.PostgreSql provider maps them, the migration history with the current model (so the
-- startup MigrateDatabaseToLatestVersion finds nothing to do) and the seed rows. Regenerate the Model value
-- whenever an entity changes.

CREATE SCHEMA IF NOT EXISTS "dbo";
CREATE TABLE "dbo"."AccessProfileDetail" (
    "ID" serial NOT NULL,
    "ProfileID" integer NOT NULL,
    "ScreenID" integer NOT NULL,
    "CanShow" boolean NOT NULL,
    "CanOpen" boolean NOT NULL,
    "CanAdd" boolean NOT NULL,
    "CanEdit" boolean NOT NULL,
    "CanDelete" boolean NOT NULL,
    "CanPrint" boolean NOT NULL,
    "CanExport" boolean NOT NULL,
    CONSTRAINT "PK_dbo.AccessProfileDetail" PRIMARY KEY ("ID")
);
CREATE TABLE "dbo"."AccessProfile" (
    "ID" serial NOT NULL,
    "Name" text NOT NULL,
    CONSTRAINT "PK_dbo.AccessProfile" PRIMARY KEY ("ID")
);
CREATE TABLE "dbo"."Account" (
    "ID" serial NOT NULL,
    "GUID" bigint NOT NULL,
    "ParentGUID" bigint NOT NULL,
    "Name" text NOT NULL,
    "Suspended" boolean NOT NULL,
    "DMType" smallint NOT NULL,
    "EndAcc" integer NOT NULL,
    "Notes" text,
    "Discriminator" varchar(128) NOT NULL,
    CONSTRAINT "PK_dbo.Account" PRIMARY KEY ("ID")
);
CREATE TABLE "dbo"."Attendance" (
    "ID" serial NOT NULL,
    "HeaderID" integer NOT NULL,
    "Time" timestamp NOT NULL,
    CONSTRAINT "PK_dbo.Attendance" PRIMARY KEY ("ID")
);
CREATE TABLE "dbo"."Bank" (
    "ID" serial NOT NULL,
    "NameAr" text NOT NULL,
    "NameEn" text,
    "AccountID" integer NOT NULL,
    "IsVisa" boolean NOT NULL,
    "Suspended" boolean NOT NULL,
    CONSTRAINT "PK_dbo.Bank" PRIMARY KEY ("ID")
);
CREATE TABLE "dbo"."Branch" (
    "ID" serial NOT NULL,
    "Code" text NOT NULL,
    "Name_AR" text NOT NULL,
    "Name_EN" text,
    "BarcodeHeader" text NOT NULL,
    "CostCalculation" integer NOT NULL,
    "Address" text NOT NULL,
    "Phone" text NOT NULL,
    "Mobile" text,
    "Email" text,
    "DrawerID" integer NOT NULL,
    "CheckAccID" integer NOT NULL,
    CONSTRAINT "PK_dbo.Branch" PRIMARY KEY ("ID")
);
CREATE TABLE "dbo"."CashNote" (
    "ID" serial NOT NULL,
    "IsCashIn" boolean NOT NULL,
    "Code" text NOT NULL,
    "Date" timestamp NOT NULL,
    "StoreID" integer NOT NULL,
    "PartID" integer NOT NULL,
    "Amount" double precision NOT NULL,
    "DiscountValue" double precision NOT NULL,
    "EmpID" integer NOT NULL,
    "Notes" text NOT NULL,
    CONSTRAINT "PK_dbo.CashNote" PRIMARY KEY ("ID")
);
CREATE TABLE "dbo"."Category" (
    "ID" serial NOT NULL,
    "Code" integer NOT NULL,
    "Name" text NOT NULL,
    "ParentCode" integer NOT NULL,
    CONSTRAINT "PK_dbo.Category" PRIMARY KEY ("ID")
);
CREATE TABLE "dbo"."CompanyInfo" (
    "ID" serial NOT NULL,
    "Name" text NOT NULL,
    "Address" text NOT NULL,
    "Phone_1" text NOT NULL,
    "Logo" bytea,
    CONSTRAINT "PK_dbo.CompanyInfo" PRIMARY KEY ("ID")
);
CREATE TABLE "dbo"."CustomerPart" (
    "ID" serial NOT NULL,
    "EmpID" integer NOT NULL,
    "Branch" integer NOT NULL,
    "Time" timestamp NOT NULL,
    "DateDay" timestamp NOT NULL,
    CONSTRAINT "PK_dbo.CustomerPart" PRIMARY KEY ("ID")
);
CREATE TABLE "dbo"."CustomerReg" (
    "ID" serial NOT NULL,
    "CusID" integer NOT NULL,
    "StartDate" timestamp NOT NULL,
    "EndDate" timestamp NOT NULL,
    "RegType" integer NOT NULL,
    "VDays" integer NOT NULL,
    CONSTRAINT "PK_dbo.CustomerReg" PRIMARY KEY ("ID")
);
CREATE TABLE "dbo"."CustomerAndVendor" (
    "ID" serial NOT NULL,
    "Code" text NOT NULL,
    "AccID" integer NOT NULL,
    "Name_AR" text NOT NULL,
    "Address" text,
    "Phone" text NOT NULL,
    "Sex" integer NOT NULL,
    "PayType" integer NOT NULL,
    "Wight" double precision NOT NULL,
    "IsCustomer" boolean NOT NULL,
    "MaxCredit" double precision NOT NULL,
    "Notes" text,
    CONSTRAINT "PK_dbo.CustomerAndVendor" PRIMARY KEY ("ID")
);
CREATE TABLE "dbo"."Drawer" (
    "ID" serial NOT NULL,
    "Name" text NOT NULL,
    "AccountID" integer NOT NULL,
    "StartDate" timestamp NOT NULL,
    "StartBalance" double precision NOT NULL,
    "ZeroBalance" double precision NOT NULL,
    "Suspended" boolean NOT NULL,
    "Note" text,
    CONSTRAINT "PK_dbo.Drawer" PRIMARY KEY ("ID")
);
CREATE TABLE "dbo"."EmpAttendHeader" (
    "ID" serial NOT NULL,
    "EmpID" integer NOT NULL,
    "Date" timestamp NOT NULL,
    "Branch" integer NOT NULL,
    CONSTRAINT "PK_dbo.EmpAttendHeader" PRIMARY KEY ("ID")
);
CREATE TABLE "dbo"."Emp" (
    "ID" serial NOT NULL,
    "EmployeeCode" text NOT NULL,
    "NameAr" text NOT NULL,
    "BirthDate" timestamp NOT NULL,
    "Sex" integer NOT NULL,
    "AccountID" bigint NOT NULL,
    "SocialID" bigint NOT NULL,
    "Phone_1" text NOT NULL,
    "Address" text NOT NULL,
    "Pic" bytea,
    "Type" integer NOT NULL,
    "Notes" text,
    "WorkHour" integer NOT NULL,
    "ShiftSTime" timestamp NOT NULL,
    CONSTRAINT "PK_dbo.Emp" PRIMARY KEY ("ID")
);
CREATE TABLE "dbo"."Expanse" (
    "ID" serial NOT NULL,
    "Code" text NOT NULL,
    "Date" timestamp NOT NULL,
    "StoreID" integer NOT NULL,
    "PartID" integer NOT NULL,
    "Amount" double precision NOT NULL,
    "EmpID" integer NOT NULL,
    "Notes" text NOT NULL,
    CONSTRAINT "PK_dbo.Expanse" PRIMARY KEY ("ID")
);
CREATE TABLE "dbo"."InvoiceDetail" (
    "ID" serial NOT NULL,
    "InvoiceID" integer NOT NULL,
    "ItemID" integer NOT NULL,
    "ItemUnitID" integer NOT NULL,
    "ItemQty" double precision NOT NULL,
    "Price" double precision NOT NULL,
    "DiscountValue" double precision NOT NULL,
    "TotalPrice" double precision NOT NULL,
    CONSTRAINT "PK_dbo.InvoiceDetail" PRIMARY KEY ("ID")
);
CREATE TABLE "dbo"."InvoiceHeader" (
    "ID" serial NOT NULL,
    "InvoiceType" smallint NOT NULL,
    "Code" text NOT NULL,
    "PartID" integer NOT NULL,
    "Date" timestamp NOT NULL,
    "DelivaryDate" timestamp,
    "ShippingAddress" text,
    "DelayPost" boolean NOT NULL,
    "PostDate" timestamp NOT NULL,
    "Total" double precision NOT NULL,
    "DiscountValue" double precision NOT NULL,
    "DiscountRation" double precision NOT NULL,
    "Tax" double precision NOT NULL,
    "TaxValue" double precision NOT NULL,
    "Expences" double precision NOT NULL,
    "Net" double precision NOT NULL,
    "Paid" double precision NOT NULL,
    "Remain" double precision NOT NULL,
    "Branch" integer NOT NULL,
    "Drawer" integer NOT NULL,
    "EmpID" integer NOT NULL,
    "Notes" text,
    "SourceID" integer,
    CONSTRAINT "PK_dbo.InvoiceHeader" PRIMARY KEY ("ID")
);
CREATE TABLE "dbo"."Journal" (
    "ID" serial NOT NULL,
    "AccID" integer NOT NULL,
    "Code" bigint NOT NULL,
    "Debit" double precision NOT NULL,
    "Credit" double precision NOT NULL,
    "TransactionDate" timestamp NOT NULL,
    "SourceType" integer NOT NULL,
    "SourceID" integer NOT NULL,
    "Note" text NOT NULL,
    "BranchID" integer NOT NULL,
    CONSTRAINT "PK_dbo.Journal" PRIMARY KEY ("ID")
);
CREATE TABLE "dbo"."PaymentDit" (
    "ID" serial NOT NULL,
    "PaymentType" smallint NOT NULL,
    "PaymentDrawer" integer NOT NULL,
    "Amount" double precision NOT NULL,
    "SourceType" integer NOT NULL,
    "SourceID" integer NOT NULL,
    CONSTRAINT "PK_dbo.PaymentDit" PRIMARY KEY ("ID")
);
CREATE TABLE "dbo"."PayType" (
    "ID" serial NOT NULL,
    "Name" text NOT NULL,
    "Amount" double precision NOT NULL,
    "DayCount" integer NOT NULL,
    CONSTRAINT "PK_dbo.PayType" PRIMARY KEY ("ID")
);
CREATE TABLE "dbo"."Product" (
    "ID" serial NOT NULL,
    "Code" text NOT NULL,
    "Name" text NOT NULL,
    "Descreption" text,
    "CategoryID" integer NOT NULL,
    "Image" bytea,
    "Suspended" boolean NOT NULL,
    CONSTRAINT "PK_dbo.Product" PRIMARY KEY ("ID")
);
CREATE TABLE "dbo"."ProductUnit" (
    "ID" serial NOT NULL,
    "ProductID" integer NOT NULL,
    "UnitID" integer NOT NULL,
    "Factor" double precision NOT NULL,
    "BuyPrice" double precision NOT NULL,
    "MinPrice" double precision NOT NULL,
    "MaxPrice" double precision NOT NULL,
    "Discount" double precision NOT NULL,
    "Barcode" text,
    CONSTRAINT "PK_dbo.ProductUnit" PRIMARY KEY ("ID")
);
CREATE TABLE "dbo"."StoreLog" (
    "ID" serial NOT NULL,
    "SourceType" smallint NOT NULL,
    "SourceID" integer NOT NULL,
    "ProductID" integer NOT NULL,
    "StoreID" integer NOT NULL,
    "Qty" double precision NOT NULL,
    "Transctiontype" boolean NOT NULL,
    "CostValue" double precision NOT NULL,
    "InsertTime" timestamp NOT NULL,
    "Notes" text NOT NULL,
    CONSTRAINT "PK_dbo.StoreLog" PRIMARY KEY ("ID")
);
CREATE TABLE "dbo"."Unit" (
    "ID" serial NOT NULL,
    "UnitName" text NOT NULL,
    CONSTRAINT "PK_dbo.Unit" PRIMARY KEY ("ID")
);
CREATE TABLE "dbo"."UserLog" (
    "ID" serial NOT NULL,
    "UserID" integer NOT NULL,
    "ScreenID" integer NOT NULL,
    "ActionType" smallint NOT NULL,
    "ActionDate" timestamp NOT NULL,
    "ActionDet" text NOT NULL,
    CONSTRAINT "PK_dbo.UserLog" PRIMARY KEY ("ID")
);
CREATE TABLE "dbo"."UserProfile" (
    "ID" serial NOT NULL,
    "UserID" integer NOT NULL,
    "PropertyName" text NOT NULL,
    "Value" bytea NOT NULL,
    CONSTRAINT "PK_dbo.UserProfile" PRIMARY KEY ("ID")
);
CREATE TABLE "dbo"."Users" (
    "ID" serial NOT NULL,
    "UserName" text NOT NULL,
    "Employee" integer NOT NULL,
    "Branch" integer NOT NULL,
    "ScreenProfileID" integer NOT NULL,
    "Password" text NOT NULL,
    "Status" boolean NOT NULL,
    CONSTRAINT "PK_dbo.Users" PRIMARY KEY ("ID")
);
CREATE TABLE "dbo"."__MigrationHistory" (
    "MigrationId" varchar(150) NOT NULL,
    "ContextKey" varchar(300) NOT NULL,
    "Model" bytea NOT NULL,
    "ProductVersion" varchar(32) NOT NULL,
    CONSTRAINT "PK_dbo.__MigrationHistory" PRIMARY KEY ("MigrationId", "ContextKey")
);

-- Migration history: the 14 migrations of src/Migrations; Model is the gzip of the EDMX of the
-- current model (EdmxWriter.WriteEdmx(new DB(), ...)), the same for every row.
INSERT INTO "dbo"."__MigrationHistory" ("MigrationId", "ContextKey", "Model", "ProductVersion") VALUES
    ('202303161554252_LateOne', 'GymNote.Migrations.Configuration', decode('H4sIAAAAAAAAA+1d3Y7jthW+z1MYvmrRdJ1NiqJdzKTw/Gw67f44480W6E3AsTkeIbLkSvJm/Gy96CP1FUqJIkVSlETyUJY8NRYY
rEnxI0WeQx4eUt/577//c/GX5204+YKTNIijy+nrV99MJzhaxesg2lxO99nj7/80/cv3X13crrfPk8/sse/yx0jBKL2cPmXZ7s1s
lq6e8Balr7bBKonT+DF7tYq3M7SOZ99+882fZ69fzzCBmH7/1WRycb+PsmCL8/+TX9dxtMK7bI/C9/EahylNJhnLAnLyAW1xukMr
fDn94bD9EGf41c383XQyDwNE6l/i8HE6QVEUZygjrXvzU4qXWRJHm+WOJKDw02GHyXOPKExx2eo31eOmL/DNt/kLzKqCDGq1T7N4
awn4+ruyR2Zqcad+nbI+I712S/o2O+QvXfTc5XS+WuE0XSTxYxDiG5yhIJxO1GrfXIdJXkbq41eaol9Pyge+5uJAhCb/9/Xkeh9m
+wRfRnifJYg8utg/hMHq7/jwKf4FR5fRPgyFppLGkizxN0khle1wkh3u8WPZ/rub6WQmlZopxXghoQR9mbso++7b6eQDqRg9hJhL
gfDiyyxO8A84wgnK8HqBsgwnZBDv1rjoSLVupaqyb7prbEVZrhKMIyDINYqWT/GvDOMqjkOMIgeUjzscwVHm6zUc5HYdZHCUGxzi
DMNxFkkQeWjO7fMuTuxwLmaVWhvrupOWn/Vbqir/yyojqwpZFaeT9+j5HY422dPllPx3OnkbPOM1Sykb8FMUkEWUFMqSPfY2tvE+
lz/jUc0fP4+nVNUPP0mV/fEPtvq7QAmpCAxzBLnSLDP7lEztawydmG/e58U5yCGzbslttCbyCVrucplOPXShuyamJqp4HaI0fXVz
9fM/UEZMueR3rDBYMSdXKMXl6xMb+BWfH2atbSf6Eq0RMbmNJxJe4jyXSFX9FaM1ToBW26egmghuSCvobx/rxRWKfjEd4/zZ8+jW
Zuh5cvQ5Ov97G/md1+q1lHMFUHbv0s9BioCLiduiZKwECZm4nozVoHj6rAjyjoUI1SBq8PP8fph6bz/0rX9XKMmfpSvI0V/yOk6z
axSu9mHpcgLMAWSbn5Dd49HfYfEUR8cXy/fxQ7Gx7lc6breFj67fSm4S9CvYerl+wqtfyGJiBWM6d1+j9Cmfhk1nb/b8ef5WVum8
Y+7ALr0hloHcIrazjjUGRt57QDknu36osTTf0t1Z+TIxkTv77gjSwm77jMI9hkHdbnfAF/K1AfczVWR4EycH86mCPn+eKhp13E0m
hnBrUZecZduNJSve7lB0uIseY2Phqoqc5Wt48RjUQv359dHrfRdvYr7WBxHKZ0WTSl2Uo9AHnOTLo7F2CGXO6uF5TWbujqM6JPVm
2w069OPXZAJ0jze2MkeKnEVOXvH3KfTuQkYU2YedfhutfcCQMRZPp5ze6TMR3rQPY6KUw3m0/oyjdZzYCjAveBbj4Tentn6P8Xg5
/ZlEI/TRLfEzcK9/AE8g/wg2T8C9/l3KlB7ouCG9fJ1g4SKVW3sGPG+nrkrTuZI+fZ4gR7Dz8nLK6M3AKICuUEgvP0B04Z84ib0A
+bqRQ93kQ+gm2bPQCyLsLMtMSZViZ231vBH0oS/Wm0kLmbGQk7NsqLIRxgeMBzuWH+BSzFWQZE9elgCgbahb0ewvfy7jVYBC6EXU
gdyLg7lTA35f1NGrqfF1Qe38HoxizWYiTn75a7xPYFbUU/CYLfu7bXj7vENRXtZwXqePn+f24d0Y5zP2F3wwfhd9iYOV5Wd/UqGz
ispV0b6B3pzN8NYDBBEY8B1eAvNjdoDpzCIJoDthj1dbPpGRDq2bZKlRdttdqdBZo3QaJdpiLp8UDbJ2elizfCy/NzgMvhCTWI/V
ZRfudqSzjnQkQFqKDos4hX5Gm0P46LlirhjNzMWg7qV72Y6zIHoGA/i4Z/i8w9GqsoccDx8w0KpboGANQ7jHWxQAx8TD9Qx2FgKA
GI+F2+El2ScaQ8thyf4bQYqQsflbPn5epj2fdis3NO1dXjf4AXqK6eMk9BPR4hSt8j71sncu5BzsimpQl0HOkVxmxV4+IVmgw5ZI
901gfD2xKnHWf/VaRN4xUDOd9S98GfPh7BlO9ywkmDbPWHzzxLPsjuD2g48PftDhWkTxKVhJvN6vzOdF+vhZsIZ3OgwizTc4XSV4
J+5L+zL82cdZUM/mFm2qpcrXkWG/dAWlluV+XUvFzIuclVPxShc9AxQjDz72t2SzECewleBqf/DgZX8fRD5Q0LNHjz+wXyiTwjCX
3wr5fBcbf4fCnj8raocV7rKz8LIB9jNn+DgOBx/KFW6KwkuRiT3r+vV/6sPBfRel5JePT8zGdMhus1yf12ntCnsEm9Z4NImIWszp
5ePnMZXHNAVzy3ghRZ4XEyB0aZl7c/aWSNVx1giEfWFHFywUOQu9b6FnPwfZ40sLvM2O2Zck2ojgWfZqsjeI0LDvEUBi7+FgnC4X
Cy98/AuUpr/GyfronbkksrBPrWz1Vv26JsY/CohIsT33lUbFiOiUWpaWrZaaSJGWOKsOgtWgEKTFVSMqOuJ62ImZOXInpgFaydKs
w6lRJesQOPOxFkRgUm7Hydl1dQiUobejbKEZ2gYwpWkHYKx4OoSKYa8Lo/DIBg0gjHurA6SiRdLjiExLHVACh4wWSuKlMcO6x5s2
qIJtxAwpFegdGvGEZ9pR6UmprmnsDLW9vPKlpQ6o9g1nJ2IDSmdJ+tWHtjT7fqQdQbqarsNRLrwboTX3jHLZtx2tvDekw+E3kNoR
qssHOhDxMkMnTjGd60HobqgDgfrBtAjs4NAIId/ct6BQ10k7EvOa6mAqD2w7RlMzTOovd/ja4sxX0I3QsqxJm7BupCYIrVnALQCW
dTGjcbXo74uZPvzWxXtUXAuuonGVCZMlDcV1/fulfaiqLcWYrdJ6xCreUF4RGVq0wUouPXN9GyTF/V/0gPI543q9rT1GTB19TzL8
FmtG2QpUvc3K5v+n5TvCZSlQVT++Je+Wa3Pxmpg3Th+uSwWZ5MHRUIgSzX7jOg7326hhx9JWWDCdRQwh2Riqct2ISFWqMRCPaSXi
8EQbmI9FUCsFhibawBRRrRSUIs0GhEa1UlBoog0MC2ulALFkG6gyspWCVKZavVoZ20p9uTK5BnUxU/RBUb1ZTffkDbiq1dYq70fZ
gWp+HAWn7gGxOE0Zy6DQ3ZrFcNyl+f8/Pv5GE/fqt05DUuwKjzIYNIKUWJymmE/XQiAqab4W0v2LRuOMX12Lkab8KtkYikWXEnFY
mjEICzAlgrA0816h22apW2iSZ5Wxm3Z0ejKgeBObiyxdQRxNCv+x6HiRhjBIV0mwDSKU1Ta9Q/Tg+DvwmP3nOGkLDjLX0ai8aPYD
0ly2lzm7CvglQlSpxkD05FAE0XypOdSgUm+l43AWLk3rgdSW6s0GygmM1KVurlOpNpDbqA5ya7OZEKiERBwh2RiKxeGSeqVM63MF
H0Q6mT/cVUCp09xeRPXlehFSeqtc2kIVKVYCWvDKqhJaJNrB5MGwajB5ojGMEuxKBFOyLHpIiWAld5aSaa6T7CN4SSNZorlpTnlv
JaucJhlDsEBTIgZLMzeCaRwpyQbe1t3ibRBVlCjJFuGp5iMmRIqSBktIH8UEU52XOc4w/FDNeo5pLNnLLFPFhZLXDZZ6vOmKXqyS
BAxZebD4fVtp5WKJNlvq2nrM0sznkG3ddmdp5j0ic0qo+wAhy2Iy2KnvViaNbz/sqrn8lNpZdcujbAfVbSg5XgMB5O8RYy7VvU8N
rRlEKKRbB65yIVxNsBeNlsLD+nmPYQblDKU1QyhPNIah8YxEDJoyDvGSbqK4ipd4XcVevtpK9yJgHpYSdndJ2gzo7jO1gRi7UdoM
jyJOkWp7FImjErDiehJQvvI7TM7ipSvcz+JGQxJJqxtNsrAHecgA2SLkyTYHCXUgnmgMw6MSiTA80RimDEwkgpRJoxJW4QYcUGSb
gCwEtxlinLaZZpPctD/u2f8zHndIwdsuqXKeYGGtHurap78J1wZTRvURQcokm003j+qjbLt5urmTqIrsI/mJquSXsrVjl2AdZ5Py
pqz1FNJQbqRWu78DBY/rpxx0p4bGc4wBpdg7Ip6UMcTFBXqTXlWhkWhQ7Rq4oyqpd8WtdaoLYKw7FrCT0mrLM5CIQMTCSRSONvxC
zBxFCoSc4x4jC1FtJJmoko9lH/lcOnhsG6k5PPXY3iNfNmygXCYrEsw9FTXr09L0tLDPGq1XHkZGMmB5qvkQC6FkpEEW0scxobHP
jVwntfKbJPuJraHgODec5+O3/7+zMuU7OkcFkT+2s1aT9uK9KIsQvkXCqJLNocoYLhJOmWYFwhjmVCCWbgVW0EapSD/W6APaYEpu
N/kjoMBqV9XD+bUY1UVaSIX0MakWcJ8lf3nqqlrH3GNJcVw0ymVp8YCXNS/LCXhtlEOzSEBSjo31JQdsUUwwOdOmnSwwi9JIlmze
8Tw2i9T1PNVO5TXaPuxEpAZp0WHe2948LKK1SC+KbDZwVawWBcP6lhAP1yIZPzzV3P7BiiQVCRbKG6xV1Q1snHEsXIt83kbTjntK
zWga6hcoR2uRNm/uGcWmvLlnqaNYfzkNg+PKy7garNfcpoK9rLYeTgnhG0caj0VeLx7sPmPWnF9ZH17VArJIk6CaaSntdXtGTO9P
dcCnDO2TmtqSKnUUSiwyoTjqsUCXYq3KLWV70WYpuIpySF1l2MLpVh4l67h+lWE1aiA5pkw87kJcdIuLBGsL9iK++V/Y2bWXS/M8
WIq8X2Op4xAIRqzkKhAl+5K9QDQUHKdPGixRUrwS2UIRMsxfSIhJIr2WkG7uKaGRSaTepUl9XlsYUNop+xZM4gumLlep1xbuZyWv
AgjIDlSebAyl8wtb+4RZ7BERhKWZm4w8+IhkMvJU8xtrPP6IdGGNp9pcfdMB8VRrb47ej2PTRywQidRFLHEU2lgR6TmqImfbs9bD
xpK9KOE4d24epwZPJ661wyK7gyI1wkht2y3kWZgOqc5bKyRbnEhU0UbkA4kq/aUc6IKWWLe19XiLahUhRF0LG6zCQUaA0YS6DkLJ
JWo/Dg0F+xmKtE4HwNLMpy9f/JBieA/ZFVqlW4LVPYhzF+ehEOhDg6U9CxlKaBdAJkSRvtZJeJsKj1eA2c/6pCTnGANqVrym1W4o
MQHJh5tgHE8iNKsLT7W+Zqy/Ynzsc8daQIz6XLtw4PatYmPIbmWWavNlSBHrQvkmpEg7otDXiLKVJ3jNNIH/ZETZJU21SJ5dvHHO
hV28aVoSZqu01fSR6YR0y5dgnVNWf9ht0n+FVcp7FAWPOM1o0JriBsUmwcsf300n8zBAKeX+Lmm436hxPYx4uV9/l/Ny4/V2pha3
Z/fOUdJ0LR6A1sP8dNFb9x6JJ4gyvMmPPjrj7VhHbpIjz/CKYGHPHGE4STZFeXAM+8g4sqEoBUc2FIRSZENRGD82FKdkxwa/VEmN
bYFjGlKrmWP6ZLWMrsi0jgw/Z946qsbserJdRKmfS3EKNoWQ2oa/qiikITh2g6WZCtVY645axtijKUi6RWHo8DaMPho0LUtha9U+
qcWh1ryKzAJMcb6gZPWEEik+2etv/+RJN/QkuyerHhVdL2ggxRjGGfl/mqE8/pGPHq+x4Z5sX+d/5wlkCsj/3kYAhRG+YQSNN+PT
BU1EbhOasdzUKWpPVnLodQGY3BRkJ0CInOjWWfYUdlv3ptQYbUGizD8OcG9Qyd/iDsC4bJ37tiSydV9IOYUtbJsl0NdaAJmqtJYR
9mSVuuKWhW2agHODGMfbcOnWTOXssBUkPux7JJg+lxflKMhjGKOsw/bT25XCxzAQqPK7hP7MZIg6aVhaT1adRD1w7WfgDk2ke+1j
+mugTj3ZIYP2t6+lO6fQcIeg/KtlT9GLiy1rr/FgN/GYnuxo+5gJ5cjox9us6pfNghe1l01vE83oyQ5+yVkKOwuoCNeAg8cZS4E4
nLIU9F4lZ2kfK0Yr6efpChPQ5LXfofSype5Yvgy2beCNZ0GMBbTZDx5UoCQOhRjaImcoaEMlEIZC2mPn2zbVaA0H58mqMdj88+TM
9LeuyCSeEOmR6DshQL5OjehntZ6luY398mTF2oed60UaHYxli4F7MYMlMF7C3OOwsx2B6BI6C4EX9drM6nbiXfFcgs7f4Vt0H46C
gB92PxwyjCwtNQ82EvSwvOK2hK2WAq9lL3tfHV3kyc4vZ++8f+/8iF3qzRyOJyvBAhkk7MpASQYJBmEf/YKBis/7IIJYfl07kpMm
kfrRHMdSsl+SoS4xMdKqXG/DQad5L3Orl7VC5mFsATOwOGr8i+73EyriRdAutqJdBHZTybw4EtVXiRZB0wh6BgP4ODfnJIsgJxwG
2hqUZxGCwGgWIRhejr0YyRUIpHfby2Ra4WQDjc1w9kjpWAtPdoHzcc4hrmxu+/eSBBEi/z788TXmQ+imSmDPgG2ou8UZ6qA1n2N6
urnXwCB4spolERHCTEeFgnDw3fWwcm0hUEUTX4Q0gQ/CfFx55MSAfYyWhm3vZEfLx1EByCUoUvY5G1EiVR/Mk0KvvLm7xvv9DGTR
QHl3suK3qAiyQOPmxY3GuPNAmxtOnAdBqVjzQCicMs/HdhzYL4wtz/Ohu5Z87mTVoW6uuBpinuxwX/rp59AG7ONWmetA7jeBtg7S
JpGxDriL6+kc6OUsNxWtnPc+0hC1nW43pR4+n/NEdiLSvcGmxLk/d4lA9daHIC1eEq2HF2FiP6HbDWm+rtn3sFF7OcMF7eWKFg00
6F4OCmpsaDA55Fxo7r3DiNB87Q85u5mwpZfYyGTB5HRplV+9xto1qaqjRGSvtE9RmrPL6foh/2aMNl774My8BV11G9RqUB/d0Ohq
ojkNdWh4w+voFamKpgIhU1uHkN9eTcEkUq+AJuugaU4HaKlxddgyQwusYy+sQfPP3evgVZYOvsrtqqD8AFhXAcvSV8ByOyoQvljV
1CHmaqsRH+ioSfxcUlOVlK2tS3rCrLL867zmuorctqqKB8xqqj7gaq5PeKatVuGx9rrZiUStQpahq0UbSakGrd77r9dRe0JXWe2h
zlr1NTWidyKWV1U1qCxHi8wy29Hly4T1OpR8XU3KI0b1NY6Jkt9Sn9l4sLP2ek08R1cHz2xHF44c6xWImbo6xPzOauhOS1cHzWmo
gGZ2oJcHJxp0lqNFZ5lG6IWzorEGmttSC32gvSbuc6xXU2Xp6qhy2ytoeIfmxpu0mnkoNLgsRwvNMrvRmy04KbepFkPrrdhq6ato
xk615jS3nFnWxYwC0N/kl0oAfDG7JyZgsC2s8IsbnAYbXvyCwEW48AxwPPZEvuqzbQB5FaEp7AnVd08muTWx3+dJFjyiVUaycws3
iMhIFJvYfEp/wOu76OM+2+2zeZri7UMoGjEXs9baL2Zqey8+FudwKbz1pIUBaT3+GF3tg3DNm/y2vrNpQMg3MeWmljRpmeWb282B
A30oPhU2wCn77QYXp3JR9gmTvSnBSj9GS/QFO7SMiNM7vEGrw6Kkcm7E6BwAqb8vbgK0SdA2pQBV4e+/IvK63j5//z/FuVBN1CEB
AA==', 'base64'), '6.4.4');
INSERT INTO "dbo"."__MigrationHistory" ("MigrationId", "ContextKey", "Model", "ProductVersion")
SELECT m.id, h."ContextKey", h."Model", h."ProductVersion" FROM "dbo"."__MigrationHistory" h, (VALUES
    ('202303051946316_dd'),
    ('202303052008347_يخىفنىخ'),
    ('202303052020276_ddd'),
    ('202303052105024_fff'),
    ('202303052136554_newemp'),
    ('202303080416247_kksjj'),
    ('202303080520167_kjku'),
    ('202303120932254_hhe'),
    ('202303121205543_jjfs'),
    ('202303121512119_kkji'),
    ('202303121548141_fdse'),
    ('202303122154161_sdas'),
    ('202303161108073_LastOne')) AS m(id)
WHERE h."MigrationId" = '202303161554252_LateOne';

-- Seed rows of a new install.
-- Chart-of-accounts roots (GUIDs: drawers 1101, customers Session.Cus 1201, vendors Session.Vend 2101,
-- employees Session.Emp 2102), the main drawer's account and the first employee's account.
INSERT INTO "dbo"."Account" ("ID", "GUID", "ParentGUID", "Name", "Suspended", "DMType", "EndAcc", "Notes", "Discriminator") VALUES
    (1, 1101, 0, 'الخزائن', FALSE, 1, 2, NULL, 'Account'),
    (2, 1201, 0, 'العملاء', FALSE, 1, 2, NULL, 'Account'),
    (3, 2101, 0, 'الموردين', FALSE, 2, 2, NULL, 'Account'),
    (4, 2102, 0, 'الموظفين', FALSE, 2, 2, NULL, 'Account'),
    (5, 1101001, 1101, 'الخزينة الرئيسية', FALSE, 1, 2, NULL, 'Account'),
    (6, 2102001, 2102, 'مدير النظام', FALSE, 2, 2, NULL, 'Account');

INSERT INTO "dbo"."Drawer" ("ID", "Name", "AccountID", "StartDate", "StartBalance", "ZeroBalance", "Suspended", "Note") VALUES
    (1, 'الخزينة الرئيسية', 5, '2023-01-01', 0, 0, FALSE, NULL);

INSERT INTO "dbo"."Branch" ("ID", "Code", "Name_AR", "Name_EN", "BarcodeHeader", "CostCalculation", "Address", "Phone", "Mobile", "Email", "DrawerID", "CheckAccID") VALUES
    (1, '1', 'الفرع الرئيسي', 'Main branch', 'GymNote', 0, '-', '-', NULL, NULL, 1, 0);

INSERT INTO "dbo"."Emp" ("ID", "EmployeeCode", "NameAr", "BirthDate", "Sex", "AccountID", "SocialID", "Phone_1", "Address", "Pic", "Type", "Notes", "WorkHour", "ShiftSTime") VALUES
    (1, 'Emp00001', 'مدير النظام', '1990-01-01', 1, 6, 0, '-', '-', NULL, 1, NULL, 8, '2000-01-01 08:00:00');

-- Access profile 1 grants every action on every screen of Class.Screens (ScreenID 1..55, the
-- construction order of its ScreenProfiles).
INSERT INTO "dbo"."AccessProfile" ("ID", "Name") VALUES (1, 'مدير');
INSERT INTO "dbo"."AccessProfileDetail" ("ID", "ProfileID", "ScreenID", "CanShow", "CanOpen", "CanAdd", "CanEdit", "CanDelete", "CanPrint", "CanExport")
SELECT s, 1, s, TRUE, TRUE, TRUE, TRUE, TRUE, TRUE, TRUE FROM generate_series(1, 55) AS s;

INSERT INTO "dbo"."Users" ("ID", "UserName", "Employee", "Branch", "ScreenProfileID", "Password", "Status") VALUES
    (1, 'admin', 1, 1, 1, 'admin', TRUE);

INSERT INTO "dbo"."Unit" ("ID", "UnitName") VALUES (1, 'قطعة'), (2, 'علبة');

INSERT INTO "dbo"."PayType" ("ID", "Name", "Amount", "DayCount") VALUES (1, 'شهري', 300, 30), (2, 'سنوي', 3000, 365);

-- Identity sequences continue after the seeded IDs.
SELECT setval(pg_get_serial_sequence('"dbo"."Account"', 'ID'), 6),
       setval(pg_get_serial_sequence('"dbo"."Drawer"', 'ID'), 1),
       setval(pg_get_serial_sequence('"dbo"."Branch"', 'ID'), 1),
       setval(pg_get_serial_sequence('"dbo"."Emp"', 'ID'), 1),
       setval(pg_get_serial_sequence('"dbo"."AccessProfile"', 'ID'), 1),
       setval(pg_get_serial_sequence('"dbo"."AccessProfileDetail"', 'ID'), 55),
       setval(pg_get_serial_sequence('"dbo"."Users"', 'ID'), 1),
       setval(pg_get_serial_sequence('"dbo"."Unit"', 'ID'), 2),
       setval(pg_get_serial_sequence('"dbo"."PayType"', 'ID'), 2);
