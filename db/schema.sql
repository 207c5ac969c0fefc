-- Schema of the Rensaren database (PostgreSQL), in its plainest working form: the tables that
-- the jobs of the parts in the build read and write. Each table has a primary key: the schema
-- loader of the connection pool (039 Npgsql_Handler) refuses a table without one.
-- Load it into an empty database: psql -d <base> -f db/schema.sql

-- The schema loader calls this function of information_schema, which PostgreSQL 10 and later
-- no longer have.
CREATE OR REPLACE FUNCTION information_schema._pg_keysequal(smallint[], smallint[]) RETURNS boolean
  LANGUAGE sql IMMUTABLE AS 'select $1 operator(pg_catalog.<@) $2 and $2 operator(pg_catalog.<@) $1';

-- Values the pool keeps for the database (BDDNUR, UPGRADEDB, ...): 085 SqlConnectionsPool, which
-- creates it the same way when it is missing.
CREATE TABLE internaldatas (
  data_name varchar(255) NOT NULL,
  data_value varchar(255) NOT NULL,
  PRIMARY KEY (data_name)
);
