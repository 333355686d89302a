-- The tables of the mutual-fund back office: one per master, named after its enum member.
-- db/start runs this file on a new, empty database. Dates are timestamp columns, which read
-- back as the DateTime values that the plans' save code writes and converts.

CREATE TABLE "Agency" ("AgencyID" serial PRIMARY KEY, "Name" text NOT NULL);
CREATE TABLE "Bonus" ("BonuID" serial PRIMARY KEY, "Name" text NOT NULL);
CREATE TABLE "Brokerage" ("BrokCommID" serial PRIMARY KEY, "Name" text NOT NULL);
CREATE TABLE "CommissionBill" ("CommBillID" serial PRIMARY KEY, "Name" text NOT NULL);
CREATE TABLE "Registration" ("CustomerID" serial PRIMARY KEY, "Name" text NOT NULL);
CREATE TABLE "Distributor" ("DistributorID" serial PRIMARY KEY, "Name" text NOT NULL);
CREATE TABLE "Dividend" ("DiviID" serial PRIMARY KEY, "Name" text NOT NULL);
CREATE TABLE "FolioAlert" ("FolioAlertID" serial PRIMARY KEY, "Name" text NOT NULL);
CREATE TABLE "FundClass" ("FundClassID" serial PRIMARY KEY, "Name" text NOT NULL);
CREATE TABLE "vmgMFMASTER_REBALANCER" ("ReBalancerID" serial PRIMARY KEY, "Name" text NOT NULL);
CREATE TABLE "vwACT_INTIMATION_TEMPLATE" ("IntimationID" serial PRIMARY KEY, "Name" text NOT NULL);
CREATE TABLE "NAVEntryExtended" ("NAVEntryID" serial PRIMARY KEY, "Name" text NOT NULL);
CREATE TABLE "RiderExtended" ("RiderID" serial PRIMARY KEY, "Name" text NOT NULL);
CREATE TABLE "VwACT_SEND_OTP" ("SendOtpID" serial PRIMARY KEY, "Name" text NOT NULL);
CREATE TABLE "SubBrokCateRule" ("SubBrokID" serial PRIMARY KEY, "Name" text NOT NULL);
CREATE TABLE "UpfrontReconcillationStatement" ("StatementID" serial PRIMARY KEY, "Name" text NOT NULL);
CREATE TABLE "MiULIPFundMaster" ("FundID" serial PRIMARY KEY, "Name" text NOT NULL);

CREATE TABLE "VwACT_SIP" (
    "SIPID" serial PRIMARY KEY,
    "RegiDate" timestamp,
    "StarDate" timestamp NOT NULL,
    "SIPTranDate" timestamp NOT NULL,
    "EndDate" timestamp NOT NULL,
    "CeasDate" timestamp,
    "NoOfInst" integer NOT NULL,
    "Frequency" text,
    "SIPDay" integer,
    "SIPDay2" integer,
    "SIPDay3" integer,
    "SIPDay4" integer,
    "SIPDay5" integer,
    "SIPDay6" integer,
    "SipVali" text
);

CREATE TABLE "STPMaster" (
    "STPID" serial PRIMARY KEY,
    "StarDate" timestamp NOT NULL,
    "EndDate" timestamp NOT NULL,
    "NoOfTran" integer NOT NULL,
    "Frequency" text,
    "FundIDFrom" integer NOT NULL,
    "StpVali" text
);

CREATE TABLE "SWPMaster" (
    "SWPID" serial PRIMARY KEY,
    "StarDate" timestamp NOT NULL,
    "EndDate" timestamp NOT NULL,
    "NoOfInst" integer NOT NULL,
    "Frequency" text,
    "SwpVali" text
);

-- A holiday with no FundID is a holiday of every fund.
CREATE TABLE "Holiday" ("HoliDate" timestamp NOT NULL, "FundID" integer);
