-- Schema of the Rensaren database (PostgreSQL), in its plainest working form: the tables that
-- the jobs of the parts in the build read and write. Each table has a primary key: the schema
-- loader of the connection pool (039 Npgsql_Handler) refuses a table without one.
-- Data tables: table class TXxx of 017 -> table xxx, its _C_ fields -> columns, its _I_ field ->
-- primary key, plus the columns that the SQL of the parts reads or writes. Keys and the no_xxx
-- columns that hold them are bigint: the replicator numbers new rows on the first key column
-- (084 InstructionInsert.CalNoInterne, no & 16383 = NUR), and the code puts key lists into
-- IN (...) unquoted (039 StringSQL.GenerationIN). quarantaine (0 = live) is the soft delete of
-- every data table (084 InstructionQuarantaine); reads filter on it. code_ent, code_ligne, entmulti
-- and ligmulti are numbered like keys (084 AutoCode, AutoMulti: max(x & ~16383)), so bigint too.
-- numeric columns carry the scale of their values, which the entry fields take (039 Npgsql_Handler,
-- 068 SchemaNumericUpDown: scale 4 shows the user's decimals): amounts and prices (15,2); rates,
-- percentages, coefficients and tax multipliers (9,4); parities (15,6); coordinates
-- (11,8, as 004 ParamCPModif shows them); counts (15,0).
-- Load it into an empty database: psql -d <base> -f db/schema.sql

-- The schema loader calls this function of information_schema, which PostgreSQL 10 and later
-- no longer have.
CREATE OR REPLACE FUNCTION information_schema._pg_keysequal(smallint[], smallint[]) RETURNS boolean
  LANGUAGE sql IMMUTABLE AS 'select $1 operator(pg_catalog.<@) $2 and $2 operator(pg_catalog.<@) $1';

-- Concatenation called by the accounting journals of 074 valsaNo ('compte|libelle'); a NULL part
-- counts as ''.
CREATE OR REPLACE FUNCTION addstr(text, text, text) RETURNS text
  LANGUAGE sql IMMUTABLE AS 'SELECT coalesce($1, '''') || coalesce($2, '''') || coalesce($3, '''')';
-- The same joining keys (075 EditionsSpec: ADDSTR(c.no_modele, '-', c.no_sequencephoto) of the photo
-- catalogue, ADDSTR(e.no_enttra, '-', ADDSTR(l.no_magasinc, '-', l.no_magasind)) of the transfer slips).
CREATE OR REPLACE FUNCTION addstr(bigint, text, bigint) RETURNS text
  LANGUAGE sql IMMUTABLE AS 'SELECT addstr($1::text, $2, $3::text)';
CREATE OR REPLACE FUNCTION addstr(bigint, text, text) RETURNS text
  LANGUAGE sql IMMUTABLE AS 'SELECT addstr($1::text, $2, $3)';

-- 022 InfosCollection reads UPPER(collection.date_debut) as text (the date as the older PostgreSQL
-- gave it by its implicit cast to text), which PostgreSQL 8.3 and later no longer cast.
CREATE OR REPLACE FUNCTION upper(date) RETURNS text
  LANGUAGE sql IMMUTABLE AS 'SELECT $1::text';
-- The same for timestamps (077 sydaZo reads UPPER(e.date_cde) of si_entcdecli).
CREATE OR REPLACE FUNCTION upper(timestamp) RETURNS text
  LANGUAGE sql IMMUTABLE AS 'SELECT $1::text';
-- And for keys (075 EditionsSpec reads COALESCE(UPPER(m.no_double_monnaie), '') of magasin).
CREATE OR REPLACE FUNCTION upper(bigint) RETURNS text
  LANGUAGE sql IMMUTABLE AS 'SELECT $1::text';
-- The labels of 075 EditionsSpec (slips, transfer invoices): UCFIRST capitalises the first
-- letter; EMPILESTR stacks two texts on two lines, an empty or NULL one left out.
CREATE OR REPLACE FUNCTION ucfirst(text) RETURNS text
  LANGUAGE sql IMMUTABLE AS 'SELECT upper(left($1, 1)) || substr($1, 2)';
CREATE OR REPLACE FUNCTION empilestr(text, text) RETURNS text
  LANGUAGE sql IMMUTABLE AS 'SELECT CASE WHEN coalesce($1, '''') = '''' THEN coalesce($2, '''') WHEN coalesce($2, '''') = '''' THEN $1 ELSE $1 || E''\n'' || $2 END';
-- Division that gives 0 for a zero divisor (054 AnalysesParGraph: revenue over the count of sale
-- days; 009, 074 ratios).
CREATE OR REPLACE FUNCTION sdiv(numeric, numeric) RETURNS numeric
  LANGUAGE sql IMMUTABLE AS 'SELECT CASE WHEN $2 = 0 THEN 0 ELSE $1 / $2 END';

-- A text column compared with a number, as in "no_profil IN (7)" (022 InfosProfil, whose
-- StringSQL.GenerationIN leaves numbers unquoted): PostgreSQL before 8.3 cast the number to text.
CREATE OR REPLACE FUNCTION text_eq_bigint(text, bigint) RETURNS boolean
  LANGUAGE sql IMMUTABLE AS 'SELECT $1 = $2::text';
CREATE OPERATOR = (LEFTARG = text, RIGHTARG = bigint, PROCEDURE = text_eq_bigint);
-- The same the other way round: a numbered key (profil.no_profil) joined with a text column that
-- holds it (crontab.no_profil, params_profil.no_profil, rep_replicateur.no_magasin).
CREATE OR REPLACE FUNCTION bigint_eq_text(bigint, text) RETURNS boolean
  LANGUAGE sql IMMUTABLE AS 'SELECT $1::text = $2';
CREATE OPERATOR = (LEFTARG = bigint, RIGHTARG = text, PROCEDURE = bigint_eq_text);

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
  no_profil bigint NOT NULL,
  utilisateur varchar(255) NOT NULL DEFAULT '',
  password varchar(255) NOT NULL DEFAULT '',
  no_magasin bigint,
  rights text NOT NULL DEFAULT '',
  type_prog integer NOT NULL DEFAULT 0,
  email varchar(255) NOT NULL DEFAULT '',
  datafilters text NOT NULL DEFAULT '',
  no_sequencephoto bigint,
  -- 065 IMailer: the address book (AnnuaireCtrl: tel, poste) and the sender's picture of a
  -- message (MetierMsg.LoadProfilIcon: icon, an image as StringSQL.ImgToSQL writes it)
  tel varchar DEFAULT '',
  poste varchar DEFAULT '',
  icon text DEFAULT '',
  -- 022 InfosProfil (077 sydaZo)
  flag integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_profil)
);

-- Parameters by level (084 ParamStock reads them by params_key and writes them through
-- InstInsToUpdate, which numbers a new row on the first key column and finds an existing one by
-- the UNIQUE key; 043 obteLin keeps 'histodate' in params_base the same way).
CREATE TABLE params_base (
  no_params_base bigint NOT NULL,
  params_key varchar(255) NOT NULL,
  params_value text NOT NULL DEFAULT '',
  quarantaine integer NOT NULL DEFAULT 0,
  UNIQUE (params_key),
  PRIMARY KEY (no_params_base)
);

CREATE TABLE params_magasin (
  no_params_magasin bigint NOT NULL,
  no_magasin bigint NOT NULL,
  params_key varchar(255) NOT NULL,
  params_value text NOT NULL DEFAULT '',
  quarantaine integer NOT NULL DEFAULT 0,
  UNIQUE (no_magasin, params_key),
  PRIMARY KEY (no_params_magasin)
);

CREATE TABLE params_profil (
  no_params_profil bigint NOT NULL,
  no_profil varchar(50) NOT NULL,
  params_key varchar(255) NOT NULL,
  params_value text NOT NULL DEFAULT '',
  quarantaine integer NOT NULL DEFAULT 0,
  UNIQUE (no_profil, params_key),
  PRIMARY KEY (no_params_profil)
);

CREATE TABLE params_magasin_profil (
  no_params_magasin_profil bigint NOT NULL,
  no_magasin bigint NOT NULL,
  no_profil varchar(50) NOT NULL,
  params_key varchar(255) NOT NULL,
  params_value text NOT NULL DEFAULT '',
  quarantaine integer NOT NULL DEFAULT 0,
  UNIQUE (no_magasin, no_profil, params_key),
  PRIMARY KEY (no_params_magasin_profil)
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

-- Highest internal number given per table (084 InstructionInsert, ReplicationDaemon) and highest
-- barcode given per code type (084 AutoCodeBarres, Operation); 011 TechUtils empties both after
-- a restore.
CREATE TABLE maxtable (
  nomtable varchar(255) NOT NULL,
  max_no_interne bigint NOT NULL DEFAULT 0,
  PRIMARY KEY (nomtable)
);

CREATE TABLE maxcodebarre (
  type integer NOT NULL,
  max_code varchar(50) NOT NULL DEFAULT '',
  PRIMARY KEY (type)
);

-- Numbers of this base that stand for numbers of another (084 Instruction mapping; used by
-- InstQuarantaineMasse, 028 solreVo).
CREATE TABLE mappage (
  nomtable varchar(255) NOT NULL,
  vno_interne varchar(50) NOT NULL,
  rno_interne varchar(50) NOT NULL,
  PRIMARY KEY (nomtable, vno_interne)
);

-- Scheduled tasks of the replicator (084 CronTache).
CREATE TABLE crontab (
  no_crontab bigint NOT NULL,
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

-- Replicators of the network (numbered, read as text, as crontab's: 084 InstGeneralResync,
-- CronTache), their seat tokens (written by 017 Add, numbered), the tokens they ask for
-- (011 TechUtils empties both on regeneration) and their sync requests (084 InstGeneralResync,
-- numbered).
CREATE TABLE rep_replicateur (
  no_rep_replicateur bigint NOT NULL,
  no_replicateur_maitre varchar(50),
  no_magasin varchar(50),
  no_groupe_magasins varchar(50),
  url varchar(255) NOT NULL DEFAULT '',
  port integer NOT NULL DEFAULT 0,
  propagate integer NOT NULL DEFAULT 0,
  -- 070 VisualRepRecord: the service's certificate (base64 of its DER)
  pem_certificate text NOT NULL DEFAULT '',
  extraconf text NOT NULL DEFAULT '',
  repconf text NOT NULL DEFAULT '',
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_rep_replicateur)
);

CREATE TABLE rep_token (
  no_rep_token bigint NOT NULL,
  no_rep_replicateur integer,
  uid varchar(255),
  type integer,
  xml_def text,
  PRIMARY KEY (no_rep_token)
);

CREATE TABLE rep_wanted_token (
  no_rep_wanted_token bigint NOT NULL,
  no_rep_replicateur integer,
  no_rep_replicateur_from integer,
  date timestamp,
  type integer,
  PRIMARY KEY (no_rep_wanted_token)
);

CREATE TABLE rep_sync (
  no_rep_sync bigint NOT NULL,
  no_rep_replicateur integer,
  date_request varchar(30) NOT NULL DEFAULT '',
  date_modif varchar(30) NOT NULL DEFAULT '',
  state integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_rep_sync)
);

-- Data tables, by name. Each comment names the table classes of 017 that map the table and the
-- parts whose jobs need it.
-- 028 solreVo
CREATE TABLE achats (
  no_achats bigint NOT NULL,
  no_modcrit bigint,
  date_vte timestamp,
  -- 084 InstMAJClient: the purchases of a member, one row per sale detail
  no_membre bigint,
  no_magasin bigint,
  no_detvte bigint,
  caisse integer,
  n_debit bigint,
  qt_vte integer,
  pv numeric(15,2),
  pvt numeric(15,2),
  no_sous_famille bigint,
  no_marque bigint,
  no_libtaille bigint,
  libtaille varchar,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_achats)
);

-- 017 TAdresses
CREATE TABLE adresses (
  no_adresses bigint NOT NULL,
  no_membre bigint,
  libelle varchar,
  adresse1 varchar,
  adresse2 varchar,
  adresse3 varchar,
  code_postal varchar,
  ville varchar,
  no_pays bigint,
  raisonsociale varchar,
  memo varchar,
  tel1 varchar,
  fax varchar,
  typeadresse integer,
  -- 022 InfosAdresse (077 sydaZo)
  flag integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_adresses)
);

-- 017 AArticle, LArticle, RArticle, TArticle, TarificationArticle; 043 obteLin
CREATE TABLE article (
  no_critmod bigint,
  no_magasin bigint,
  no_libtaille bigint,
  cde integer,
  std integer,
  qlv integer,
  qrc integer,
  qrd integer,
  qvt integer,
  qvs integer,
  qsm integer,
  qrev integer,
  qloc integer,
  qret integer,
  no_article bigint NOT NULL,
  premiere_date_vte timestamp,
  derniere_date_vte timestamp,
  premier_pa numeric(15,2),
  pa_hc numeric(15,2),
  pa numeric(15,2),
  pamp numeric(15,2) DEFAULT 0,
  stock integer DEFAULT 0,
  pampok boolean DEFAULT false,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_article)
);

-- 017 TBanque
CREATE TABLE banque (
  no_banque bigint NOT NULL,
  no_pays bigint,
  nom varchar,
  adresse1 varchar,
  adresse2 varchar,
  adresse3 varchar,
  code_postal varchar,
  ville varchar,
  -- 022 InfosRemiseEnBanque (075 EditionsSpec)
  flag integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_banque)
);

-- 017 TBon; 028 solreVo, 024 RepMetier
CREATE TABLE bon (
  no_bon bigint NOT NULL,
  no_code bigint,
  no_membre bigint,
  no_ligvte bigint,
  no_monnaies bigint,
  date_emis timestamp,
  date_retour timestamp,
  montant numeric(15,2),
  type_bon integer,
  n_retour integer,
  flag integer,
  date_validite timestamp,
  no_modreg bigint,
  libelle varchar,
  no_si_entcdecli bigint,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_bon)
);

-- 017 LCarte, TCarte
CREATE TABLE carte (
  no_carte bigint NOT NULL,
  no_membre bigint,
  no_typecarte bigint,
  date_validite timestamp,
  n_article integer,
  vente numeric(15,2),
  n_passage integer,
  montant_cadeaux numeric(15,2),
  total_vente numeric(15,2),
  total_article numeric(15,0),
  total_passage numeric(15,0),
  n_point integer,
  date_passage timestamp,
  date_emit timestamp,
  p_rem numeric(9,4),
  flag integer,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_carte)
);

-- 017 TCarteMagasin
CREATE TABLE cartemagasin (
  no_typecarte bigint,
  no_magasin bigint NOT NULL,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_magasin)
);

-- 017 LCategorie1
CREATE TABLE categorie1 (
  no_categorie1 bigint NOT NULL,
  libelle varchar,
  quarantaine integer NOT NULL DEFAULT 0,
  UNIQUE (libelle),
  PRIMARY KEY (no_categorie1)
);

-- 017 LCategorie2
CREATE TABLE categorie2 (
  no_categorie2 bigint NOT NULL,
  libelle varchar,
  quarantaine integer NOT NULL DEFAULT 0,
  UNIQUE (libelle),
  PRIMARY KEY (no_categorie2)
);

-- 017 LCategorie3
CREATE TABLE categorie3 (
  no_categorie3 bigint NOT NULL,
  libelle varchar,
  quarantaine integer NOT NULL DEFAULT 0,
  UNIQUE (libelle),
  PRIMARY KEY (no_categorie3)
);

-- 017 LCategorie4
CREATE TABLE categorie4 (
  no_categorie4 bigint NOT NULL,
  libelle varchar,
  quarantaine integer NOT NULL DEFAULT 0,
  UNIQUE (libelle),
  PRIMARY KEY (no_categorie4)
);

-- 076 norteRo FusionClient3 (069 Mailing, 075 labels): the mailings a member is in
CREATE TABLE climailing (
  no_climailing bigint NOT NULL,
  no_membre bigint,
  no_entmail bigint,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_climailing)
);

-- 017 ACode, BCode, CCode, PCode, TCode; 028 solreVo
CREATE TABLE code (
  no_code bigint NOT NULL,
  code varchar(30) DEFAULT '',
  type integer,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_code)
);

-- 017 TCodeCarte
CREATE TABLE codecarte (
  no_code bigint NOT NULL,
  no_carte bigint,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_code)
);
-- A card's code is linked through 084 InstInsLien (017 TCodeCarte), which checks the row on the
-- foreign keys of the table; the code and the card are written in the same transaction.
ALTER TABLE codecarte ADD FOREIGN KEY (no_code) REFERENCES code (no_code) ON DELETE CASCADE DEFERRABLE INITIALLY DEFERRED;
ALTER TABLE codecarte ADD FOREIGN KEY (no_carte) REFERENCES carte (no_carte) ON DELETE CASCADE DEFERRABLE INITIALLY DEFERRED;

-- 076 norteRo TacheCronCoordonnees (004 ParamCPModif, 014 GeoVentes): postal codes and the
-- coordinates of their city
CREATE TABLE code_postal (
  no_code_postal bigint NOT NULL,
  code_poste varchar DEFAULT '',
  ville varchar DEFAULT '',
  bureau integer DEFAULT 0,
  lieudit varchar DEFAULT '',
  no_pays bigint,
  lat numeric(11,8),
  lng numeric(11,8),
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_code_postal)
);

-- 017 LCollection; 028 solreVo
CREATE TABLE collection (
  no_collection bigint NOT NULL,
  libelle varchar DEFAULT '',
  date_debut date,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_collection)
);

-- 028 solreVo
CREATE TABLE compte (
  no_compte bigint NOT NULL,
  no_membre bigint,
  no_reglement bigint,
  date_vte timestamp,
  rg numeric(15,2),
  -- 084 InstMAJClient: the payments of a member, one row per sale payment
  no_magasin bigint,
  no_modreg bigint,
  caisse integer,
  n_debit bigint,
  type_reg varchar,
  date_dif timestamp,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_compte)
);

-- 017 TCompteBanque
CREATE TABLE comptebanque (
  no_comptebanque bigint NOT NULL,
  no_banque bigint,
  nom varchar,
  domiciliation varchar,
  codebanque varchar,
  codeguichet varchar,
  numerocompte varchar,
  clerib varchar,
  -- 022 InfosRemiseEnBanque (075 EditionsSpec: the deposit slip's account)
  typebanque integer DEFAULT 0,
  flag integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_comptebanque)
);

-- 028 solreVo
CREATE TABLE compterpassage (
  no_compterpassage bigint NOT NULL,
  date timestamp,
  -- 075 EditionsSpec (ZCaisse: passages through a store's tills, by direction)
  no_magasin bigint,
  sens integer DEFAULT 0,
  passage integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  -- 073 melnoZo (TCompterPassage: the counter, its sensor and the hour of the count)
  idmachine integer DEFAULT 0,
  idcapteur integer DEFAULT 0,
  heure timestamp,
  PRIMARY KEY (no_compterpassage)
);

-- 017 TContactFournisseur
CREATE TABLE contactfournisseur (
  no_pays bigint,
  nom varchar,
  prenom varchar,
  adresse1 varchar,
  adresse2 varchar,
  adresse3 varchar,
  code_postal varchar,
  ville varchar,
  tel1 varchar,
  tel2 varchar,
  tel3 varchar,
  fax varchar,
  mail1 varchar,
  mail2 varchar,
  no_contactfournisseur bigint NOT NULL,
  no_fournisseur bigint,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_contactfournisseur)
);

-- 017 TContactMarque
CREATE TABLE contactmarque (
  no_pays bigint,
  nom varchar,
  prenom varchar,
  adresse1 varchar,
  adresse2 varchar,
  adresse3 varchar,
  code_postal varchar,
  ville varchar,
  tel1 varchar,
  tel2 varchar,
  tel3 varchar,
  fax varchar,
  mail1 varchar,
  mail2 varchar,
  no_contactmarque bigint NOT NULL,
  no_marque bigint,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_contactmarque)
);

-- 017 TCP_Carte
CREATE TABLE cp_carte (
  no_cp_carte bigint NOT NULL,
  no_code bigint,
  no_cp_param bigint,
  date_emit timestamp,
  date_depart date,
  valeur numeric(15,2),
  code varchar,
  vendue boolean,
  verrou boolean,
  no_membre bigint,
  date_validite timestamp,
  date_passage timestamp,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_cp_carte)
);

-- 017 TCP_Magasin
CREATE TABLE cp_magasin (
  no_cp_param bigint NOT NULL,
  no_magasin bigint NOT NULL,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_cp_param, no_magasin)
);

-- 017 TCP_Param
CREATE TABLE cp_param (
  no_cp_param bigint NOT NULL,
  no_critmod bigint,
  paramobject varchar,
  libelle varchar,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_cp_param)
);

-- 017 TCpt_Compte; 074 valsaNo
CREATE TABLE cpt_compte (
  no_cpt_compte bigint NOT NULL,
  no_fournisseur bigint,
  no_societe bigint,
  no_magasin bigint,
  no_membre bigint,
  no_familleclient bigint,
  no_reglement bigint,
  no_groupe_taxe bigint,
  compte varchar DEFAULT '',
  libelle varchar DEFAULT '',
  lien integer DEFAULT 0,
  sens integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_cpt_compte)
);

-- 017 TCpt_Journal; 074 valsaNo
CREATE TABLE cpt_journal (
  no_cpt_journal bigint NOT NULL,
  no_societe bigint,
  no_magasin bigint,
  type integer DEFAULT 0,
  caisse integer DEFAULT -1,
  codejournal varchar,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_cpt_journal)
);

-- 017 TCpt_LienComptaRFS; 074 valsaNo
CREATE TABLE cpt_liencomptarfs (
  no_cpt_liencomptarfs bigint NOT NULL,
  no_societe bigint,
  no_magasin bigint,
  no_sous_famille bigint,
  no_cpt_compte bigint,
  sens integer,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_cpt_liencomptarfs)
);

-- 017 TCritCode
CREATE TABLE critcode (
  no_code bigint NOT NULL,
  no_libtaille bigint,
  no_critmod bigint,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_code)
);

-- 017 ACritmod, LCritmod, SCritMod, TCritMod; 043 obteLin
CREATE TABLE critmod (
  no_critmod bigint NOT NULL,
  no_modele bigint,
  no_collection bigint,
  libelle varchar(100),
  no_saison bigint,
  no_sequencephoto bigint,
  no_niveau1 bigint,
  no_niveau2 bigint,
  no_niveau3 bigint,
  no_niveau4 bigint,
  premiere_date_liv timestamp,
  derniere_date_liv timestamp,
  pm boolean,
  n_artenstock integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_critmod)
);

-- 017 TDetCde
CREATE TABLE detcde (
  no_ligcde bigint,
  no_article bigint,
  qt_cde integer,
  qt_liv integer,
  qt_ann integer,
  pa_hc numeric(15,2),
  pa numeric(15,2),
  pv numeric(15,2),
  pa_hc2 numeric(15,2),
  pa2 numeric(15,2),
  pv2 numeric(15,2),
  taxe1 numeric(9,4),
  taxe2 numeric(9,4),
  qtegratuite integer,
  no_detcde bigint NOT NULL,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_detcde)
);

-- 028 solreVo
CREATE TABLE detlog (
  no_detlog bigint NOT NULL,
  no_logapplicatif bigint,
  datetime timestamp,
  message text DEFAULT '',
  type integer DEFAULT 0,
  refsolution bigint DEFAULT 0,
  typemessage integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_detlog)
);

-- 017 RDetMvt, TDetMvt; 043 obteLin
CREATE TABLE detmvt (
  no_detmvt bigint NOT NULL,
  no_ligmvt bigint,
  no_article bigint,
  qt_liv integer DEFAULT 0,
  pa_hc numeric(15,2),
  pa numeric(15,2) DEFAULT 0,
  pv numeric(15,2) DEFAULT 0,
  pa_hc2 numeric(15,2),
  pa2 numeric(15,2),
  pv2 numeric(15,2),
  taxe1 numeric(9,4),
  taxe2 numeric(9,4),
  qtegratuite integer,
  flag_type integer DEFAULT 0,
  qt_lcde integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_detmvt)
);

-- 017 TDetTra; 043 obteLin
CREATE TABLE dettra (
  no_ligtra bigint,
  no_articlec bigint,
  no_articled bigint,
  qt_t integer DEFAULT 0,
  qt_d integer,
  -- 0 when not given (076 norteRo ManageReappro counts qt_d - qt_t - qt_a of open transfers)
  qt_a integer DEFAULT 0,
  pad numeric(15,2) DEFAULT 0,
  pvd numeric(15,2) DEFAULT 0,
  pac numeric(15,2) DEFAULT 0,
  pvc numeric(15,2) DEFAULT 0,
  taxed1 numeric(9,4),
  taxed2 numeric(9,4),
  taxec1 numeric(9,4),
  taxec2 numeric(9,4),
  no_dettra bigint NOT NULL,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_dettra)
);

-- 017 TDetVte; 043 obteLin
CREATE TABLE detvte (
  qt_vte integer DEFAULT 0,
  pv numeric(15,2) DEFAULT 0,
  pvt numeric(15,2) DEFAULT 0,
  flag integer,
  taxe1 numeric(9,4),
  taxe2 numeric(9,4),
  remise numeric(15,2) DEFAULT 0,
  pamp numeric(15,2) DEFAULT 0,
  no_detvte bigint NOT NULL,
  no_ligvte bigint,
  no_vendeur bigint,
  code varchar,
  no_critmod bigint,
  maj integer DEFAULT 0,
  no_article bigint,
  no_sous_famille bigint,
  pointcadeaux integer,
  statutvte integer DEFAULT 0,
  defectueux boolean,
  -- the time of the sale (017 TDetVte.Heure, a date and time; 054 EXTRACT(hour from heure))
  heure timestamp,
  date_vte timestamp,
  qteres integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_detvte)
);

-- 017 TEntCde
CREATE TABLE entcde (
  no_entcde bigint NOT NULL,
  no_collection bigint,
  no_magasin bigint,
  no_double_monnaie bigint,
  no_fournisseur bigint,
  entmulti bigint,
  code_ent bigint,
  libelle varchar,
  date_ent timestamp,
  flag_type integer,
  multi boolean,
  parite numeric(15,6),
  coef_pa numeric(9,4),
  maj integer,
  tag varchar,
  pa numeric(15,2),
  pv numeric(15,2),
  patheo_ann numeric(15,2),
  pvht numeric(15,2),
  -- 002 ListeCDE: ordered, received and cancelled quantities, theoretical received price
  qt_cde integer DEFAULT 0,
  qt_liv integer DEFAULT 0,
  qt_ann integer DEFAULT 0,
  patheo_liv numeric(15,2) DEFAULT 0,
  -- 075 EditionsSpec (Bons: last change of the slip)
  lastmodif timestamp,
  -- 045 Echeancier: the supplier schedule that pays the order; a cancelled order
  no_entech bigint,
  annulation boolean DEFAULT false,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_entcde)
);

-- 028 solreVo; 084 MAJ*Bar (maj: an OpMaj state)
CREATE TABLE entinvbar (
  no_entinvbar bigint NOT NULL,
  no_magasin bigint,
  no_invent bigint,
  libelle varchar,
  date timestamp,
  maj integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_entinvbar)
);

-- 017 TEntMail
CREATE TABLE entmail (
  no_entmail bigint NOT NULL,
  date_exp timestamp,
  date_clo timestamp,
  n_cl_lus integer,
  n_cl_sel integer,
  n_cl_ret integer,
  n_fam_sel integer,
  n_fam_ret integer,
  n_article integer,
  ca numeric(15,2),
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_entmail)
);

-- 017 AEntMvt, REntMvt, TEntMvt; 043 obteLin
CREATE TABLE entmvt (
  no_entmvt bigint NOT NULL,
  no_collection bigint,
  no_magasin bigint,
  no_entcde bigint,
  no_double_monnaie bigint,
  no_entech bigint,
  no_fournisseur bigint,
  entmulti bigint,
  code_ent bigint,
  libelle varchar,
  date_ent timestamp,
  flag_type integer,
  frais numeric(15,2),
  multi boolean,
  parite numeric(15,6),
  coef_pa numeric(9,4),
  maj integer,
  flag integer,
  tag varchar,
  pa numeric(15,2),
  pv numeric(15,2),
  pvht numeric(15,2),
  lastmodif timestamp,
  compta boolean DEFAULT false,
  -- 002 ListeREC: received quantity
  qt_liv integer DEFAULT 0,
  -- 045 Echeancier: a cancelled receipt
  annulation boolean DEFAULT false,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_entmvt)
);

-- 028 solreVo; 084 MAJ*Bar (maj: an OpMaj state)
CREATE TABLE entmvtbar (
  no_entmvtbar bigint NOT NULL,
  no_magasin bigint,
  no_collection bigint,
  libelle varchar,
  date timestamp,
  flag integer,
  maj integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_entmvtbar)
);

-- 028 solreVo
CREATE TABLE entplan (
  no_entplan bigint NOT NULL,
  no_collection bigint,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_entplan)
);

-- 028 solreVo; 084 MAJ*Bar (maj: an OpMaj state)
CREATE TABLE entprixbar (
  no_entprixbar bigint NOT NULL,
  no_magasin bigint,
  no_collection bigint,
  no_entsol bigint,
  no_tarification bigint,
  libelle varchar,
  date timestamp,
  flag integer,
  maj integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_entprixbar)
);

-- 028 solreVo; 084 MAJ*Bar (maj: an OpMaj state)
CREATE TABLE entrecbar (
  no_entrecbar bigint NOT NULL,
  no_magasin bigint,
  no_collection bigint,
  libelle varchar,
  date timestamp,
  coef_pa numeric(9,4),
  flag integer,
  maj integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_entrecbar)
);

-- 017 TEntRemiseBanque
-- 075 EditionsSpec: the customer invoices BillMaker makes from sale lines (code_ent numbered per
-- year, 084 AutoNumFacture).
CREATE TABLE facture (
  no_facture bigint NOT NULL,
  code_ent bigint,
  date_facture timestamp,
  no_membre bigint,
  no_magasin bigint,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_facture)
);

CREATE TABLE entremisebanque (
  no_comptebanque bigint,
  libelle varchar,
  date timestamp,
  code_remise varchar,
  no_entremisebanque bigint NOT NULL,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_entremisebanque)
);

-- 017 AEntSol, LEntSol, TEntSol
CREATE TABLE entsol (
  no_entsol bigint NOT NULL,
  date_debut timestamp,
  date_fin timestamp,
  libelle varchar,
  code varchar,
  internet boolean,
  magasin boolean,
  promotion boolean,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_entsol)
);

-- 017 TEntsolMagasin: the link of a markdown plan to each of its stores (InstInsLien)
CREATE TABLE entsolmagasin (
  no_magasin bigint NOT NULL,
  no_entsol bigint NOT NULL,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_magasin, no_entsol)
);

-- 017 TEntTra; 043 obteLin; 084 MAJTraBar (qt_d, qt_t, qt_a: the totals of the transfer)
CREATE TABLE enttra (
  no_enttra bigint NOT NULL,
  tag varchar,
  no_collection bigint,
  code_ent bigint,
  date_ent timestamp,
  libelle varchar,
  coef_pa numeric(9,4),
  flag integer,
  maj integer,
  -- 076 norteRo ManageReappro: how the transfer was made (an OpTypeGenerationTra)
  flag2 integer DEFAULT 0,
  qt_d integer DEFAULT 0,
  qt_t integer DEFAULT 0,
  qt_a integer DEFAULT 0,
  lastmodif timestamp,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_enttra)
);

-- 028 solreVo; 084 MAJ*Bar (maj: an OpMaj state)
CREATE TABLE enttrabar (
  no_enttrabar bigint NOT NULL,
  no_collection bigint,
  libelle varchar,
  date timestamp,
  coef_pa numeric(9,4),
  flag integer,
  maj integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_enttrabar)
);

-- 043 obteLin, 074 valsaNo
CREATE TABLE entvte (
  no_entvte bigint NOT NULL,
  no_magasin bigint,
  caisse smallint DEFAULT 0,
  date_vte timestamp,
  lastmodif timestamp,
  cloture boolean DEFAULT false,
  compta boolean DEFAULT false,
  n_detail integer DEFAULT 0,
  n_maj integer DEFAULT 0,
  -- 017 GestionBase.Add.EntVte (077 sydaZo: the till sale of a web order)
  libelle varchar DEFAULT '',
  -- 075 EditionsSpec (ZCaisse: day closed, control text)
  findejournee boolean DEFAULT false,
  controle varchar DEFAULT '',
  -- 031 Objectif, 093 Ventes: the sale's revenue (a shop's achieved target)
  ca_reel numeric(15,2) DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_entvte)
);

-- 017 AFamilleClient, LFamilleClient, TFamilleClient
CREATE TABLE familleclient (
  no_familleclient bigint NOT NULL,
  no_magasin bigint,
  no_adresses bigint,
  no_secteurcom bigint,
  date_create timestamp,
  flag integer,
  totalavoir numeric(15,2),
  totalcredit numeric(15,2),
  totalarrhes numeric(15,2),
  totalacompte numeric(15,2),
  totalboncad numeric(15,2),
  totalchcad numeric(15,2),
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_familleclient)
);

-- 017 TFournisseur
CREATE TABLE fournisseur (
  no_fournisseur bigint NOT NULL,
  no_pays bigint,
  nom varchar,
  adresse1 varchar,
  adresse2 varchar,
  adresse3 varchar,
  code_postal varchar,
  ville varchar,
  tel1 varchar,
  tel2 varchar,
  fax varchar,
  mail_sc varchar,
  mail_sl varchar,
  mail_su varchar,
  code_compta varchar,
  mult numeric(9,4),
  code_client varchar,
  no_marque bigint,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_fournisseur)
);

-- 017 TGencod
CREATE TABLE gencod (
  no_code bigint NOT NULL,
  code varchar,
  type integer,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_code)
);

-- 017 LGestionCaisse
CREATE TABLE gestioncaisse (
  no_gestioncaisse bigint NOT NULL,
  no_monnaies bigint,
  no_entvte bigint,
  fondcaisse numeric(15,2),
  remiseespece numeric(15,2),
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_gestioncaisse)
);

-- 017 TGrille_Qte
CREATE TABLE grille_qte (
  no_grille_qte bigint NOT NULL,
  no_groupe_taille bigint,
  libelle varchar,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_grille_qte)
);

-- 017 TGrille_Taille
CREATE TABLE grille_taille (
  no_grille_taille bigint NOT NULL,
  libelle varchar,
  no_groupe_taille bigint,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_grille_taille)
);

-- Size groups: 017 GestionBase Add/Update/Delete.Groupe_Taille, 004 ParamGroupeTailleModif
-- (089 RecordSQLObject)
CREATE TABLE groupe_taille (
  no_groupe_taille bigint NOT NULL,
  libelle varchar,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_groupe_taille)
);

-- 017 TGroupe_Profils
CREATE TABLE groupe_profils (
  no_groupe_profils bigint NOT NULL,
  groupname varchar,
  rights varchar,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_groupe_profils)
);

-- 017 TGroupe_Profils_Composition
CREATE TABLE groupe_profils_composition (
  no_profil bigint NOT NULL,
  no_groupe_profils bigint NOT NULL,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_profil, no_groupe_profils)
);
-- A profile may be in several groups (002 UserRightsControl reads the rights of each). A group's
-- members are linked through 084 InstInsLien (TGroupe_Profils_Composition), which checks the row
-- on the foreign keys of the table; the group and its members are written in one transaction.
ALTER TABLE groupe_profils_composition ADD FOREIGN KEY (no_profil) REFERENCES profil (no_profil) ON DELETE CASCADE DEFERRABLE INITIALLY DEFERRED;
ALTER TABLE groupe_profils_composition ADD FOREIGN KEY (no_groupe_profils) REFERENCES groupe_profils (no_groupe_profils) ON DELETE CASCADE DEFERRABLE INITIALLY DEFERRED;

-- 017 LGroupe_Taxe
CREATE TABLE groupe_taxe (
  no_groupe_taxe bigint NOT NULL,
  libelle varchar,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_groupe_taxe)
);

-- 043 obteLin
CREATE TABLE historique (
  no_historique bigint NOT NULL,
  no_modele bigint,
  code_modele varchar,
  no_categorie1 bigint,
  no_categorie2 bigint,
  no_categorie3 bigint,
  no_categorie4 bigint,
  no_sous_famille bigint,
  no_marque bigint,
  no_magasin bigint,
  date date,
  qt_vte integer DEFAULT 0,
  qt_vts integer DEFAULT 0,
  qt_liv integer DEFAULT 0,
  qt_st integer DEFAULT 0,
  v_pa numeric(15,2) DEFAULT 0,
  v_pv_t numeric(15,2) DEFAULT 0,
  v_pv_r numeric(15,2) DEFAULT 0,
  r_pa numeric(15,2) DEFAULT 0,
  r_pv numeric(15,2) DEFAULT 0,
  s_pa numeric(15,2) DEFAULT 0,
  s_pv numeric(15,2) DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_historique)
);

-- 065 IMailer (068 piuSysteme.IMail.MetierMsg): internal messages between profiles. One
-- imessageprofil row per profile holding the message: its box (INBOX, SENT, TRASH, ANNOUNCE or a
-- box of the user) and shown (1 = read); no_profil as in profil. priority: 10, 50 or 90
-- (IMailPriorities); dateposted in UTC; destinataires: the names of the recipients, ";" between.
CREATE TABLE imessage (
  no_imessage bigint NOT NULL,
  fromname varchar DEFAULT '',
  subject varchar DEFAULT '',
  message text DEFAULT '',
  priority integer DEFAULT 50,
  havepj integer DEFAULT 0,
  dateposted timestamp,
  destinataires varchar DEFAULT '',
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_imessage)
);

CREATE TABLE imessageprofil (
  no_imessageprofil bigint NOT NULL,
  no_imessage bigint,
  no_profil bigint,
  directory varchar DEFAULT 'INBOX',
  shown integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_imessageprofil)
);

-- 084 barcode-terminal updates (MAJInvBar, InstMajInvCode): the counted stock of an inventory
CREATE TABLE invarticle (
  no_invarticle bigint NOT NULL,
  no_invent bigint,
  no_article bigint,
  qsr integer DEFAULT 0,
  qsb integer DEFAULT 0,
  qsi integer DEFAULT 0,
  pamp numeric(15,2) DEFAULT 0,
  decote numeric(9,4) DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_invarticle)
);

-- 084 MAJInvBar: the scanned lines of an inventory file (entinvbar); maj is an OpMaj state
CREATE TABLE invcode (
  no_invcode bigint NOT NULL,
  no_entinvbar bigint,
  code varchar,
  qte_d integer DEFAULT 0,
  qte_m integer DEFAULT 0,
  maj integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_invcode)
);

-- 084 MAJInvBar, InstMajInvCode
CREATE TABLE invent (
  no_invent bigint NOT NULL,
  libelle varchar,
  -- 056 ListeSaisie (the inventory's date beside each count entry)
  date timestamp,
  filtre text DEFAULT '',
  priv integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_invent)
);

-- 017 TLibTaille
CREATE TABLE libtaille (
  libelle varchar(20),
  ordre integer,
  no_libtaille bigint NOT NULL,
  no_grille_taille bigint,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_libtaille)
);

-- 017 FLienFourMarque, TLienFourMarque: the brands of a supplier (several per supplier; 004
-- GestionFourMarques). The link is written with InstInsLien, which finds its keys from the
-- foreign keys (deferred: the supplier or the brand is written in the same operation).
CREATE TABLE lienfourmarque (
  no_fournisseur bigint NOT NULL,
  no_marque bigint NOT NULL,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_fournisseur, no_marque)
);

-- 017 TLienLigmvtCritmod
CREATE TABLE lienligmvtcritmod (
  no_ligmulti bigint NOT NULL,
  no_critmod bigint,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_ligmulti)
);

-- 084 MAJRecCdeBar: the orders a reception file (entrecbar) receives
CREATE TABLE lienrecbar (
  no_entrecbar bigint NOT NULL,
  no_entcde bigint NOT NULL,
  PRIMARY KEY (no_entrecbar, no_entcde)
);

-- 084 MAJTraBar: the transfers a transfer file (enttrabar) controls or validates
CREATE TABLE lientrabar (
  no_enttrabar bigint NOT NULL,
  no_enttra bigint NOT NULL,
  PRIMARY KEY (no_enttrabar, no_enttra)
);
-- Both links are written with InstInsLien, which finds their keys from the foreign keys (the file
-- is written in the same operation: deferred).
ALTER TABLE lienrecbar ADD FOREIGN KEY (no_entrecbar) REFERENCES entrecbar (no_entrecbar) ON DELETE CASCADE DEFERRABLE INITIALLY DEFERRED;
ALTER TABLE lienrecbar ADD FOREIGN KEY (no_entcde) REFERENCES entcde (no_entcde) ON DELETE CASCADE DEFERRABLE INITIALLY DEFERRED;
ALTER TABLE lientrabar ADD FOREIGN KEY (no_enttrabar) REFERENCES enttrabar (no_enttrabar) ON DELETE CASCADE DEFERRABLE INITIALLY DEFERRED;
ALTER TABLE lientrabar ADD FOREIGN KEY (no_enttra) REFERENCES enttra (no_enttra) ON DELETE CASCADE DEFERRABLE INITIALLY DEFERRED;

-- 017 TLigCde
CREATE TABLE ligcde (
  no_ligcde bigint NOT NULL,
  date_liv timestamp,
  no_entcde bigint,
  no_critmod bigint,
  code_ligne bigint,
  ligmulti bigint,
  qtreel_liv integer DEFAULT 0,
  -- 045 Echeancier (ManageBonsCommande: a line's purchase price less its cancelled part)
  pa numeric(15,2) DEFAULT 0,
  patheo_ann numeric(15,2) DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_ligcde)
);

-- 017 ALigMvt, LLigMvt, RLigMvt, TLigMvt; 043 obteLin
CREATE TABLE ligmvt (
  no_ligmvt bigint NOT NULL,
  no_entmvt bigint,
  no_critmod bigint,
  no_ligcde bigint,
  code_ligne bigint,
  ligmulti bigint,
  -- 045 Echeancier (ManageBonsReception: a line's purchase price)
  pa numeric(15,2) DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_ligmvt)
);

-- 017 TLigTra; 043 obteLin
CREATE TABLE ligtra (
  no_ligtra bigint NOT NULL,
  no_magasinc bigint,
  no_magasind bigint,
  no_enttra bigint,
  no_critmod bigint,
  code_ligne bigint,
  date_tra timestamp,
  maj integer,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_ligtra)
);

-- 017 TLigVte; 043 obteLin, 074 valsaNo
CREATE TABLE ligvte (
  -- bits 1 and 2: a debit on hold, cancelled (093 ListeVentes counts the debits with neither)
  flag integer DEFAULT 0,
  maj integer,
  no_ligvte bigint NOT NULL,
  no_entvte bigint,
  no_vendeur bigint,
  no_carte bigint,
  libelle varchar DEFAULT '',
  n_debit bigint DEFAULT 0,
  majcarte boolean,
  n_point integer,
  n_passage integer,
  -- what the sale adds to its card's counters (017 TLigVte.CalCulCarte): 0 without a card
  n_article integer DEFAULT 0,
  vente numeric(15,2) DEFAULT 0,
  montantcadeaux numeric(15,2),
  code_postal varchar,
  typevente integer DEFAULT 0,
  -- 075 EditionsSpec (BillMaker: the invoice a sale line is billed on)
  no_facture bigint,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_ligvte)
);

-- 017 TLigVteCdeCli
CREATE TABLE ligvtecdecli (
  no_si_entcdecli bigint NOT NULL,
  no_ligvte bigint NOT NULL,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_si_entcdecli, no_ligvte)
);

-- 065 IMailer (017 GestionBase Add/Update/Delete.ListeDiffusion): distribution lists of a profile
-- (shared: seen by every profile); destinataires: names of profiles, ";" between.
CREATE TABLE listediffusion (
  no_listediffusion bigint NOT NULL,
  libelle varchar DEFAULT '',
  destinataires varchar DEFAULT '',
  shared boolean DEFAULT false,
  no_profil bigint,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_listediffusion)
);

-- 017 TListe_Grille_Qte
CREATE TABLE liste_grille_qte (
  no_liste_grille_qte bigint NOT NULL,
  no_grille_qte bigint,
  ordre integer,
  qt_liv integer,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_liste_grille_qte)
);

-- 017 TListeSequencePhoto
CREATE TABLE listesequencephoto (
  no_photo bigint NOT NULL,
  no_sequencephoto bigint,
  index integer,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_photo)
);

-- 028 solreVo
CREATE TABLE logapplicatif (
  no_logapplicatif bigint NOT NULL,
  datetime timestamp,
  date date,
  no_magasin bigint,
  titre varchar DEFAULT '',
  type integer DEFAULT 0,
  flag integer DEFAULT 0,
  caisse integer,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_logapplicatif)
);

-- 028 solreVo
CREATE TABLE lot (
  no_lot bigint NOT NULL,
  no_lotplan bigint,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_lot)
);

-- 028 solreVo
CREATE TABLE lotplan (
  no_lotplan bigint NOT NULL,
  -- 014 AideArticle / 019 Promo: plans open on the sale date (lp.datedebut <= date)
  datedebut timestamp,
  datefin timestamp,
  -- 019 GestionLot / 018 ReActivation: the plan's state (OpMaj), set back by a reactivation
  maj integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_lotplan)
);

-- 074 valsaNo; 022 InfosMagasin (code_depot: the depot store that supplies it)
CREATE TABLE magasin (
  no_magasin bigint NOT NULL,
  code_magasin integer DEFAULT 0,
  no_societe bigint,
  no_monnaies bigint,
  nom varchar,
  ville varchar,
  no_pays bigint,
  no_double_monnaie bigint,
  code_depot bigint,
  adresse1 varchar DEFAULT '',
  adresse2 varchar DEFAULT '',
  adresse3 varchar DEFAULT '',
  code_postal varchar DEFAULT '',
  tel1 varchar DEFAULT '',
  fax varchar DEFAULT '',
  mail1 varchar DEFAULT '',
  web1 varchar DEFAULT '',
  jourouverture integer DEFAULT 0,
  -- 004 ParamMagasinsModif (017 Add/Update.Magasin)
  tel2 varchar DEFAULT '',
  tel3 varchar DEFAULT '',
  attrs integer DEFAULT 0,
  situationgeo integer DEFAULT 0,
  taille integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_magasin)
);

-- The stores seen as receiving (magasinc) and as sending (magasind) end of a transfer: 022
-- InfosMagasin, 004 ParamMagasinsc/d, 046 FilterComponent.
CREATE VIEW _view_magasinc AS SELECT no_magasin AS no_magasinc, magasin.* FROM magasin;
CREATE VIEW _view_magasind AS SELECT no_magasin AS no_magasind, magasin.* FROM magasin;

-- 028 solreVo
CREATE TABLE magasinphoto (
  no_magasinphoto bigint NOT NULL,
  no_magasin bigint,
  no_sequencephoto bigint,
  -- 004 ParamMagasinsModif: the logo's use (RepCommon.LogoMagasin: ticket, label, store)
  type integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_magasinphoto)
);

-- 004 ParamGroupesMagasins(Modif): a group of stores and its stores (017 Add/Update.Groupe_Magasins)
CREATE TABLE groupe_magasins (
  no_groupe_magasins bigint NOT NULL,
  libelle varchar,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_groupe_magasins)
);
CREATE TABLE magasin_groupe (
  no_magasin_groupe bigint NOT NULL,
  no_groupe_magasins bigint,
  no_magasin bigint,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_magasin_groupe)
);

-- 017 TMarque
CREATE TABLE marque (
  no_marque bigint NOT NULL,
  no_fournisseur bigint,
  no_pays bigint,
  nom varchar,
  adresse1 varchar,
  adresse2 varchar,
  adresse3 varchar,
  code_postal varchar,
  ville varchar,
  tel1 varchar,
  tel2 varchar,
  fax varchar,
  mail_sc varchar,
  mail_sl varchar,
  mail_su varchar,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_marque)
);

-- 074 valsaNo, 028 solreVo
CREATE TABLE membre (
  no_membre bigint NOT NULL,
  no_familleclient bigint,
  nom varchar,
  prenom varchar,
  chef boolean DEFAULT false,
  no_sequencephoto bigint,
  -- 017 AMembre (TMembre: 077 SOAPRequestMembre), 022 InfosClient
  no_tarification bigint,
  ident varchar DEFAULT '',
  tel1 varchar DEFAULT '',
  tel2 varchar DEFAULT '',
  sexe integer DEFAULT 0,
  mail varchar DEFAULT '',
  memo varchar DEFAULT '',
  motdepasse varchar DEFAULT '',
  jj1 integer DEFAULT 0,
  jj2 integer DEFAULT 0,
  jj3 integer DEFAULT 0,
  mm1 integer DEFAULT 0,
  mm2 integer DEFAULT 0,
  mm3 integer DEFAULT 0,
  aa1 integer DEFAULT 0,
  aa2 integer DEFAULT 0,
  aa3 integer DEFAULT 0,
  crit1 integer DEFAULT 0,
  crit2 integer DEFAULT 0,
  crit3 integer DEFAULT 0,
  flag integer DEFAULT 0,
  totalavoir numeric(15,2) DEFAULT 0,
  totalcredit numeric(15,2) DEFAULT 0,
  totalarrhes numeric(15,2) DEFAULT 0,
  totalacompte numeric(15,2) DEFAULT 0,
  totalboncad numeric(15,2) DEFAULT 0,
  totalchcad numeric(15,2) DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_membre)
);

-- 028 solreVo
CREATE TABLE modcrit (
  no_modcrit bigint NOT NULL,
  -- 084 InstMAJClient: the model and criteria of a member's purchase, in words
  no_modele bigint,
  no_critmod bigint,
  code_modele varchar,
  categorie1 varchar,
  categorie2 varchar,
  categorie3 varchar,
  categorie4 varchar,
  niveau1 varchar,
  niveau2 varchar,
  niveau3 varchar,
  niveau4 varchar,
  libmod varchar,
  libcrit varchar,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_modcrit)
);

-- 017 AModele, LModele, SModele, TModele; 043 obteLin
CREATE TABLE modele (
  no_modele bigint NOT NULL,
  no_sous_famille bigint,
  no_marque bigint,
  no_grille_taille bigint,
  no_groupe_taxe bigint,
  no_etiquette bigint,
  flag integer,
  code_modele varchar(30) DEFAULT '',
  libelle varchar(100),
  encombrement integer,
  no_categorie1 bigint,
  no_categorie2 bigint,
  no_categorie3 bigint,
  no_categorie4 bigint,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_modele)
);
-- 037 ManagedReports joins an analysis's tables along the foreign keys (039 Npgsql_Handler):
-- stock (article, its criterion and model) and sales (lines, sale, store).
ALTER TABLE article ADD FOREIGN KEY (no_critmod) REFERENCES critmod (no_critmod) DEFERRABLE INITIALLY DEFERRED;
ALTER TABLE critmod ADD FOREIGN KEY (no_modele) REFERENCES modele (no_modele) DEFERRABLE INITIALLY DEFERRED;
ALTER TABLE ligvte ADD FOREIGN KEY (no_entvte) REFERENCES entvte (no_entvte) DEFERRABLE INITIALLY DEFERRED;
ALTER TABLE entvte ADD FOREIGN KEY (no_magasin) REFERENCES magasin (no_magasin) DEFERRABLE INITIALLY DEFERRED;

-- 017 TModReg; 074 valsaNo
CREATE TABLE modreg (
  no_modreg bigint NOT NULL,
  no_ligvte bigint,
  no_reglement bigint,
  no_bon bigint,
  rg numeric(15,2) DEFAULT 0,
  valeurdevise numeric(15,2),
  date_reg timestamp,
  transacid varchar,
  date_dif timestamp,
  no_cp_carte bigint,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_modreg)
);

-- 017 LMonnaies
CREATE TABLE monnaies (
  no_monnaies bigint NOT NULL,
  nom varchar,
  symbole varchar,
  code_int varchar,
  flag bigint,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_monnaies)
);

-- 037 ManagedReports: the report bricks (xml_def of an EMSQLElement, type_element 0, or of an
-- EMOperationElement, 1), the profiles that may use each (can > 0) and the saved reports
-- (EMEdition.GetSaveInstruction; libelle and loc_path are localizable fields)
CREATE TABLE mr_element (
  no_mr_element bigint NOT NULL,
  uid varchar,
  type_element integer DEFAULT 0,
  xml_def text,
  original integer DEFAULT 0,
  libelle varchar DEFAULT '',
  loc_titre varchar DEFAULT '',
  loc_legend varchar DEFAULT '',
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_mr_element)
);

CREATE TABLE mr_element_right (
  no_mr_element_right bigint NOT NULL,
  no_mr_element bigint,
  no_profil varchar(50),
  can smallint DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_mr_element_right),
  -- 029 ProfilCompletePage writes a profile's right with InstInsToUpdate, which updates the row
  -- of this key when there is one
  UNIQUE (no_profil, no_mr_element)
);

CREATE TABLE mr_report (
  no_mr_report bigint NOT NULL,
  uid_export varchar,
  options integer DEFAULT 0,
  xml_def text,
  libelle varchar DEFAULT '',
  loc_path varchar DEFAULT '',
  no_profil varchar(50),
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_mr_report)
);

-- 029 MReportDesigner (MiniReporter): the quick analyses a profile added to a window's tab
CREATE TABLE mini_report_profil (
  no_mini_report_profil bigint NOT NULL,
  location varchar DEFAULT '',
  no_profil varchar(50),
  no_mr_report bigint,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_mini_report_profil)
);

-- 084 MAJRetBar: the scanned lines of a supplier return or adjustment file (entmvtbar); maj is
-- an OpMaj state
CREATE TABLE mvtcode (
  no_mvtcode bigint NOT NULL,
  no_entmvtbar bigint,
  code varchar,
  qte_d integer DEFAULT 0,
  qte_m integer DEFAULT 0,
  maj integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_mvtcode)
);

-- 017 LNiveau1
CREATE TABLE niveau1 (
  no_niveau1 bigint NOT NULL,
  libelle varchar(100),
  quarantaine integer NOT NULL DEFAULT 0,
  UNIQUE (libelle),
  PRIMARY KEY (no_niveau1)
);

-- 017 LNiveau2
CREATE TABLE niveau2 (
  no_niveau2 bigint NOT NULL,
  libelle varchar(100),
  quarantaine integer NOT NULL DEFAULT 0,
  UNIQUE (libelle),
  PRIMARY KEY (no_niveau2)
);

-- 017 LNiveau3
CREATE TABLE niveau3 (
  no_niveau3 bigint NOT NULL,
  libelle varchar(100),
  quarantaine integer NOT NULL DEFAULT 0,
  UNIQUE (libelle),
  PRIMARY KEY (no_niveau3)
);

-- 017 LNiveau4
CREATE TABLE niveau4 (
  no_niveau4 bigint NOT NULL,
  libelle varchar(100),
  quarantaine integer NOT NULL DEFAULT 0,
  UNIQUE (libelle),
  PRIMARY KEY (no_niveau4)
);

-- 017 TObjectif
CREATE TABLE objectif (
  no_objectif bigint NOT NULL,
  no_magasin bigint,
  date_vte timestamp,
  ca_prev numeric(15,2),
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_objectif)
);

-- 028 solreVo; 020 cyvaVia (ManageGuelte: a salesperson's target)
CREATE TABLE objectifs_vendeur (
  no_objectifs_vendeur bigint NOT NULL,
  no_vendeur bigint,
  date_vte timestamp,
  ca_prev numeric(15,2),
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_objectifs_vendeur)
);

-- 017 TPaMonnaies
CREATE TABLE pamonnaies (
  no_article bigint,
  no_monnaies bigint,
  pa_hc numeric(15,2),
  pa numeric(15,2),
  no_pamonnaies bigint NOT NULL,
  pamp numeric(15,2),
  pampok boolean DEFAULT false,
  quarantaine integer NOT NULL DEFAULT 0,
  UNIQUE (no_article, no_monnaies),
  PRIMARY KEY (no_pamonnaies)
);

-- 017 TParamChAuto
CREATE TABLE paramchauto (
  no_paramchauto bigint NOT NULL,
  paramobject varchar,
  libelle varchar,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_paramchauto)
);

-- 017 TParamChAutoMagasin
CREATE TABLE paramchautomagasin (
  no_paramchauto bigint,
  no_magasin bigint NOT NULL,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_magasin)
);

-- 017 LParites
CREATE TABLE parites (
  no_parites bigint NOT NULL,
  no_monnaies bigint,
  date_validite timestamp,
  parite numeric(15,6),
  flag bigint,
  date_debut timestamp,
  date_fin timestamp,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_parites)
);

-- 017 APays, TPays
CREATE TABLE pays (
  no_pays bigint NOT NULL,
  pays varchar,
  province varchar,
  codeiso varchar DEFAULT '',
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_pays)
);

-- 065 IMailer (068 MetierMsg, ListePJ): attachments of the internal messages, kept in Base64
-- blocks numbered by ordre from 0 (complete when MAX(ordre) + 1 = total_block); taille in bytes.
CREATE TABLE piece_jointe (
  no_piece_jointe bigint NOT NULL,
  total_block integer DEFAULT 0,
  taille integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_piece_jointe)
);

CREATE TABLE piece_jointe_data (
  no_piece_jointe_data bigint NOT NULL,
  no_piece_jointe bigint,
  ordre integer DEFAULT 0,
  data text DEFAULT '',
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_piece_jointe_data)
);

CREATE TABLE piece_jointe_imessage (
  no_piece_jointe_imessage bigint NOT NULL,
  no_piece_jointe bigint,
  no_imessage bigint,
  nom varchar DEFAULT '',
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_piece_jointe_imessage)
);

-- 017 TPhoto
CREATE TABLE photo (
  no_photo bigint NOT NULL,
  md5 varchar,
  size integer,
  data varchar,
  -- 017 GestionBase.Update.Photo (021 CollectionSqlPhotos.ReplacePhoto)
  last_modified timestamp,
  quarantaine integer NOT NULL DEFAULT 0,
  UNIQUE (md5),
  PRIMARY KEY (no_photo)
);

-- 028 solreVo; 020 cyvaVia (ManageGuelte: the commission plans of 062 Gueltes)
CREATE TABLE planguelte (
  no_planguelte bigint NOT NULL,
  libelle varchar,
  datedebut timestamp,
  datefin timestamp,
  filtre text DEFAULT '',
  typedeclencheur integer DEFAULT 0,
  typegain integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_planguelte)
);

-- 020 cyvaVia (ManageGuelte: the tiers of a commission plan)
CREATE TABLE palierguelte (
  no_palierguelte bigint NOT NULL,
  no_planguelte bigint,
  valeur integer,
  gain numeric(9,4),
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_palierguelte)
);

-- 017 LPrix_Solde; 019 PlanSoldeBis (flag)
CREATE TABLE prix_solde (
  no_prix_solde bigint NOT NULL,
  no_entsol bigint,
  no_tarification bigint,
  no_article bigint,
  flag integer DEFAULT 0,
  pvs numeric(15,2),
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_prix_solde)
);

-- 017 APrix_Tarification, LPrix_Tarification, TPrix_Tarification; 043 obteLin
CREATE TABLE prix_tarification (
  no_prix_tarification bigint NOT NULL,
  no_tarification bigint,
  no_article bigint,
  pv numeric(15,2) DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  UNIQUE (no_article, no_tarification),
  PRIMARY KEY (no_prix_tarification)
);

-- 084 MAJChgPrixBar: the scanned codes of a price-change file (entprixbar) with their new price;
-- maj is an OpMaj state
CREATE TABLE prixcode (
  no_prixcode bigint NOT NULL,
  no_entprixbar bigint,
  code varchar,
  pv numeric(15,2) DEFAULT 0,
  maj integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_prixcode)
);

-- 028 solreVo
CREATE TABLE promogroup (
  no_promogroup bigint NOT NULL,
  no_lotplan bigint,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_promogroup)
);

-- 084 MAJRecBar, MAJRecCdeBar: the scanned lines of a reception file (entrecbar), with the
-- purchase and sale prices read; maj is an OpMaj state
CREATE TABLE reccode (
  no_reccode bigint NOT NULL,
  no_entrecbar bigint,
  code varchar,
  qte_d integer DEFAULT 0,
  qte_m integer DEFAULT 0,
  pa numeric(15,2) DEFAULT 0,
  pv numeric(15,2) DEFAULT 0,
  -- 017 Add.RecCode/EntRecBar (056 receipt entry)
  flag integer DEFAULT 0,
  maj integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_reccode)
);

-- 017 TReglement; 074 valsaNo
CREATE TABLE reglement (
  no_reglement bigint NOT NULL,
  no_monnaies bigint,
  type_reg varchar DEFAULT '',
  libelle varchar DEFAULT '',
  libellecourt varchar,
  flag integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_reglement)
);

-- 076 norteRo CalculPrioReapro: the saved order of the stores (codes joined by '.') per model
CREATE TABLE prioreappro (
  no_prioreappro bigint NOT NULL,
  no_critmod bigint,
  code_reappro varchar DEFAULT '',
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_prioreappro)
);

-- 076 norteRo FusionClient3 (067 QueVeuxTu searches its champ): search words of a member
CREATE TABLE re_client (
  no_re_client bigint NOT NULL,
  no_membre bigint,
  champ varchar DEFAULT '',
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_re_client)
);

-- 067 QueVeuxTu (text search of a model: one LEFT JOIN on re_critmod per typed word, champ LIKE
-- 'word%'): search words of a criterion
CREATE TABLE re_critmod (
  no_re_critmod bigint NOT NULL,
  no_critmod bigint,
  champ varchar DEFAULT '',
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_re_critmod)
);

-- 017 LRemiseAveugle
CREATE TABLE remiseaveugle (
  no_remiseaveugle bigint NOT NULL,
  no_reglement bigint,
  no_entvte bigint,
  montant numeric(15,2),
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_remiseaveugle)
);

-- 028 solreVo
CREATE TABLE remisebanque (
  no_remisebanque bigint NOT NULL,
  date_vte timestamp,
  -- 075 EditionsSpec (RemiseEnBanque: the payments of a bank deposit, printed once: notedit)
  no_entremisebanque bigint,
  no_modreg bigint,
  banque varchar DEFAULT '',
  nom varchar DEFAULT '',
  prenom varchar DEFAULT '',
  note varchar DEFAULT '',
  montant numeric(15,2) DEFAULT 0,
  notedit boolean DEFAULT false,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_remisebanque)
);

-- 017 LSaison
CREATE TABLE saison (
  no_saison bigint NOT NULL,
  libelle varchar,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_saison)
);

-- 017 TSelecteur
CREATE TABLE selecteur (
  no_typecarte bigint,
  libelle varchar,
  paramselecteur varchar,
  arrondi varchar,
  donnee numeric(15,4),
  type integer,
  no_selecteur bigint NOT NULL,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_selecteur)
);

-- 017 TSelecteurChAuto
CREATE TABLE selecteurchauto (
  no_selecteurchauto bigint NOT NULL,
  libelle varchar,
  paramselecteur varchar,
  no_paramchauto bigint,
  arrondi varchar,
  donnee numeric(15,4),
  type integer,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_selecteurchauto)
);

-- 017 TSequencePhoto
CREATE TABLE sequencephoto (
  no_sequencephoto bigint NOT NULL,
  nom varchar,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_sequencephoto)
);

-- 021 SqlPhotosCollection: a photo joins its collection through 084 InstInsLien, which checks the
-- row on the foreign keys of the table (its upward relations); a deleted photo or collection
-- takes its list rows with it.
ALTER TABLE listesequencephoto ADD FOREIGN KEY (no_photo) REFERENCES photo (no_photo) ON DELETE CASCADE;
ALTER TABLE listesequencephoto ADD FOREIGN KEY (no_sequencephoto) REFERENCES sequencephoto (no_sequencephoto) ON DELETE CASCADE;

-- 017 TSequenceTouches
CREATE TABLE sequencetouches (
  no_sequencetouches bigint NOT NULL,
  no_touches bigint,
  touche integer,
  ordre varchar,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_sequencetouches)
);

-- 028 solreVo; 077 sydaZo Colis (parcels of a web order)
CREATE TABLE si_colis (
  no_si_colis bigint NOT NULL,
  date_recu timestamp,
  no_profil varchar(50),
  no_si_entcdecli bigint,
  no_adresses bigint,
  id_colis varchar DEFAULT '',
  no_ligvte bigint,
  no_si_transporteur bigint,
  date_envoi timestamp,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_si_colis)
);

-- 077 sydaZo DetailColis
CREATE TABLE si_colisdet (
  no_si_colisdet bigint NOT NULL,
  no_si_colis bigint,
  no_si_detcdecli bigint,
  no_profil varchar(50),
  qte_liv integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_si_colisdet)
);

-- 077 sydaZo CommandeClient, LigneCommandeClient, DetailLigneCommandeClient: web orders and
-- reservations, their delivery address, lines (one per product) and details (one per size)
CREATE TABLE si_detcdecli (
  no_si_detcdecli bigint NOT NULL,
  no_si_ligcdecli bigint,
  no_article bigint,
  pvuttc numeric(15,2) DEFAULT 0,
  pvuttc_normal numeric(15,2) DEFAULT 0,
  qte_cde integer DEFAULT 0,
  qte_exp integer DEFAULT 0,
  qte_annul integer DEFAULT 0,
  taxe1 numeric(9,4) DEFAULT 1,
  taxe2 numeric(9,4) DEFAULT 1,
  date_pre timestamp,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_si_detcdecli)
);

CREATE TABLE si_entcde_adr_liv (
  no_si_entcde_adr_liv bigint NOT NULL,
  no_adresses bigint,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_si_entcde_adr_liv)
);

-- 028 solreVo; 077 sydaZo CommandeClient (code_ent numbered per type and year by AutoNumFacture)
CREATE TABLE si_entcdecli (
  no_si_entcdecli bigint NOT NULL,
  date_cde timestamp,
  etat integer,
  no_si_site bigint,
  no_magasin bigint,
  no_adresses bigint,
  no_membre bigint,
  no_profil varchar(50),
  no_si_entcde_adr_liv bigint,
  no_si_transporteur bigint,
  remise_client numeric(15,2) DEFAULT 0,
  frais_de_port numeric(15,2) DEFAULT 0,
  totalttc numeric(15,2) DEFAULT 0,
  texte varchar DEFAULT '',
  no_external bigint DEFAULT 0,
  typecommande integer DEFAULT 0,
  date_annulation timestamp,
  code_ent bigint,
  date_cde_year integer,
  fianet_sac integer DEFAULT 0,
  fianet_sac_info varchar DEFAULT '',
  ip varchar DEFAULT '',
  flags integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_si_entcdecli)
);

CREATE TABLE si_ligcdecli (
  no_si_ligcdecli bigint NOT NULL,
  no_si_entcdecli bigint,
  no_critmod bigint,
  codeligne bigint,
  date_pre timestamp,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_si_ligcdecli)
);

-- 077 sydaZo InfosCdeCliReglement: payments of a web order (prisencompte: copied onto its sale)
CREATE TABLE si_modreg (
  no_si_modreg bigint NOT NULL,
  no_si_entcdecli bigint,
  no_reglement bigint,
  no_bon bigint,
  rg numeric(15,2) DEFAULT 0,
  valeurdevise numeric(15,2) DEFAULT 0,
  date_reg timestamp,
  transacid varchar DEFAULT '',
  prisencompte integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_si_modreg)
);

-- 077 sydaZo ConfigSiteInternet (022 InfosProduit, InfosTransporteur): the web sites, their
-- carriers and the per-site labels of models and products
CREATE TABLE si_site (
  no_si_site bigint NOT NULL,
  libelle varchar DEFAULT '',
  title varchar DEFAULT '',
  flags integer DEFAULT 0,
  no_vendeur bigint,
  caisse integer DEFAULT 0,
  no_magasin bigint,
  no_profil varchar(50),
  no_typecarte bigint,
  mails_template text DEFAULT '',
  stock_method integer DEFAULT 0,
  stock_differe boolean DEFAULT false,
  params text DEFAULT '',
  main_domain_name varchar DEFAULT '',
  auth_id varchar DEFAULT '',
  ips_sync integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_si_site)
);

CREATE TABLE si_critmod (
  no_si_critmod bigint NOT NULL,
  no_critmod bigint,
  no_si_site bigint,
  libelle varchar DEFAULT '',
  -- 077 SOAPRequestVisit: the product's page views on the site
  nb_visits integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_si_critmod)
);

CREATE TABLE si_modele (
  no_si_modele bigint NOT NULL,
  no_modele bigint,
  no_si_site bigint,
  libelle varchar DEFAULT '',
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_si_modele)
);

-- 077 sydaZo SOAPRequestUserRating: the customers' reviews of a model (published: shown on the site);
-- 076 norteRo FusionClient3 moves them to the kept customer
CREATE TABLE si_userrating (
  no_si_userrating bigint NOT NULL,
  no_si_site bigint,
  no_modele bigint,
  no_membre bigint,
  date_rating timestamp,
  rate integer DEFAULT 0,
  libelle varchar DEFAULT '',
  avis text DEFAULT '',
  published integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_si_userrating)
);

CREATE TABLE si_transporteur (
  no_si_transporteur bigint NOT NULL,
  nom varchar DEFAULT '',
  no_si_site bigint,
  no_sous_famille bigint,
  type_transporteur integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_si_transporteur)
);

-- 077 sydaZo FraisDePort (022 InfosTransporteur, 064 ModifCde): a carrier's shipping-cost grid per
-- destination country (typepalier: 077 TypePalier) and its steps (threshold, cost)
CREATE TABLE si_grille_fports (
  no_si_grille_fports bigint NOT NULL,
  no_si_transporteur bigint,
  no_pays bigint,
  typepalier integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_si_grille_fports)
);

CREATE TABLE si_det_fports (
  no_si_det_fports bigint NOT NULL,
  no_si_grille_fports bigint,
  valeurpalier integer DEFAULT 0,
  montantfrais numeric(15,2) DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_si_det_fports)
);

-- 028 solreVo
CREATE TABLE societe (
  no_societe bigint NOT NULL,
  nom varchar,
  no_sequencephoto bigint,
  -- 022 InfosSociete (date_exercice: start of the financial year, an SQL date as text)
  no_pays bigint,
  adresse1 varchar DEFAULT '',
  adresse2 varchar DEFAULT '',
  adresse3 varchar DEFAULT '',
  code_postal varchar DEFAULT '',
  ville varchar DEFAULT '',
  tel1 varchar DEFAULT '',
  fax varchar DEFAULT '',
  mail1 varchar DEFAULT '',
  web1 varchar DEFAULT '',
  siret varchar DEFAULT '',
  ordrecheque varchar DEFAULT '',
  date_exercice varchar DEFAULT '',
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_societe)
);

-- 002 AvGrilleNiveau (004 GrilleNiveau, SaisieGrilleNiveau): the level grids and their ordered levels
CREATE TABLE grilleniveau1 (
  no_grilleniveau1 bigint NOT NULL,
  libelle varchar,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_grilleniveau1)
);

CREATE TABLE liengrilleniveau1 (
  no_liengrilleniveau1 bigint NOT NULL,
  no_grilleniveau1 bigint,
  no_niveau1 bigint,
  ordre integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_liengrilleniveau1)
);

CREATE TABLE grilleniveau2 (
  no_grilleniveau2 bigint NOT NULL,
  libelle varchar,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_grilleniveau2)
);

CREATE TABLE liengrilleniveau2 (
  no_liengrilleniveau2 bigint NOT NULL,
  no_grilleniveau2 bigint,
  no_niveau2 bigint,
  ordre integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_liengrilleniveau2)
);

CREATE TABLE grilleniveau3 (
  no_grilleniveau3 bigint NOT NULL,
  libelle varchar,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_grilleniveau3)
);

CREATE TABLE liengrilleniveau3 (
  no_liengrilleniveau3 bigint NOT NULL,
  no_grilleniveau3 bigint,
  no_niveau3 bigint,
  ordre integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_liengrilleniveau3)
);

CREATE TABLE grilleniveau4 (
  no_grilleniveau4 bigint NOT NULL,
  libelle varchar,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_grilleniveau4)
);

CREATE TABLE liengrilleniveau4 (
  no_liengrilleniveau4 bigint NOT NULL,
  no_grilleniveau4 bigint,
  no_niveau4 bigint,
  ordre integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_liengrilleniveau4)
);

-- 002 AvRfsListe: departments and families above the sub-families (079 ISous_Famille reads them too)
CREATE TABLE rayon (
  no_rayon bigint NOT NULL,
  code_rayon varchar,
  libelle varchar,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_rayon)
);

CREATE TABLE famille (
  no_famille bigint NOT NULL,
  no_rayon bigint,
  code_famille varchar,
  code_rf varchar,
  libelle varchar,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_famille)
);

-- 017 TSous_Famille, VSous_Famille
CREATE TABLE sous_famille (
  no_sous_famille bigint NOT NULL,
  no_famille bigint,
  no_grille_taille bigint,
  no_groupe_taxe bigint,
  libelle varchar,
  no_etiquette bigint,
  no_gamme_prix bigint,
  code_rfs varchar,
  code_sous_famille varchar,
  no_saison bigint,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_sous_famille)
);

-- 017 ASous_Familles
CREATE TABLE sous_familles (
  no_sous_famille bigint NOT NULL,
  no_famille bigint,
  no_grille_taille bigint,
  no_groupe_taxe bigint,
  libelle varchar,
  no_etiquette bigint,
  no_gamme_prix bigint,
  code_rfs varchar,
  code_sous_famille varchar,
  no_saison bigint,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_sous_famille)
);

-- Price schemes: 022 InfosTarification, 030 AvTarification / AvRechFile
CREATE TABLE tarification (
  no_tarification bigint NOT NULL,
  libelle varchar,
  date_debut timestamp,
  date_fin timestamp,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_tarification)
);

-- 017 LTauxTaxe
CREATE TABLE tauxtaxe (
  no_tauxtaxe bigint NOT NULL,
  no_taxe bigint,
  date timestamp,
  taux numeric(9,4),
  date_debut timestamp,
  date_fin timestamp,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_tauxtaxe)
);

-- 017 LTaxe (ordre: 1 or 10, compared as a number by the SQL of 084)
CREATE TABLE taxe (
  no_taxe bigint NOT NULL,
  no_groupe_taxe bigint,
  no_pays bigint,
  libelle varchar,
  ordre integer,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_taxe)
);

-- 017 TTheme
CREATE TABLE theme (
  no_theme bigint NOT NULL,
  libelle varchar,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_theme)
);

-- 017 TThemeModele
CREATE TABLE thememodele (
  no_theme bigint NOT NULL,
  no_modele bigint NOT NULL,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_modele, no_theme)
);

-- 017 TTouches
CREATE TABLE touches (
  no_touches bigint NOT NULL,
  no_typeclaviers bigint,
  touche integer,
  libelle varchar,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_touches)
);

-- 084 MAJTraBar: the scanned lines of a transfer file (enttrabar), from the sending store
-- (magasind) to the receiving one (magasinc); maj is an OpMaj state
CREATE TABLE tracode (
  no_tracode bigint NOT NULL,
  no_enttrabar bigint,
  code varchar,
  qte_d integer DEFAULT 0,
  qte_m integer DEFAULT 0,
  no_magasind bigint,
  no_magasinc bigint,
  maj integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_tracode)
);

-- 017 TTypeCarte
CREATE TABLE typecarte (
  libelle varchar,
  paramobject varchar,
  no_typecarte bigint NOT NULL,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_typecarte)
);

-- 017 Add/Update/Delete.TypeClaviers (004 ListeClavier, Clavier): the programmable keyboards
-- whose keys (touches) 051 ParamClavier loads
CREATE TABLE typeclaviers (
  no_typeclaviers bigint NOT NULL,
  libelle varchar,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_typeclaviers)
);

-- 017 LVendeur; 022 InfosVendeur (030 AvVendeur) reads the shop, address and country columns
CREATE TABLE vendeur (
  no_vendeur bigint NOT NULL,
  code_vendeur integer,
  nom varchar,
  prenom varchar,
  no_code bigint,
  no_magasin bigint,
  adresse1 varchar,
  adresse2 varchar,
  adresse3 varchar,
  code_postal varchar,
  ville varchar,
  tel1 varchar,
  tel2 varchar,
  mail1 varchar,
  info varchar,
  no_pays bigint,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_vendeur)
);

-- The models by criterion in words (018 AvGencods, 030 AvCritmod, 004, 014, 064): the key, the
-- model's code and label, the criterion's label and the four levels, joined as 030's AvCritmod.
CREATE VIEW _view_critere AS
  SELECT c.no_critmod, c.no_modele, m.code_modele, m.libelle AS mod_libelle, c.libelle AS crit_libelle,
    n1.libelle AS niveau1, n2.libelle AS niveau2, n3.libelle AS niveau3, n4.libelle AS niveau4
  FROM critmod AS c LEFT JOIN modele AS m ON (m.no_modele = c.no_modele)
    LEFT JOIN niveau1 AS n1 ON (n1.no_niveau1 = c.no_niveau1) LEFT JOIN niveau2 AS n2 ON (n2.no_niveau2 = c.no_niveau2)
    LEFT JOIN niveau3 AS n3 ON (n3.no_niveau3 = c.no_niveau3) LEFT JOIN niveau4 AS n4 ON (n4.no_niveau4 = c.no_niveau4);

-- The barcodes of each article (077 sydaZo SiFacturesLike): the codes of its product and size.
CREATE VIEW _view_artcode AS
  SELECT a.no_article, cc.no_code, code.code
  FROM article AS a JOIN critcode AS cc ON (cc.no_critmod = a.no_critmod AND cc.no_libtaille = a.no_libtaille)
    JOIN code ON (code.no_code = cc.no_code);

-- 004 BaseSetup (the Work base windows): the columns and tables their records write and read.
-- Categories 1-4: their default tax group, season, label and size grid (GestionBase.Add.CategorieN).
ALTER TABLE categorie1 ADD COLUMN IF NOT EXISTS no_groupe_taxe bigint, ADD COLUMN IF NOT EXISTS no_saison bigint, ADD COLUMN IF NOT EXISTS no_etiquette bigint, ADD COLUMN IF NOT EXISTS no_grille_taille bigint;
ALTER TABLE categorie2 ADD COLUMN IF NOT EXISTS no_groupe_taxe bigint, ADD COLUMN IF NOT EXISTS no_saison bigint, ADD COLUMN IF NOT EXISTS no_etiquette bigint, ADD COLUMN IF NOT EXISTS no_grille_taille bigint;
ALTER TABLE categorie3 ADD COLUMN IF NOT EXISTS no_groupe_taxe bigint, ADD COLUMN IF NOT EXISTS no_saison bigint, ADD COLUMN IF NOT EXISTS no_etiquette bigint, ADD COLUMN IF NOT EXISTS no_grille_taille bigint;
ALTER TABLE categorie4 ADD COLUMN IF NOT EXISTS no_groupe_taxe bigint, ADD COLUMN IF NOT EXISTS no_saison bigint, ADD COLUMN IF NOT EXISTS no_etiquette bigint, ADD COLUMN IF NOT EXISTS no_grille_taille bigint;
-- Label templates (ParamEtiquettes; 094 Etiquettes.SqlFields: xml_def is the serialized
-- VReport.Etiquette.Etiquettes, typeetiquette a RepCommon.TypeEtiquette).
CREATE TABLE etiquette (
  no_etiquette bigint NOT NULL,
  libelle varchar DEFAULT '',
  reduction double precision DEFAULT 0,
  debut_edition double precision DEFAULT 0,
  decalage double precision DEFAULT 0,
  xml_def text DEFAULT '',
  typeetiquette integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_etiquette)
);
-- Payment methods: whether a blind drop applies (ParamModeRegl, its check column).
ALTER TABLE reglement ADD COLUMN IF NOT EXISTS remiseaveugle boolean DEFAULT false;
-- Sales sectors (ParamSecteurCom; GestionBase.Add/Update.SecteurCom), each led by a seller.
CREATE TABLE secteurcom (
  no_secteurcom bigint NOT NULL,
  libelle varchar DEFAULT '',
  no_vendeur bigint,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_secteurcom)
);
ALTER TABLE lienfourmarque ADD FOREIGN KEY (no_fournisseur) REFERENCES fournisseur (no_fournisseur) ON DELETE CASCADE DEFERRABLE INITIALLY DEFERRED;
ALTER TABLE lienfourmarque ADD FOREIGN KEY (no_marque) REFERENCES marque (no_marque) ON DELETE CASCADE DEFERRABLE INITIALLY DEFERRED;
-- A model's themes (017 SModele/TModeles, 009 ParamModeleModif): the links the model's save
-- inserts again (InstInsLien) are keyed on the model and the theme.
ALTER TABLE thememodele ADD FOREIGN KEY (no_modele) REFERENCES modele (no_modele) ON DELETE CASCADE DEFERRABLE INITIALLY DEFERRED;
ALTER TABLE thememodele ADD FOREIGN KEY (no_theme) REFERENCES theme (no_theme) ON DELETE CASCADE DEFERRABLE INITIALLY DEFERRED;

-- 079 mellaNia (the "Imports" cron task and its importers, the EDI export).
-- Import settings of a supplier: donneexml is the serialized mellaNia.Common.OptionImp
-- (IEReplicateur), no_fournisseur the supplier the structures are mapped for (IBaseGeneral).
CREATE TABLE param_referencier (
  no_param_referencier bigint NOT NULL,
  no_fournisseur bigint,
  libelle varchar(50) DEFAULT '',
  donneexml text DEFAULT '',
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_param_referencier)
);
-- The supplier's codes of each structure, mapped to the base's rows (Extracteur._RMagasin...,
-- IBaseGeneral.MappageAuto, ISous_Famille).
CREATE TABLE ref_categorie1 (no_ref_categorie1 bigint NOT NULL, no_param_referencier bigint, no_categorie1 bigint, code_categorie1 varchar(50) DEFAULT '', quarantaine integer NOT NULL DEFAULT 0, PRIMARY KEY (no_ref_categorie1));
CREATE TABLE ref_categorie2 (no_ref_categorie2 bigint NOT NULL, no_param_referencier bigint, no_categorie2 bigint, code_categorie2 varchar(50) DEFAULT '', quarantaine integer NOT NULL DEFAULT 0, PRIMARY KEY (no_ref_categorie2));
CREATE TABLE ref_categorie3 (no_ref_categorie3 bigint NOT NULL, no_param_referencier bigint, no_categorie3 bigint, code_categorie3 varchar(50) DEFAULT '', quarantaine integer NOT NULL DEFAULT 0, PRIMARY KEY (no_ref_categorie3));
CREATE TABLE ref_categorie4 (no_ref_categorie4 bigint NOT NULL, no_param_referencier bigint, no_categorie4 bigint, code_categorie4 varchar(50) DEFAULT '', quarantaine integer NOT NULL DEFAULT 0, PRIMARY KEY (no_ref_categorie4));
CREATE TABLE ref_saison (no_ref_saison bigint NOT NULL, no_param_referencier bigint, no_saison bigint, code_saison varchar(50) DEFAULT '', quarantaine integer NOT NULL DEFAULT 0, PRIMARY KEY (no_ref_saison));
CREATE TABLE ref_collection (no_ref_collection bigint NOT NULL, no_param_referencier bigint, no_collection bigint, code_collection varchar(50) DEFAULT '', quarantaine integer NOT NULL DEFAULT 0, PRIMARY KEY (no_ref_collection));
CREATE TABLE ref_magasin (no_ref_magasin bigint NOT NULL, no_param_referencier bigint, no_magasin bigint, code_magasin varchar(50) DEFAULT '', quarantaine integer NOT NULL DEFAULT 0, PRIMARY KEY (no_ref_magasin));
CREATE TABLE ref_marque (no_ref_marque bigint NOT NULL, no_param_referencier bigint, no_marque bigint, code_marque varchar(50) DEFAULT '', quarantaine integer NOT NULL DEFAULT 0, PRIMARY KEY (no_ref_marque));
CREATE TABLE ref_sous_famille (no_ref_sous_famille bigint NOT NULL, no_param_referencier bigint, no_sous_famille bigint, code_sous_famille varchar(50) DEFAULT '', quarantaine integer NOT NULL DEFAULT 0, PRIMARY KEY (no_ref_sous_famille));
CREATE TABLE ref_famille (no_ref_famille bigint NOT NULL, no_param_referencier bigint, no_famille bigint, code_famille varchar(50) DEFAULT '', quarantaine integer NOT NULL DEFAULT 0, PRIMARY KEY (no_ref_famille));
-- Files already imported, by the hash of their name, their size and the import type
-- (Extracteur.ControleDuFichier, AddControlFile: insert or update on these three).
CREATE TABLE filecontrol (
  no_filecontrol bigint NOT NULL,
  md5 varchar(50) DEFAULT '',
  size bigint DEFAULT 0,
  type integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_filecontrol),
  UNIQUE (md5, size, type)
);
-- The importers cut each value to the size of its column (Extracteur.ALaBonneTaille): the columns
-- they fill have one.
ALTER TABLE categorie1 ALTER COLUMN libelle TYPE varchar(50);
ALTER TABLE categorie2 ALTER COLUMN libelle TYPE varchar(50);
ALTER TABLE categorie3 ALTER COLUMN libelle TYPE varchar(50);
ALTER TABLE categorie4 ALTER COLUMN libelle TYPE varchar(50);
ALTER TABLE saison ALTER COLUMN libelle TYPE varchar(50);
ALTER TABLE collection ALTER COLUMN libelle TYPE varchar(50);
ALTER TABLE marque ALTER COLUMN nom TYPE varchar(50);
ALTER TABLE rayon ALTER COLUMN libelle TYPE varchar(50);
ALTER TABLE famille ALTER COLUMN libelle TYPE varchar(50);
ALTER TABLE sous_famille ALTER COLUMN libelle TYPE varchar(50), ALTER COLUMN code_rfs TYPE varchar(10);
ALTER TABLE entcde ALTER COLUMN tag TYPE varchar(50), ALTER COLUMN libelle TYPE varchar(100);
ALTER TABLE entmvt ALTER COLUMN tag TYPE varchar(50), ALTER COLUMN libelle TYPE varchar(100);
ALTER TABLE enttra ALTER COLUMN tag TYPE varchar(50), ALTER COLUMN libelle TYPE varchar(100);
ALTER TABLE invcode ALTER COLUMN code TYPE varchar(30);
ALTER TABLE bon ALTER COLUMN libelle TYPE varchar(100);
-- 018 AvModele (the model list of its entry grid): _view_critere with the columns that 005
-- AutoFormat names without alias; replaced here, after the column types above are set. Last, the
-- criterion's photo sequence (064 PublishCritmod).
CREATE OR REPLACE VIEW _view_critere AS
  SELECT c.no_critmod, c.no_modele, m.code_modele, m.libelle AS mod_libelle, c.libelle AS crit_libelle,
    n1.libelle AS niveau1, n2.libelle AS niveau2, n3.libelle AS niveau3, n4.libelle AS niveau4,
    c.pm, c.derniere_date_liv, sf.code_rfs, sf.libelle AS rfs_libelle, ca1.libelle AS categorie1,
    ca2.libelle AS categorie2, ca3.libelle AS categorie3, ca4.libelle AS categorie4,
    ma.nom AS marque_nom, col.libelle AS col_libelle, sa.libelle AS saison,
    c.no_sequencephoto
  FROM critmod AS c LEFT JOIN modele AS m ON (m.no_modele = c.no_modele)
    LEFT JOIN niveau1 AS n1 ON (n1.no_niveau1 = c.no_niveau1) LEFT JOIN niveau2 AS n2 ON (n2.no_niveau2 = c.no_niveau2)
    LEFT JOIN niveau3 AS n3 ON (n3.no_niveau3 = c.no_niveau3) LEFT JOIN niveau4 AS n4 ON (n4.no_niveau4 = c.no_niveau4)
    LEFT JOIN sous_famille AS sf ON (sf.no_sous_famille = m.no_sous_famille)
    LEFT JOIN categorie1 AS ca1 ON (ca1.no_categorie1 = m.no_categorie1) LEFT JOIN categorie2 AS ca2 ON (ca2.no_categorie2 = m.no_categorie2)
    LEFT JOIN categorie3 AS ca3 ON (ca3.no_categorie3 = m.no_categorie3) LEFT JOIN categorie4 AS ca4 ON (ca4.no_categorie4 = m.no_categorie4)
    LEFT JOIN marque AS ma ON (ma.no_marque = m.no_marque) LEFT JOIN collection AS col ON (col.no_collection = c.no_collection)
    LEFT JOIN saison AS sa ON (sa.no_saison = c.no_saison);
-- The aggregate of older PostgreSQL releases that the code calls (067 QueVeuxTu: the stores of an
-- internal card; 078 melbeRia): the values of the group collected in an array.
CREATE AGGREGATE array_accum (anycompatible) (SFUNC = array_append, STYPE = anycompatiblearray, INITCOND = '{}');
-- Tax rates: ptr (GestionBase.Add.TauxTaxe writes it, 0 for a new rate).
ALTER TABLE tauxtaxe ADD COLUMN IF NOT EXISTS ptr integer DEFAULT 0;
-- Profiles (ParamProfilsModif; GestionBase.Add/Update.Profil): the program started at login, the
-- working hours (always written as "HH:mm:ss"; a new profile's are 08:00 to 21:59), days (",1,5,")
-- and months, and whether the profile may log in from outside.
ALTER TABLE profil ADD COLUMN IF NOT EXISTS startprog varchar DEFAULT '', ADD COLUMN IF NOT EXISTS work integer DEFAULT 0,
  ADD COLUMN IF NOT EXISTS workhourstart varchar DEFAULT '08:00:00', ADD COLUMN IF NOT EXISTS workhourend varchar DEFAULT '21:59:59',
  ADD COLUMN IF NOT EXISTS workstrdays varchar DEFAULT '', ADD COLUMN IF NOT EXISTS workstrmonths varchar DEFAULT '',
  ADD COLUMN IF NOT EXISTS outside_allowed integer DEFAULT 0;
-- 007 PrepasImpression (the prepared-print queue): a label job (paramsxml: 075
-- TravailImpressionPreparee) for a store, its status (0 printed, 1 to print) and its counts.
CREATE TABLE prepaimpression (
  no_prepaimpression bigint NOT NULL,
  no_magasin bigint,
  no_etiquette bigint,
  statut integer DEFAULT 1,
  typeimpression integer DEFAULT 0,
  datepreparation timestamp,
  dateimpression timestamp,
  libelle varchar DEFAULT '',
  paramsxml text,
  nbpages integer DEFAULT 0,
  nbetiquettes integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_prepaimpression)
);
-- Groups of themes (ParamThemes; GestionBase.Add.ThemesGroupe) and price ranges of the
-- sub-families (ParamRFS, its "Gamme de prix" column; sous_famille.no_gamme_prix).
CREATE TABLE groupetheme (
  no_groupetheme bigint NOT NULL,
  libelle varchar DEFAULT '',
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_groupetheme)
);
CREATE TABLE gamme_prix (
  no_gamme_prix bigint NOT NULL,
  libelle varchar DEFAULT '',
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_gamme_prix)
);
ALTER TABLE theme ADD COLUMN IF NOT EXISTS no_groupetheme bigint;
-- 013 DocsVideo (Windoc): the help videos and their categories, kept up to date from the
-- videos.xml catalogues by InstInsToUpdate, which finds an existing row by its UNIQUE column
-- (category label, video file name); keywords are stored as ",word1,word2,".
CREATE TABLE video_category (
  no_video_category bigint NOT NULL,
  libelle varchar DEFAULT '',
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_video_category),
  UNIQUE (libelle)
);
CREATE TABLE video (
  no_video bigint NOT NULL,
  no_video_category bigint,
  filename varchar DEFAULT '',
  libelle varchar DEFAULT '',
  description text DEFAULT '',
  datecreation timestamp,
  duree integer DEFAULT 0,
  niveau integer DEFAULT 0,
  keywords text DEFAULT '',
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_video),
  UNIQUE (filename)
);
-- The numbers of the EDI interchanges, groups and messages exported (ExportateurEDI.CalCulNoEdi).
CREATE TABLE refedi (
  no_refedi bigint NOT NULL,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_refedi)
);

-- 045 Echeancier: the supplier payment schedules (an invoice of the supplier for a store or a
-- company, paid by instalments; the receipts and orders it pays carry its no_entech), their
-- instalments (flag: RepCommon.StatutEcheance) and the payment types of the instalments (004
-- ParamTypeReglEcheancier).
CREATE TABLE regech (
  no_regech bigint NOT NULL,
  libelle varchar DEFAULT '',
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_regech)
);
CREATE TABLE entech (
  no_entech bigint NOT NULL,
  no_fournisseur bigint,
  no_magasin bigint,
  no_societe bigint,
  facture varchar DEFAULT '',
  date_facture timestamp,
  montant numeric(15,2) DEFAULT 0,
  montantttc numeric(15,2) DEFAULT 0,
  frais numeric(15,2) DEFAULT 0,
  avoir numeric(15,2) DEFAULT 0,
  tva boolean DEFAULT false,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_entech)
);
CREATE TABLE ligech (
  no_ligech bigint NOT NULL,
  no_entech bigint,
  no_regech bigint,
  date_ech timestamp,
  somme numeric(15,2) DEFAULT 0,
  flag integer DEFAULT 0,
  pourcentage numeric(9,4) DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_ligech)
);
-- 078 melbeRia (customer import/export): date of the last change of a customer's rows.
ALTER TABLE membre ADD COLUMN IF NOT EXISTS t_lastmaj timestamp DEFAULT now();
ALTER TABLE adresses ADD COLUMN IF NOT EXISTS t_lastmaj timestamp DEFAULT now();
ALTER TABLE carte ADD COLUMN IF NOT EXISTS t_lastmaj timestamp DEFAULT now();
ALTER TABLE familleclient ADD COLUMN IF NOT EXISTS t_lastmaj timestamp DEFAULT now();
ALTER TABLE photo ADD COLUMN IF NOT EXISTS t_lastmaj timestamp DEFAULT now();
-- 078: the customer import cuts each value to its column's size (TacheImportClient.ALaBonneTaille).
ALTER TABLE membre ALTER COLUMN nom TYPE varchar(50), ALTER COLUMN prenom TYPE varchar(50), ALTER COLUMN ident TYPE varchar(50), ALTER COLUMN tel1 TYPE varchar(20), ALTER COLUMN tel2 TYPE varchar(20), ALTER COLUMN mail TYPE varchar(100), ALTER COLUMN motdepasse TYPE varchar(50);
ALTER TABLE adresses ALTER COLUMN adresse1 TYPE varchar(100), ALTER COLUMN adresse2 TYPE varchar(100), ALTER COLUMN code_postal TYPE varchar(10), ALTER COLUMN ville TYPE varchar(50);
-- 009 FicheStock: the model list's tags (critmod counters of articles on order, on alert, with a
-- minimum stock), the store tab's amounts per article (net sales, purchase value, theoretical
-- sales) and the lot a criterion belongs to with its quantity.
ALTER TABLE critmod ADD COLUMN IF NOT EXISTS n_artencde integer DEFAULT 0, ADD COLUMN IF NOT EXISTS n_artenalerte integer DEFAULT 0, ADD COLUMN IF NOT EXISTS n_artavecstockmin integer DEFAULT 0;
ALTER TABLE article ADD COLUMN IF NOT EXISTS canet numeric(15,2) DEFAULT 0, ADD COLUMN IF NOT EXISTS paht numeric(15,2) DEFAULT 0, ADD COLUMN IF NOT EXISTS catheo numeric(15,2) DEFAULT 0;
ALTER TABLE lot ADD COLUMN IF NOT EXISTS no_critmod bigint, ADD COLUMN IF NOT EXISTS qte integer DEFAULT 0;
-- 081 PlanAchat (purchase plans): the plan header (label, collection of reference, state maj as
-- OpMaj, detail and entry levels as ElementDeSaisie flags, product filter as XML) and its lines
-- (one per combination of the detail levels: stock, orders, sales, entered budget qtesai/pasai).
ALTER TABLE entplan ADD COLUMN IF NOT EXISTS libelle varchar DEFAULT '', ADD COLUMN IF NOT EXISTS no_collectionref bigint, ADD COLUMN IF NOT EXISTS maj integer DEFAULT 0, ADD COLUMN IF NOT EXISTS niveaudetail integer DEFAULT 0, ADD COLUMN IF NOT EXISTS niveausaisie integer DEFAULT 0, ADD COLUMN IF NOT EXISTS filtrexml text DEFAULT '';
CREATE TABLE detplan (
  no_detplan bigint NOT NULL,
  no_entplan bigint,
  no_magasin bigint, no_marque bigint, no_sous_famille bigint, no_famille bigint, no_rayon bigint,
  no_categorie1 bigint, no_categorie2 bigint, no_categorie3 bigint, no_categorie4 bigint,
  no_niveau1 bigint, no_niveau2 bigint, no_niveau3 bigint, no_niveau4 bigint, no_libtaille bigint,
  qtestodeb integer DEFAULT 0, pastodeb numeric(15,2) DEFAULT 0, qtestofin integer DEFAULT 0, pastofin numeric(15,2) DEFAULT 0,
  qtecde integer DEFAULT 0, pacde numeric(15,2) DEFAULT 0, qtevte integer DEFAULT 0, pavte numeric(15,2) DEFAULT 0,
  qtevts integer DEFAULT 0, pavts numeric(15,2) DEFAULT 0, qteencours integer DEFAULT 0, paencours numeric(15,2) DEFAULT 0,
  qterestcde integer DEFAULT 0, parestcde numeric(15,2) DEFAULT 0, qtesai integer DEFAULT 0, pasai numeric(15,2) DEFAULT 0,
  ca numeric(15,2) DEFAULT 0, remise numeric(15,2) DEFAULT 0, solde numeric(15,2) DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_detplan)
);
-- 086 SelectionUniversel (ListeFiltre, Modificationfiltres) and 017 Add/Update/Delete.Filtre: a
-- profile's saved filters (name, XML definition, tables the filter concerns).
CREATE TABLE mr_filtre (
  no_mr_filtre bigint NOT NULL,
  no_profil bigint,
  nom varchar DEFAULT '',
  xml_def text,
  concerned_tables varchar DEFAULT '',
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_mr_filtre)
);
-- 009 FicheStock (Lots tab; 019 GestionLot reads them too): the price of a lot per price list and
-- the criteria (per size) it is made of, with their quantity.
CREATE TABLE IF NOT EXISTS lotprix (
  no_lotprix bigint NOT NULL,
  no_lot bigint,
  no_article bigint,
  no_tarification bigint,
  pv numeric(15,2) DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_lotprix)
);
CREATE TABLE IF NOT EXISTS lotcomposant (
  no_lotcomposant bigint NOT NULL,
  no_lotprix bigint,
  no_critmod bigint,
  no_libtaille bigint,
  qte integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_lotcomposant)
);

-- 014 GestionVteBis: The stores of a card type are linked through 084 InstInsLien (017 TCP_Magasin), which checks the
-- row on the foreign keys of the table (014 ModifTCartePaiement writes the type and its stores).
ALTER TABLE cp_magasin ADD FOREIGN KEY (no_cp_param) REFERENCES cp_param (no_cp_param) ON DELETE CASCADE DEFERRABLE INITIALLY DEFERRED;
ALTER TABLE cp_magasin ADD FOREIGN KEY (no_magasin) REFERENCES magasin (no_magasin) ON DELETE CASCADE DEFERRABLE INITIALLY DEFERRED;

-- 034 Clients: the link rows of a card type and of an automatic gift voucher setting with their
-- stores are written through 084 InstInsLien (017 TCarteMagasin, TParamChAutoMagasin), which
-- checks the row on the foreign keys of the table.
ALTER TABLE cartemagasin ADD FOREIGN KEY (no_typecarte) REFERENCES typecarte (no_typecarte) ON DELETE CASCADE DEFERRABLE INITIALLY DEFERRED;
ALTER TABLE cartemagasin ADD FOREIGN KEY (no_magasin) REFERENCES magasin (no_magasin) ON DELETE CASCADE DEFERRABLE INITIALLY DEFERRED;
ALTER TABLE paramchautomagasin ADD FOREIGN KEY (no_paramchauto) REFERENCES paramchauto (no_paramchauto) ON DELETE CASCADE DEFERRABLE INITIALLY DEFERRED;
ALTER TABLE paramchautomagasin ADD FOREIGN KEY (no_magasin) REFERENCES magasin (no_magasin) ON DELETE CASCADE DEFERRABLE INITIALLY DEFERRED;
-- 009 FicheStock (barcode tab): the first purchase price in the purchase currency.
ALTER TABLE pamonnaies ADD COLUMN IF NOT EXISTS premier_pa numeric(15,2) DEFAULT 0;

-- 087 StockIdeal: the dynamic stock alerts (Alertes/AlertesModif, 017 Add/Update.Alerte) that
-- 076 ScanStockIdealAlerts scans, the articles it puts in alert (JournalAlertes), and the
-- profile's store and supplier priorities of the replenishment panel (076 ManagePrioMag/Fourn).
CREATE TABLE IF NOT EXISTS alerte (
  no_alerte bigint NOT NULL,
  libelle varchar(100) DEFAULT '',
  -- a day: the scan adds nb_jours to it (076 ScanStockIdealAlerts)
  date date,
  filtre text DEFAULT '',
  nb_jours integer DEFAULT 0,
  type_alerte integer DEFAULT 0,
  valeur text DEFAULT '',
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_alerte)
);
CREATE TABLE IF NOT EXISTS alerte_article (
  no_alerte_article bigint NOT NULL,
  no_alerte bigint,
  no_article bigint,
  date_debut timestamp,
  enalerte boolean DEFAULT false,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_alerte_article)
);
CREATE TABLE IF NOT EXISTS priomagasin (
  no_priomagasin bigint NOT NULL,
  no_profil bigint,
  no_magasin bigint,
  prioemetteur integer DEFAULT 0,
  priorecepteur integer DEFAULT 0,
  flag integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  UNIQUE (no_profil, no_magasin),
  PRIMARY KEY (no_priomagasin)
);
CREATE TABLE IF NOT EXISTS priofournisseur (
  no_priofournisseur bigint NOT NULL,
  no_profil bigint,
  no_fournisseur bigint,
  priorite integer DEFAULT 0,
  flag integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_priofournisseur)
);

-- 069 Mailing (RechercheMailing, GenerationBon, MailingCloture): the campaign's label, state flag
-- (-1 computing, 1 error, 2 members selected) and XML filters; the voucher issued to each member
ALTER TABLE entmail ADD COLUMN IF NOT EXISTS libelle varchar;
ALTER TABLE entmail ADD COLUMN IF NOT EXISTS flag integer DEFAULT 0;
ALTER TABLE entmail ADD COLUMN IF NOT EXISTS filtres text;
ALTER TABLE climailing ADD COLUMN IF NOT EXISTS no_bon bigint;

-- 019 GestionVte (ClaviersTactile, ParamsTactile; read by 093's till): the touch-screen
-- layouts, their label and their keys as XML (ToucheTactilesXML).
CREATE TABLE IF NOT EXISTS clavierstactile (
  no_clavierstactile bigint NOT NULL,
  libelle varchar,
  donnees text,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_clavierstactile)
);

-- 019 GestionVte (SaisieRemiseBanque): the bank and the customer of a deposited payment.
ALTER TABLE remisebanque ADD COLUMN IF NOT EXISTS no_banque bigint;
ALTER TABLE remisebanque ADD COLUMN IF NOT EXISTS no_membre bigint;

-- 019 GestionVte (TLotPlan, GestionLot, SaisiePlanLot): the lot plan's label; the stores a plan
-- applies to (TLotPlanMagasin, a link table).
ALTER TABLE lotplan ADD COLUMN IF NOT EXISTS libelle varchar;
CREATE TABLE IF NOT EXISTS lotplanmagasin (
  no_lotplan bigint NOT NULL,
  no_magasin bigint NOT NULL,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_lotplan, no_magasin)
);
-- Its upward relations: the server's link writes (InstInsLien) check the row on them.
ALTER TABLE lotplanmagasin ADD FOREIGN KEY (no_lotplan) REFERENCES lotplan (no_lotplan) ON DELETE CASCADE DEFERRABLE INITIALLY DEFERRED;
ALTER TABLE lotplanmagasin ADD FOREIGN KEY (no_magasin) REFERENCES magasin (no_magasin) ON DELETE CASCADE DEFERRABLE INITIALLY DEFERRED;
-- entsolmagasin's (017 TEntsolMagasin) likewise.
ALTER TABLE entsolmagasin ADD FOREIGN KEY (no_entsol) REFERENCES entsol (no_entsol) ON DELETE CASCADE DEFERRABLE INITIALLY DEFERRED;
ALTER TABLE entsolmagasin ADD FOREIGN KEY (no_magasin) REFERENCES magasin (no_magasin) ON DELETE CASCADE DEFERRABLE INITIALLY DEFERRED;

-- 019 GestionVte (TPromoGroup, TPromoUnite, SaisiePormo): a promotion group of a lot plan (its
-- label, percentage, unlimited flag, sales on sub-families / markdowns) and its units (quantity
-- and model filter as XML).
ALTER TABLE promogroup ADD COLUMN IF NOT EXISTS libelle varchar;
ALTER TABLE promogroup ADD COLUMN IF NOT EXISTS pourcentage numeric(9,4) DEFAULT 0;
ALTER TABLE promogroup ADD COLUMN IF NOT EXISTS isnonlimite boolean DEFAULT false;
ALTER TABLE promogroup ADD COLUMN IF NOT EXISTS vterfs boolean DEFAULT true;
ALTER TABLE promogroup ADD COLUMN IF NOT EXISTS solde boolean DEFAULT false;
CREATE TABLE IF NOT EXISTS promounite (
  no_promounite bigint NOT NULL,
  no_promogroup bigint,
  qte integer DEFAULT 1,
  filtrexml text,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_promounite)
);

-- 055 Inventaires (ListeInventaires, InventByModele) and 084 PreparationInventaire
-- (TacheCronPrepInv): an inventory's currency, adjustment movement, state (039
-- InventaireStates), the progress of its preparation and its totals (counted/computed stock and
-- their values); the models an inventory covers (invcritmod).
ALTER TABLE invent ADD COLUMN IF NOT EXISTS no_monnaies bigint;
ALTER TABLE invent ADD COLUMN IF NOT EXISTS no_entmvt bigint;
ALTER TABLE invent ADD COLUMN IF NOT EXISTS state integer DEFAULT 0;
ALTER TABLE invent ADD COLUMN IF NOT EXISTS date_derniere_prepa timestamp;
ALTER TABLE invent ADD COLUMN IF NOT EXISTS percentprepa integer DEFAULT 0;
ALTER TABLE invent ADD COLUMN IF NOT EXISTS tqsr integer DEFAULT 0;
ALTER TABLE invent ADD COLUMN IF NOT EXISTS tqsi integer DEFAULT 0;
ALTER TABLE invent ADD COLUMN IF NOT EXISTS tpqsr numeric(15,2) DEFAULT 0;
ALTER TABLE invent ADD COLUMN IF NOT EXISTS tpqsi numeric(15,2) DEFAULT 0;
CREATE TABLE IF NOT EXISTS invcritmod (
  no_invcritmod bigint NOT NULL,
  no_invent bigint,
  no_critmod bigint,
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_invcritmod)
);

-- The counters and totals that the code reads and never writes, kept by triggers (011 TechUtils'
-- data export disables the base's triggers; 017 AEntMvt, TEntCde leave the totals out of their
-- writes as computed fields). Each detail row adds its share when written and takes it back
-- when changed or deleted (084 InstSuppMouvement cancels a line by setting its quantities to 0).
-- article: stock = std + qlv + qrc - qrd - qvt (009 Detail: opening stock, receipts, transfers in
-- and out, sales; 014 AideArticle, 009 Critere, Ecoulement). qlv: the quantity of the movement
-- details (detmvt.qt_liv: receipts, returns below 0, adjustments, 084 MAJJournee's corrections)
-- of the kinds that move stock (flag_type up to 255, 039 TypeMvt: price and label requests from
-- 256; 084 PreparationInventaire); qrc / qrd: the transferred quantity (dettra.qt_t) into the
-- receiving article (articlec) / out of the sending one (articled); cde: what supplier orders
-- still wait for (detcde qt_cde - qt_liv - qt_ann, 014 AideArticle). qvt and qvs are the
-- server's (084 InstMajDetvte), qsm the alert stock's (087); std, qrev, qret and qloc are written
-- by nothing and stay 0. detmvt.flag_type: its movement's kind (079 ExportateurInvrpt35, 043
-- TacheHistorique). Totals (002 ListeREC, ListeCdeCs, 045 Echeancier, 056 SelectionTransfert,
-- 055 ListeInventaires): entmvt qt_liv, pa (purchase, excl. tax: qt_liv * pa, 074 JFacture) and
-- pv, ligmvt.pa; entcde qt_cde, qt_liv, qt_ann, pa, pv, patheo_liv and patheo_ann (the delivered
-- and cancelled quantities at the order's price), ligcde pa and patheo_ann; enttra qt_d, qt_t,
-- qt_a; invent tqsr, tqsi (computed and counted stock) and tpqsr, tpqsi (at pamp, as 055
-- InventByModele sums them); entvte ca_reel (the day's sales that 031 ManageObjectifs and 093
-- ListeVentes read as the store's achieved: its details' pvt - remise, out of quarantine, as 031
-- sums a salesperson's). Left, as the code does not say how they are derived: pvht (sale
-- excl. tax: nothing reads it, nor says how the second tax counts), critmod's n_art* counters
-- and first/last delivery dates (which articles, which movement kinds).
ALTER TABLE article ALTER COLUMN cde SET DEFAULT 0, ALTER COLUMN std SET DEFAULT 0, ALTER COLUMN qlv SET DEFAULT 0,
  ALTER COLUMN qrc SET DEFAULT 0, ALTER COLUMN qrd SET DEFAULT 0, ALTER COLUMN qvt SET DEFAULT 0, ALTER COLUMN qvs SET DEFAULT 0,
  ALTER COLUMN qsm SET DEFAULT 0, ALTER COLUMN qrev SET DEFAULT 0, ALTER COLUMN qloc SET DEFAULT 0, ALTER COLUMN qret SET DEFAULT 0;
ALTER TABLE entmvt ALTER COLUMN pa SET DEFAULT 0, ALTER COLUMN pv SET DEFAULT 0;
ALTER TABLE entcde ALTER COLUMN pa SET DEFAULT 0, ALTER COLUMN pv SET DEFAULT 0, ALTER COLUMN patheo_ann SET DEFAULT 0;
-- A detail row's share: taken back as it was (OLD), added as it is (NEW), by <table>_compte.
CREATE OR REPLACE FUNCTION compter() RETURNS trigger AS $$
BEGIN
  IF TG_OP <> 'INSERT' THEN EXECUTE format('SELECT %I($1, -1)', TG_TABLE_NAME || '_compte') USING OLD; END IF;
  IF TG_OP <> 'DELETE' THEN EXECUTE format('SELECT %I($1, 1)', TG_TABLE_NAME || '_compte') USING NEW; END IF;
  RETURN NULL;
END $$ LANGUAGE plpgsql;
CREATE OR REPLACE FUNCTION article_stock() RETURNS trigger AS $$
BEGIN
  NEW.stock := COALESCE(NEW.std, 0) + COALESCE(NEW.qlv, 0) + COALESCE(NEW.qrc, 0) - COALESCE(NEW.qrd, 0) - COALESCE(NEW.qvt, 0);
  RETURN NEW;
END $$ LANGUAGE plpgsql;
CREATE TRIGGER article_stock BEFORE INSERT OR UPDATE ON article FOR EACH ROW EXECUTE FUNCTION article_stock();

CREATE OR REPLACE FUNCTION detmvt_compte(d detmvt, s integer) RETURNS void AS $$
DECLARE q integer := s * COALESCE(d.qt_liv, 0);
BEGIN
  UPDATE ligmvt SET pa = COALESCE(pa, 0) + q * COALESCE(d.pa, 0) WHERE no_ligmvt = d.no_ligmvt;
  UPDATE entmvt SET qt_liv = COALESCE(qt_liv, 0) + q, pa = COALESCE(pa, 0) + q * COALESCE(d.pa, 0), pv = COALESCE(pv, 0) + q * COALESCE(d.pv, 0)
    WHERE no_entmvt = (SELECT no_entmvt FROM ligmvt WHERE no_ligmvt = d.no_ligmvt);
  IF COALESCE(d.flag_type, 0) <= 255 THEN
    UPDATE article SET qlv = COALESCE(qlv, 0) + q WHERE no_article = d.no_article;
  END IF;
END $$ LANGUAGE plpgsql;
CREATE OR REPLACE FUNCTION detmvt_type() RETURNS trigger AS $$
BEGIN
  NEW.flag_type := COALESCE((SELECT e.flag_type FROM ligmvt AS l JOIN entmvt AS e ON (e.no_entmvt = l.no_entmvt) WHERE l.no_ligmvt = NEW.no_ligmvt), NEW.flag_type);
  RETURN NEW;
END $$ LANGUAGE plpgsql;
CREATE TRIGGER detmvt_type BEFORE INSERT OR UPDATE ON detmvt FOR EACH ROW EXECUTE FUNCTION detmvt_type();
CREATE TRIGGER detmvt_compter AFTER INSERT OR UPDATE OR DELETE ON detmvt FOR EACH ROW EXECUTE FUNCTION compter();

CREATE OR REPLACE FUNCTION dettra_compte(d dettra, s integer) RETURNS void AS $$
BEGIN
  UPDATE article SET qrc = COALESCE(qrc, 0) + s * COALESCE(d.qt_t, 0) WHERE no_article = d.no_articlec;
  UPDATE article SET qrd = COALESCE(qrd, 0) + s * COALESCE(d.qt_t, 0) WHERE no_article = d.no_articled;
  UPDATE enttra SET qt_d = COALESCE(qt_d, 0) + s * COALESCE(d.qt_d, 0), qt_t = COALESCE(qt_t, 0) + s * COALESCE(d.qt_t, 0),
    qt_a = COALESCE(qt_a, 0) + s * COALESCE(d.qt_a, 0) WHERE no_enttra = (SELECT no_enttra FROM ligtra WHERE no_ligtra = d.no_ligtra);
END $$ LANGUAGE plpgsql;
CREATE TRIGGER dettra_compter AFTER INSERT OR UPDATE OR DELETE ON dettra FOR EACH ROW EXECUTE FUNCTION compter();

CREATE OR REPLACE FUNCTION detcde_compte(d detcde, s integer) RETURNS void AS $$
DECLARE c integer := s * COALESCE(d.qt_cde, 0); l integer := s * COALESCE(d.qt_liv, 0); a integer := s * COALESCE(d.qt_ann, 0);
BEGIN
  UPDATE article SET cde = COALESCE(cde, 0) + s * GREATEST(COALESCE(d.qt_cde, 0) - COALESCE(d.qt_liv, 0) - COALESCE(d.qt_ann, 0), 0)
    WHERE no_article = d.no_article;
  UPDATE ligcde SET pa = COALESCE(pa, 0) + c * COALESCE(d.pa, 0), patheo_ann = COALESCE(patheo_ann, 0) + a * COALESCE(d.pa, 0)
    WHERE no_ligcde = d.no_ligcde;
  UPDATE entcde SET qt_cde = COALESCE(qt_cde, 0) + c, qt_liv = COALESCE(qt_liv, 0) + l, qt_ann = COALESCE(qt_ann, 0) + a,
    pa = COALESCE(pa, 0) + c * COALESCE(d.pa, 0), pv = COALESCE(pv, 0) + c * COALESCE(d.pv, 0),
    patheo_liv = COALESCE(patheo_liv, 0) + l * COALESCE(d.pa, 0), patheo_ann = COALESCE(patheo_ann, 0) + a * COALESCE(d.pa, 0)
    WHERE no_entcde = (SELECT no_entcde FROM ligcde WHERE no_ligcde = d.no_ligcde);
END $$ LANGUAGE plpgsql;
CREATE TRIGGER detcde_compter AFTER INSERT OR UPDATE OR DELETE ON detcde FOR EACH ROW EXECUTE FUNCTION compter();

CREATE OR REPLACE FUNCTION invarticle_compte(i invarticle, s integer) RETURNS void AS $$
BEGIN
  UPDATE invent SET tqsr = COALESCE(tqsr, 0) + s * COALESCE(i.qsr, 0), tqsi = COALESCE(tqsi, 0) + s * COALESCE(i.qsi, 0),
    tpqsr = COALESCE(tpqsr, 0) + s * COALESCE(i.qsr, 0) * COALESCE(i.pamp, 0), tpqsi = COALESCE(tpqsi, 0) + s * COALESCE(i.qsi, 0) * COALESCE(i.pamp, 0)
    WHERE no_invent = i.no_invent;
END $$ LANGUAGE plpgsql;
CREATE TRIGGER invarticle_compter AFTER INSERT OR UPDATE OR DELETE ON invarticle FOR EACH ROW EXECUTE FUNCTION compter();

CREATE OR REPLACE FUNCTION detvte_compte(d detvte, s integer) RETURNS void AS $$
BEGIN
  IF d.quarantaine = 0 THEN
    UPDATE entvte SET ca_reel = COALESCE(ca_reel, 0) + s * (COALESCE(d.pvt, 0) - COALESCE(d.remise, 0))
      WHERE no_entvte = (SELECT no_entvte FROM ligvte WHERE no_ligvte = d.no_ligvte);
  END IF;
END $$ LANGUAGE plpgsql;
CREATE TRIGGER detvte_compter AFTER INSERT OR UPDATE OR DELETE ON detvte FOR EACH ROW EXECUTE FUNCTION compter();

-- A sale's payment on a prepaid card (modreg.no_cp_carte, 093 OVentes) moves the card's value:
-- a payment with the card takes its amount off, a negative one (the card sold or reloaded at
-- the till: the line at 0, the card's amount as a negative payment) puts it on. The sale writes
-- only the bonus itself (017 TLigVte: a card sold takes RecalculValeur(amount) + rg, a reload
-- RecalculValeur(-rg) + rg) and reads a sale back by adding its payments to the cards
-- (_ReCalculMaxCarteInterne).
CREATE OR REPLACE FUNCTION modreg_compte(d modreg, s integer) RETURNS void AS $$
BEGIN
  IF d.quarantaine = 0 THEN
    UPDATE cp_carte SET valeur = COALESCE(valeur, 0) - s * COALESCE(d.rg, 0) WHERE no_cp_carte = d.no_cp_carte;
  END IF;
END $$ LANGUAGE plpgsql;
CREATE TRIGGER modreg_compter AFTER INSERT OR UPDATE OR DELETE ON modreg FOR EACH ROW EXECUTE FUNCTION compter();

-- 064 iCatalog: the web site record (WebsiteModif, GestionBase Add/Update.SiteInternet), the
-- site templates (TemplatesList, GestionBase Add/Update.Template), the order tag of the web-order
-- list (ListeCdeInternet) and the per-site web data of the setup records (ExtensionInternet*:
-- si_<table> keyed by no_si_<table>, the record no_<table> and the site).
ALTER TABLE si_site ADD COLUMN IF NOT EXISTS no_si_template bigint;
ALTER TABLE si_site ADD COLUMN IF NOT EXISTS lang_iso varchar DEFAULT 'fr';
ALTER TABLE si_site ADD COLUMN IF NOT EXISTS description varchar DEFAULT '';
ALTER TABLE si_site ADD COLUMN IF NOT EXISTS keywords varchar DEFAULT '';
ALTER TABLE si_site ADD COLUMN IF NOT EXISTS closed integer DEFAULT 0;
ALTER TABLE si_site ADD COLUMN IF NOT EXISTS no_sequencephoto bigint;
ALTER TABLE si_site ADD COLUMN IF NOT EXISTS newproducts_days integer DEFAULT 0;
ALTER TABLE si_site ADD COLUMN IF NOT EXISTS contact_mail varchar DEFAULT '';
ALTER TABLE si_site ADD COLUMN IF NOT EXISTS payment_config text DEFAULT '';
CREATE TABLE IF NOT EXISTS si_template (
  no_si_template bigint NOT NULL,
  libelle varchar DEFAULT '',
  domain_name varchar DEFAULT '',
  path varchar DEFAULT '',
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_si_template)
);
ALTER TABLE si_entcdecli ADD COLUMN IF NOT EXISTS tag varchar DEFAULT '';
ALTER TABLE si_modele ADD COLUMN IF NOT EXISTS description varchar DEFAULT '';
ALTER TABLE si_modele ADD COLUMN IF NOT EXISTS home_rating integer DEFAULT 0;
ALTER TABLE si_modele ADD COLUMN IF NOT EXISTS summary varchar DEFAULT '';
ALTER TABLE si_critmod ADD COLUMN IF NOT EXISTS description varchar DEFAULT '';
ALTER TABLE si_critmod ADD COLUMN IF NOT EXISTS published integer DEFAULT 0;
ALTER TABLE si_critmod ADD COLUMN IF NOT EXISTS flags integer DEFAULT 0;
ALTER TABLE si_critmod ADD COLUMN IF NOT EXISTS date_first_publish timestamp;
ALTER TABLE si_critmod ADD COLUMN IF NOT EXISTS new_until timestamp;
CREATE TABLE IF NOT EXISTS si_marque (
  no_si_marque bigint NOT NULL, no_marque bigint, no_si_site bigint, libelle varchar DEFAULT '',
  description varchar DEFAULT '', no_sequencephoto bigint, summary varchar DEFAULT '',
  description2 varchar DEFAULT '', smart_url varchar DEFAULT '', quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_si_marque)
);
CREATE TABLE IF NOT EXISTS si_magasin (
  no_si_magasin bigint NOT NULL, no_magasin bigint, no_si_site bigint, libelle varchar DEFAULT '',
  description varchar DEFAULT '', no_sequencephoto bigint, published integer DEFAULT 0,
  quarantaine integer NOT NULL DEFAULT 0, PRIMARY KEY (no_si_magasin)
);
CREATE TABLE IF NOT EXISTS si_theme (
  no_si_theme bigint NOT NULL, no_theme bigint, no_si_site bigint, libelle varchar DEFAULT '',
  description varchar DEFAULT '', no_sequencephoto bigint, summary varchar DEFAULT '',
  smart_url varchar DEFAULT '', quarantaine integer NOT NULL DEFAULT 0, PRIMARY KEY (no_si_theme)
);
CREATE TABLE IF NOT EXISTS si_rayon (
  no_si_rayon bigint NOT NULL, no_rayon bigint, no_si_site bigint, libelle varchar DEFAULT '',
  description varchar DEFAULT '', no_sequencephoto bigint, summary varchar DEFAULT '',
  ordre integer DEFAULT 0, smart_url varchar DEFAULT '', quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_si_rayon)
);
CREATE TABLE IF NOT EXISTS si_famille (
  no_si_famille bigint NOT NULL, no_famille bigint, no_si_site bigint, libelle varchar DEFAULT '',
  description varchar DEFAULT '', no_sequencephoto bigint, summary varchar DEFAULT '',
  ordre integer DEFAULT 0, smart_url varchar DEFAULT '', quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_si_famille)
);
CREATE TABLE IF NOT EXISTS si_sous_famille (
  no_si_sous_famille bigint NOT NULL, no_sous_famille bigint, no_si_site bigint, libelle varchar DEFAULT '',
  description varchar DEFAULT '', no_sequencephoto bigint, summary varchar DEFAULT '',
  ordre integer DEFAULT 0, smart_url varchar DEFAULT '', quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_si_sous_famille)
);
CREATE TABLE IF NOT EXISTS si_categorie1 (
  no_si_categorie1 bigint NOT NULL, no_categorie1 bigint, no_si_site bigint, libelle varchar DEFAULT '',
  description varchar DEFAULT '', no_sequencephoto bigint, summary varchar DEFAULT '',
  smart_url varchar DEFAULT '', quarantaine integer NOT NULL DEFAULT 0, PRIMARY KEY (no_si_categorie1)
);
CREATE TABLE IF NOT EXISTS si_categorie2 (
  no_si_categorie2 bigint NOT NULL, no_categorie2 bigint, no_si_site bigint, libelle varchar DEFAULT '',
  description varchar DEFAULT '', no_sequencephoto bigint, summary varchar DEFAULT '',
  smart_url varchar DEFAULT '', quarantaine integer NOT NULL DEFAULT 0, PRIMARY KEY (no_si_categorie2)
);
CREATE TABLE IF NOT EXISTS si_categorie3 (
  no_si_categorie3 bigint NOT NULL, no_categorie3 bigint, no_si_site bigint, libelle varchar DEFAULT '',
  description varchar DEFAULT '', no_sequencephoto bigint, summary varchar DEFAULT '',
  smart_url varchar DEFAULT '', quarantaine integer NOT NULL DEFAULT 0, PRIMARY KEY (no_si_categorie3)
);
CREATE TABLE IF NOT EXISTS si_categorie4 (
  no_si_categorie4 bigint NOT NULL, no_categorie4 bigint, no_si_site bigint, libelle varchar DEFAULT '',
  description varchar DEFAULT '', no_sequencephoto bigint, summary varchar DEFAULT '',
  smart_url varchar DEFAULT '', quarantaine integer NOT NULL DEFAULT 0, PRIMARY KEY (no_si_categorie4)
);

-- 093 Ventes (FinJournee: "SELECT controlevente(no_entvte)", stored in entvte.controle at the end
-- of day and listed by 072 TacheCronControleVentes when not empty): the debits of the day, not
-- pending (flag bit 1), whose lines (pvt - remise) differ from their payments (modreg.rg); ''
-- when every debit balances.
CREATE OR REPLACE FUNCTION controlevente(bigint) RETURNS text AS $$
  SELECT COALESCE(string_agg('Débit ' || x.n_debit || ' : ventes ' || x.ventes || ', règlements ' || x.reglements, E'\n' ORDER BY x.n_debit), '')
  FROM (SELECT l.n_debit,
               COALESCE((SELECT SUM(COALESCE(d.pvt, 0) - COALESCE(d.remise, 0)) FROM detvte AS d WHERE d.no_ligvte = l.no_ligvte AND d.quarantaine = 0), 0) AS ventes,
               COALESCE((SELECT SUM(COALESCE(r.rg, 0)) FROM modreg AS r WHERE r.no_ligvte = l.no_ligvte AND r.quarantaine = 0), 0) AS reglements
        FROM ligvte AS l
        WHERE l.no_entvte = $1 AND l.quarantaine = 0 AND (COALESCE(l.flag, 0) & 1) = 0) AS x
  WHERE x.ventes <> x.reglements
$$ LANGUAGE sql STABLE;
ALTER TABLE si_transporteur ADD COLUMN IF NOT EXISTS description varchar DEFAULT '';

-- 034 Clients / 075 PlancheEtiquettes (customer label sheets), 037 QueriesJoin, 077 sydaZo: one
-- row per member with the address its labels and orders take, joined to membre only (039
-- DescriptionChamps). Billing: the household's main address (familleclient.no_adresses, the one
-- ClientsModif writes); delivery: the member's first delivery address (TypeAdresses.Livraison = 1),
-- else the main address. pays is the country's name.
CREATE OR REPLACE VIEW _view_u_adresses_facturation AS
  SELECT m.no_membre, a.no_adresses, a.libelle, a.raisonsociale, a.adresse1, a.adresse2, a.adresse3,
         a.code_postal, a.ville, p.pays, a.tel1, a.fax, COALESCE(a.quarantaine, 0) AS quarantaine
  FROM membre AS m LEFT JOIN familleclient AS f ON (f.no_familleclient = m.no_familleclient)
    LEFT JOIN adresses AS a ON (a.no_adresses = f.no_adresses) LEFT JOIN pays AS p ON (p.no_pays = a.no_pays);
CREATE OR REPLACE VIEW _view_u_adresses_livraison AS
  SELECT m.no_membre, a.no_adresses, a.libelle, a.raisonsociale, a.adresse1, a.adresse2, a.adresse3,
         a.code_postal, a.ville, p.pays, a.tel1, a.fax, COALESCE(a.quarantaine, 0) AS quarantaine
  FROM membre AS m LEFT JOIN familleclient AS f ON (f.no_familleclient = m.no_familleclient)
    LEFT JOIN adresses AS a ON (a.no_adresses = COALESCE((SELECT MIN(l.no_adresses) FROM adresses AS l
      WHERE l.no_membre = m.no_membre AND l.typeadresse = 1 AND l.quarantaine = 0), f.no_adresses))
    LEFT JOIN pays AS p ON (p.no_pays = a.no_pays);

-- 040 evleNex TacheRalvemex (SED export of transfers: the transfers not cancelled)
ALTER TABLE enttra ADD COLUMN IF NOT EXISTS annulation boolean DEFAULT false;
-- 040 evleNex TacheRalvemex (SED export of customer orders: the relay point of the delivery)
ALTER TABLE si_entcdecli ADD COLUMN IF NOT EXISTS refrelais varchar DEFAULT '';

-- 093 Ventes (ListeVentes: the debits of a day read their detail and update counts, as entvte's)
ALTER TABLE ligvte ADD COLUMN IF NOT EXISTS n_detail integer DEFAULT 0;
ALTER TABLE ligvte ADD COLUMN IF NOT EXISTS n_maj integer DEFAULT 0;
-- 093 Ventes (RBAvengle: the payment modes counted in the blind deposit)
ALTER TABLE reglement ADD COLUMN IF NOT EXISTS remiseaveugle boolean DEFAULT false;

-- 093 Ventes (OVentes.DebutDeLaVente, RepGestionBase.TListePC/TPC/TLigPC): named lists of PCs
-- whose lines give a value per PC code (the "Boutique des débits TP" sector of the till)
CREATE TABLE IF NOT EXISTS listepc (
  no_listepc bigint NOT NULL,
  nomlistepc varchar DEFAULT '',
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_listepc)
);
CREATE TABLE IF NOT EXISTS pc (
  no_pc bigint NOT NULL,
  nompc varchar DEFAULT '',
  quarantaine integer NOT NULL DEFAULT 0,
  PRIMARY KEY (no_pc)
);
CREATE TABLE IF NOT EXISTS ligpc (
  no_listepc bigint NOT NULL,
  codepc varchar NOT NULL,
  valeur varchar DEFAULT '',
  PRIMARY KEY (no_listepc, codepc)
);
-- 093 Ventes (OVentes.DebutDeLaVente: the cashier's commission status, 'O' or 'N', read from the
-- salesperson's row by code; 'N' for a code that no salesperson holds)
ALTER TABLE vendeur ADD COLUMN IF NOT EXISTS commissionne char(1) NOT NULL DEFAULT 'N';
CREATE OR REPLACE FUNCTION usp_plr_getvendeurcommisionne(codevendeur varchar) RETURNS char AS $$
  SELECT COALESCE((SELECT v.commissionne FROM vendeur AS v WHERE v.code_vendeur::varchar = codevendeur AND v.quarantaine = 0 LIMIT 1), 'N')::char;
$$ LANGUAGE sql;
-- 093 Ventes (an order paid at the till, 017 TLigVteCdeCli): the order-sale link row is an
-- InstInsLien (084 InstMajCdeCli), checked on the table's foreign keys, which also give it the
-- numbers of the sale line written with it; an order may be paid over several sales.
ALTER TABLE ligvtecdecli ADD FOREIGN KEY (no_si_entcdecli) REFERENCES si_entcdecli (no_si_entcdecli) ON DELETE CASCADE DEFERRABLE INITIALLY DEFERRED;
ALTER TABLE ligvtecdecli ADD FOREIGN KEY (no_ligvte) REFERENCES ligvte (no_ligvte) ON DELETE CASCADE DEFERRABLE INITIALLY DEFERRED;

-- 077 sydaZo (CommandeClient.LinkVte, Colis: the web sale of an order or a parcel) and 064
-- AddReglement: the payment modes they take by number (TReglement.CreateOnReglement), keys on
-- NUR 0 as db/mr_element.sql's: 16384 the order's discount (Remise), 376832 the deposit an order's
-- payments make or a parcel's overpayment leaves (Acompte, negative), 393216 the deposit a parcel
-- or a refund takes back (Acompte, positive).
INSERT INTO reglement (no_reglement, libelle, libellecourt, flag) VALUES
 (16384, 'Remise commande internet', 'REM WEB', 524288 | 1),
 (376832, 'Acompte commande internet', 'ACPT WEB', 4718592 | 2),
 (393216, 'Reprise acompte commande internet', 'RACPT WEB', 4718592 | 1)
ON CONFLICT (no_reglement) DO NOTHING;
-- 093 Ventes (the till): the payment modes it takes by behaviour (TReglement.CreateOnCR on the
-- Type_Reglement field, 039 ComportementReglement) and that Taxes et Monnaies|Modes de règlement
-- (004 ParamModeReglModif: Normal, CarteCredit or Devise only) cannot make.
-- OVentes.DebutDeLaVente: Espece (cash, takes the amount due), Cheque, CarteCredit (takes the amount due),
-- RENDU_ESPECES (change, takes what is overpaid: a negative Espece, out of the drawer's cash),
-- ARRONDI_ESPECES, CarteInterne (prepaid cards, sold and paid with), RemiseAuto (a set promotion's
-- discount, which 019 Promo.ValidePromo puts itself: no code typed) and the Fin mode (Commande
-- field) without which no till opens;
-- OVentes.AfficheDebit: Avoir with Positif and Avoir with Negatif (credit notes); OVentes.AddBon: per
-- voucher type of Ventes|Bons, the mode of its BonRetour_ModeDéjàUtilisé_* type with Vente
-- (Acompte, Bon retour and Bon de réduction: type 0 with Vente). type_reg is the code typed at the
-- till, in lower case as that window writes it and 067 QueVeuxTu looks it up. Keys on NUR 0 as
-- above; 077's web payments (SOAPRequestUseCC) take cash, card and cheque by these numbers (98304,
-- 114688, 163840) and keep 32768 and 196608 for theirs.
INSERT INTO reglement (no_reglement, type_reg, libelle, libellecourt, flag) VALUES
 (49152, 're', 'Rendu espèces', 'Rendu', 2097152 | 2),
 (65536, 'ar', 'Arrondi espèces', 'Arrondi', 72876032),
 (81920, 'ft', 'Fin de transaction', '', 268435456),
 (98304, 'es', 'Espèces', 'Espèces', 2097152 | 1),
 (114688, 'cb', 'Carte bancaire', 'Carte', 3145728 | 1),
 (131072, 'cp', 'Carte pré-payée', 'Carte pré-payée', 8912896),
 (147456, 'av', 'Avoir', 'Avoir', 3670016 | 1),
 (163840, 'ch', 'Chèque', 'Chèque', 2621440),
 (180224, 'avr', 'Avoir rendu', 'Avoir rendu', 3670016 | 2),
 (212992, 'bc', 'Bon cadeau', 'Bon cadeau', 77070336 | 65536),
 (229376, 'cc', 'Chèque cadeau', 'Chèque cadeau', 82313216 | 65536),
 (245760, 'bar', 'Bon d''arrhes', 'Arrhes', 79691776 | 65536),
 (262144, 'bav', 'Bon d''avoir', 'Bon avoir', 82837504 | 65536),
 (278528, 'tr', 'Ticket restaurant', 'Ticket resto', 83361792 | 65536),
 (294912, 'bon', 'Bon', 'Bon', 65536),
 (311296, '', 'Remise automatique', 'Remise auto', 7864320 | 1)
ON CONFLICT (no_reglement) DO NOTHING;


-- 077 IPSIO (ipsPushToServer, ipsPushers): the tables pushed to the web sites number their new and
-- changed rows. A row written (but for its number) goes back to ipsrev 0, which the push numbers
-- (IPS_REVMAX_<TABLE> in internaldatas) and sends; a row of a site's own table (si_critmod,
-- si_modele...) puts its back-office row back to 0, and a published model's articles with it.
CREATE OR REPLACE FUNCTION ipsrev_raz() RETURNS trigger AS $$
BEGIN
  IF NEW.ipsrev = OLD.ipsrev THEN NEW.ipsrev := 0; END IF;
  RETURN NEW;
END $$ LANGUAGE plpgsql;
CREATE OR REPLACE FUNCTION ipsrev_raz_lien() RETURNS trigger AS $$
BEGIN
  EXECUTE format('UPDATE %I SET ipsrev = 0 WHERE %I = $1', TG_ARGV[0], TG_ARGV[1]) USING (to_jsonb(NEW) ->> TG_ARGV[1])::bigint;
  RETURN NULL;
END $$ LANGUAGE plpgsql;
CREATE TABLE IF NOT EXISTS si_alias_redirection (
  no_si_alias_redirection bigint NOT NULL, url_source varchar DEFAULT '', url_destination varchar DEFAULT '',
  date_redirection timestamp, quarantaine integer NOT NULL DEFAULT 0, PRIMARY KEY (no_si_alias_redirection)
);
DO $$
DECLARE t text;
BEGIN
  FOREACH t IN ARRAY ARRAY['si_site', 'pays', 'photo', 'sequencephoto', 'si_alias_redirection', 'magasin', 'collection',
    'categorie1', 'categorie2', 'categorie3', 'categorie4', 'rayon', 'famille', 'sous_famille', 'marque', 'groupetheme',
    'theme', 'modele', 'niveau1', 'niveau2', 'niveau3', 'niveau4', 'critmod', 'grille_taille', 'libtaille', 'article',
    'entsol', 'prix_solde', 'membre', 'adresses', 'bon', 'si_transporteur', 'si_entcdecli', 'si_detcdecli', 'si_modreg',
    'si_colis', 'si_colisdet', 'si_grille_fports', 'si_det_fports', 'si_userrating'] LOOP
    EXECUTE format('ALTER TABLE %I ADD COLUMN IF NOT EXISTS ipsrev bigint NOT NULL DEFAULT 0', t);
    EXECUTE format('CREATE TRIGGER ipsrev BEFORE UPDATE ON %I FOR EACH ROW EXECUTE FUNCTION ipsrev_raz()', t);
  END LOOP;
  FOREACH t IN ARRAY ARRAY['rayon', 'categorie1', 'categorie2', 'categorie3', 'categorie4', 'critmod', 'famille', 'magasin',
    'marque', 'modele', 'sous_famille', 'theme'] LOOP
    EXECUTE format('CREATE TRIGGER ipsrev AFTER INSERT OR UPDATE ON %I FOR EACH ROW EXECUTE FUNCTION ipsrev_raz_lien(%L, %L)', 'si_' || t, t, 'no_' || t);
  END LOOP;
END $$;
CREATE TRIGGER ipsrev_article AFTER INSERT OR UPDATE ON si_critmod FOR EACH ROW EXECUTE FUNCTION ipsrev_raz_lien('article', 'no_critmod');
ALTER TABLE si_critmod ADD COLUMN IF NOT EXISTS summary varchar DEFAULT '';
-- ipsPusherArticle: the articles of the same model and size as the given ones, in every store;
-- ipsPusherClient: a date from its text.
CREATE OR REPLACE FUNCTION articlesconnexes(bigint[]) RETURNS SETOF bigint AS $$
  SELECT a.no_article FROM article AS a JOIN article AS b ON (b.no_critmod = a.no_critmod AND b.no_libtaille = a.no_libtaille)
  WHERE b.no_article = ANY($1);
$$ LANGUAGE sql;
CREATE OR REPLACE FUNCTION converttodate(text) RETURNS date AS $$ SELECT $1::date; $$ LANGUAGE sql;
-- ipsPusherOrder: an order's year (date_cde_year), which the pushed orders are taken by.
CREATE OR REPLACE FUNCTION si_entcdecli_annee() RETURNS trigger AS $$
BEGIN
  NEW.date_cde_year := EXTRACT(YEAR FROM NEW.date_cde);
  RETURN NEW;
END $$ LANGUAGE plpgsql;
CREATE TRIGGER si_entcdecli_annee BEFORE INSERT OR UPDATE ON si_entcdecli FOR EACH ROW EXECUTE FUNCTION si_entcdecli_annee();

-- 037 ManagedReports joins an analysis's tables along the foreign keys: the schedules' edition of
-- 045 (ListeEcheanciers' Editer, db/mr_element.sql) takes the instalments with their schedule.
ALTER TABLE ligech ADD FOREIGN KEY (no_entech) REFERENCES entech (no_entech) DEFERRABLE INITIALLY DEFERRED;
-- 075 PlancheEtiquettes: the labels' sort (SortEtiquettesStock: the criterion's levels, the
-- article's size, the model's brand and RFS) and the returned articles' labels (a sale's detail
-- with its line, then its sale and store).
ALTER TABLE critmod ADD FOREIGN KEY (no_niveau1) REFERENCES niveau1 (no_niveau1) DEFERRABLE INITIALLY DEFERRED;
ALTER TABLE critmod ADD FOREIGN KEY (no_niveau2) REFERENCES niveau2 (no_niveau2) DEFERRABLE INITIALLY DEFERRED;
ALTER TABLE critmod ADD FOREIGN KEY (no_niveau3) REFERENCES niveau3 (no_niveau3) DEFERRABLE INITIALLY DEFERRED;
ALTER TABLE critmod ADD FOREIGN KEY (no_niveau4) REFERENCES niveau4 (no_niveau4) DEFERRABLE INITIALLY DEFERRED;
ALTER TABLE article ADD FOREIGN KEY (no_libtaille) REFERENCES libtaille (no_libtaille) DEFERRABLE INITIALLY DEFERRED;
ALTER TABLE modele ADD FOREIGN KEY (no_marque) REFERENCES marque (no_marque) DEFERRABLE INITIALLY DEFERRED;
ALTER TABLE modele ADD FOREIGN KEY (no_sous_famille) REFERENCES sous_famille (no_sous_famille) DEFERRABLE INITIALLY DEFERRED;
ALTER TABLE detvte ADD FOREIGN KEY (no_ligvte) REFERENCES ligvte (no_ligvte) DEFERRABLE INITIALLY DEFERRED;
-- A sales analysis by model or size: a sale's detail with the criterion and the article it sold (the
-- till's TDetVte, NULL for a sale by sub-family).
ALTER TABLE detvte ADD FOREIGN KEY (no_critmod) REFERENCES critmod (no_critmod) DEFERRABLE INITIALLY DEFERRED;
ALTER TABLE detvte ADD FOREIGN KEY (no_article) REFERENCES article (no_article) DEFERRABLE INITIALLY DEFERRED;
-- 069 ListeMailing (Rendement, Rendement CP: FROM _view_d_entmail_achat, filter Mailing on its
-- no_entmail): one row per member of a campaign (climailing) with his billing postal code and
-- what he bought from the mailing's dispatch to the evening of its closing (or since the
-- dispatch while it is open), as MailingCloture counts the returns from achats: acheteur 1 if
-- he bought, the quantity and the amount.
CREATE OR REPLACE VIEW _view_d_entmail_achat AS
  SELECT cl.no_entmail, cl.no_membre, MIN(ad.code_postal) AS code_postal,
         CASE WHEN COUNT(a.no_achats) > 0 THEN 1 ELSE 0 END AS acheteur,
         COALESCE(SUM(a.qt_vte), 0) AS qt_vte, COALESCE(SUM(a.pvt), 0) AS pvt
  FROM climailing AS cl INNER JOIN entmail AS ma ON (ma.no_entmail = cl.no_entmail)
    LEFT JOIN _view_u_adresses_facturation AS ad ON (ad.no_membre = cl.no_membre)
    LEFT JOIN achats AS a ON (a.no_membre = cl.no_membre AND a.date_vte >= ma.date_exp
      AND (ma.date_clo IS NULL OR a.date_vte < ma.date_clo + interval '1 day'))
  WHERE cl.quarantaine = 0
  GROUP BY cl.no_entmail, cl.no_membre;


-- 093 Ventes (OVentes.VerifieEtCloture, the closing check of the till's end of day and of the
-- sales list's utilities): the days (entvte) by No_Interne, No_Caisse, No_Magasin, Date_Vente,
-- DebitEnAttente and Clos, kept from what the till writes: the key, the till, the date, the
-- closing (cloture: 1) and a debit on hold in the day (ligvte flag bit 1, out of quarantine).
-- The check's local server is the least ID of the tills (lclcais: each till of a store, by its
-- first day's key, as that day is written) and of the salespersons (vendeur: its key).
CREATE TABLE IF NOT EXISTS lclcais (
  id bigint NOT NULL,
  no_magasin bigint,
  caisse smallint,
  PRIMARY KEY (id)
);
ALTER TABLE entvte ADD COLUMN IF NOT EXISTS no_interne bigint;
ALTER TABLE entvte ADD COLUMN IF NOT EXISTS no_caisse varchar;
ALTER TABLE entvte ADD COLUMN IF NOT EXISTS date_vente timestamp;
ALTER TABLE entvte ADD COLUMN IF NOT EXISTS debitenattente boolean NOT NULL DEFAULT false;
ALTER TABLE entvte ADD COLUMN IF NOT EXISTS clos integer NOT NULL DEFAULT 0;
CREATE OR REPLACE FUNCTION entvte_cloture() RETURNS trigger AS $$
BEGIN
  NEW.no_interne := NEW.no_entvte;
  NEW.no_caisse := NEW.caisse;
  NEW.date_vente := NEW.date_vte;
  NEW.clos := CASE WHEN NEW.cloture THEN 1 ELSE 0 END;
  IF TG_OP = 'INSERT' THEN
    INSERT INTO lclcais (id, no_magasin, caisse) SELECT NEW.no_entvte, NEW.no_magasin, NEW.caisse
      WHERE NOT EXISTS (SELECT 1 FROM lclcais AS t WHERE t.no_magasin IS NOT DISTINCT FROM NEW.no_magasin AND t.caisse IS NOT DISTINCT FROM NEW.caisse);
  END IF;
  RETURN NEW;
END $$ LANGUAGE plpgsql;
CREATE TRIGGER entvte_cloture BEFORE INSERT OR UPDATE ON entvte FOR EACH ROW EXECUTE FUNCTION entvte_cloture();
CREATE OR REPLACE FUNCTION ligvte_enattente() RETURNS trigger AS $$
BEGIN
  UPDATE entvte AS e SET debitenattente = EXISTS (SELECT 1 FROM ligvte AS l
      WHERE l.no_entvte = e.no_entvte AND (COALESCE(l.flag, 0) & 1) = 1 AND l.quarantaine = 0)
    WHERE e.no_entvte IN (OLD.no_entvte, NEW.no_entvte);
  RETURN NULL;
END $$ LANGUAGE plpgsql;
CREATE TRIGGER ligvte_enattente AFTER INSERT OR UPDATE OR DELETE ON ligvte FOR EACH ROW EXECUTE FUNCTION ligvte_enattente();
ALTER TABLE vendeur ADD COLUMN IF NOT EXISTS id bigint;
CREATE OR REPLACE FUNCTION vendeur_id() RETURNS trigger AS $$
BEGIN
  NEW.id := NEW.no_vendeur;
  RETURN NEW;
END $$ LANGUAGE plpgsql;
CREATE TRIGGER vendeur_id BEFORE INSERT OR UPDATE ON vendeur FOR EACH ROW EXECUTE FUNCTION vendeur_id();

-- 067 QueVeuxTu (the till's text search of a customer, of a model) and 030 AvRecherche (the
-- customer boxes' pre-search on re_client: 093 AideClient, 014 AddinfoCarte and ModifReservation,
-- 064 ChoixSiteInternet) take each typed word, lower case as they lower the typed text, as the
-- start of a search word (champ LIKE 'word%'). The words are kept from what the program writes:
-- a member's, those of his name (nom, prenom); a criterion's, those of its model's label and its
-- own; none for a member, criterion or model in quarantine (076 FusionClient3 deletes a merged
-- member's). A word's key is its owner's times 1000 plus its rank.
CREATE OR REPLACE FUNCTION mots_recherche(text) RETURNS TABLE (rang bigint, mot text) AS $$
  SELECT row_number() OVER (ORDER BY x.m), x.m
  FROM (SELECT DISTINCT m FROM regexp_split_to_table(lower($1), '\s+') AS m WHERE m <> '') AS x LIMIT 999
$$ LANGUAGE sql IMMUTABLE;
CREATE OR REPLACE FUNCTION re_client_ecrire() RETURNS trigger AS $$
BEGIN
  DELETE FROM re_client WHERE no_membre IN (OLD.no_membre, NEW.no_membre);
  INSERT INTO re_client (no_re_client, no_membre, champ)
    SELECT NEW.no_membre * 1000 + w.rang, NEW.no_membre, w.mot FROM mots_recherche(concat_ws(' ', NEW.nom, NEW.prenom)) AS w
    WHERE NEW.quarantaine = 0;
  RETURN NULL;
END $$ LANGUAGE plpgsql;
CREATE TRIGGER re_client_ecrire AFTER INSERT OR UPDATE OF no_membre, nom, prenom, quarantaine OR DELETE ON membre
  FOR EACH ROW EXECUTE FUNCTION re_client_ecrire();
CREATE OR REPLACE FUNCTION re_critmod_mots(bigint[]) RETURNS void AS $$
  DELETE FROM re_critmod WHERE no_critmod = ANY($1);
  INSERT INTO re_critmod (no_re_critmod, no_critmod, champ)
    SELECT c.no_critmod * 1000 + w.rang, c.no_critmod, w.mot
    FROM critmod AS c LEFT JOIN modele AS m ON (m.no_modele = c.no_modele), mots_recherche(concat_ws(' ', m.libelle, c.libelle)) AS w
    WHERE c.no_critmod = ANY($1) AND c.quarantaine = 0 AND COALESCE(m.quarantaine, 0) = 0;
$$ LANGUAGE sql;
CREATE OR REPLACE FUNCTION re_critmod_ecrire() RETURNS trigger AS $$
BEGIN
  IF TG_TABLE_NAME = 'critmod' THEN
    PERFORM re_critmod_mots(ARRAY[OLD.no_critmod, NEW.no_critmod]);
  ELSE
    PERFORM re_critmod_mots(ARRAY(SELECT c.no_critmod FROM critmod AS c WHERE c.no_modele IN (OLD.no_modele, NEW.no_modele)));
  END IF;
  RETURN NULL;
END $$ LANGUAGE plpgsql;
CREATE TRIGGER re_critmod_ecrire AFTER INSERT OR UPDATE OF no_critmod, no_modele, libelle, quarantaine OR DELETE ON critmod
  FOR EACH ROW EXECUTE FUNCTION re_critmod_ecrire();
CREATE TRIGGER re_critmod_ecrire AFTER INSERT OR UPDATE OF no_modele, libelle, quarantaine OR DELETE ON modele
  FOR EACH ROW EXECUTE FUNCTION re_critmod_ecrire();
