-- Stand-in for the database of the other system that SUP updates: only the tables SUP reads,
-- as an older tool left them (PARAM_GERAL without LASTUPDATE_DB).
DROP SCHEMA IF EXISTS public CASCADE;
CREATE SCHEMA public;
CREATE TABLE PARAM_ADMIN (LASTUPDATE_DB INTEGER);
INSERT INTO PARAM_ADMIN VALUES (640);
CREATE TABLE PARAM_GERAL (EMPRESA VARCHAR(60));
INSERT INTO PARAM_GERAL VALUES ('Empresa');
