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

-- Server (084 RepGestionBase, RepDaemon) and login: profiles, parameters, operations, CRON
-- tasks, replicators and their tokens.
CREATE TABLE profil (
  no_profil varchar(50) NOT NULL,
  utilisateur varchar(255) NOT NULL DEFAULT '',
  password varchar(255) NOT NULL DEFAULT '',
  no_magasin varchar(50),
  rights text NOT NULL DEFAULT '',
  type_prog integer NOT NULL DEFAULT 0,
  email varchar(255) NOT NULL DEFAULT '',
  datafilters text NOT NULL DEFAULT '',
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_profil)
);

CREATE TABLE params_base (
  params_key varchar(255) NOT NULL,
  params_value text NOT NULL DEFAULT '',
  PRIMARY KEY (params_key)
);

CREATE TABLE params_magasin (
  no_magasin varchar(50) NOT NULL,
  params_key varchar(255) NOT NULL,
  params_value text NOT NULL DEFAULT '',
  PRIMARY KEY (no_magasin, params_key)
);

CREATE TABLE params_profil (
  no_profil varchar(50) NOT NULL,
  params_key varchar(255) NOT NULL,
  params_value text NOT NULL DEFAULT '',
  PRIMARY KEY (no_profil, params_key)
);

CREATE TABLE params_magasin_profil (
  no_magasin varchar(50) NOT NULL,
  no_profil varchar(50) NOT NULL,
  params_key varchar(255) NOT NULL,
  params_value text NOT NULL DEFAULT '',
  PRIMARY KEY (no_magasin, no_profil, params_key)
);

-- Queue of the operations written through the replicator (084 RepJob, ReplicationDaemon, RepMap).
CREATE TABLE operations (
  pk_id bigint NOT NULL,
  op_id bigint NOT NULL DEFAULT 0,
  oa bigint NOT NULL DEFAULT 0,
  priority integer NOT NULL DEFAULT 0,
  typeop integer NOT NULL DEFAULT 0,
  flag bigint NOT NULL DEFAULT 0,
  version double precision NOT NULL DEFAULT 0,
  typeoperation bigint NOT NULL DEFAULT 0,
  opsize integer NOT NULL DEFAULT 0,
  maj varchar(30) NOT NULL DEFAULT '',
  date_insert varchar(30) NOT NULL DEFAULT '',
  rs integer NOT NULL DEFAULT 0,
  no_magasins text,
  instruction text NOT NULL DEFAULT '',
  erreur text NOT NULL DEFAULT '',
  PRIMARY KEY (pk_id)
);

-- Highest internal number given per table (084 InstructionInsert, ReplicationDaemon).
CREATE TABLE maxtable (
  nomtable varchar(255) NOT NULL,
  max_no_interne bigint NOT NULL DEFAULT 0,
  PRIMARY KEY (nomtable)
);

-- Scheduled tasks of the replicator (084 CronTache).
CREATE TABLE crontab (
  no_crontab varchar(50) NOT NULL,
  no_profil varchar(50) NOT NULL DEFAULT '',
  no_rep_replicateur varchar(50) NOT NULL DEFAULT '',
  libelle varchar(255) NOT NULL DEFAULT '',
  operation varchar(255) NOT NULL DEFAULT '',
  args text NOT NULL DEFAULT '',
  options integer NOT NULL DEFAULT 0,
  lastexecution varchar(30) NOT NULL DEFAULT '',
  nextexecution varchar(30) NOT NULL DEFAULT '',
  minutes varchar(255) NOT NULL DEFAULT '*',
  heures varchar(255) NOT NULL DEFAULT '*',
  jom varchar(255) NOT NULL DEFAULT '*',
  mois varchar(255) NOT NULL DEFAULT '*',
  annee varchar(255) NOT NULL DEFAULT '*',
  jos varchar(255) NOT NULL DEFAULT '*',
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_crontab)
);

-- Replicators of the network, their seat tokens and the tokens they ask for.
CREATE TABLE rep_replicateur (
  no_rep_replicateur integer NOT NULL,
  no_replicateur_maitre integer,
  no_magasin varchar(50),
  no_groupe_magasins varchar(50),
  url varchar(255) NOT NULL DEFAULT '',
  port integer NOT NULL DEFAULT 0,
  propagate integer NOT NULL DEFAULT 0,
  extraconf text NOT NULL DEFAULT '',
  repconf text NOT NULL DEFAULT '',
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_rep_replicateur)
);

CREATE TABLE rep_token (
  no_rep_token integer NOT NULL,
  no_rep_replicateur integer,
  type integer,
  xml_def text,
  PRIMARY KEY (no_rep_token)
);

CREATE TABLE rep_wanted_token (
  no_rep_wanted_token integer NOT NULL,
  no_rep_replicateur integer,
  no_rep_replicateur_from integer,
  date timestamp,
  type integer,
  PRIMARY KEY (no_rep_wanted_token)
);

CREATE TABLE rep_sync (
  no_rep_sync varchar(50) NOT NULL,
  no_rep_replicateur integer,
  date_request varchar(30) NOT NULL DEFAULT '',
  date_modif varchar(30) NOT NULL DEFAULT '',
  state integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_rep_sync)
);
