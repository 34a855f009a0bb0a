-- Part of the SQL Server stand-in: what the T-SQL of Constancias_SIAE needs in PostgreSQL and has no
-- rewrite for. Run by start.sh as the cluster's superuser in the new database.
CREATE SCHEMA IF NOT EXISTS dbo;
ALTER DATABASE :"db" SET search_path = dbo, public;
ALTER SCHEMA dbo OWNER TO :"user";

CREATE FUNCTION dbo.getdate() RETURNS timestamp(3) LANGUAGE sql STABLE AS 'SELECT localtimestamp(3)';

-- String + string is concatenation, and NULL on either side gives NULL.
CREATE FUNCTION dbo.tsql_concat(text, text) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT $1 || $2';
CREATE OPERATOR dbo.+ (LEFTARG = text, RIGHTARG = text, FUNCTION = dbo.tsql_concat);

-- A bit column compared with a number; a number stored in a bit column.
CREATE FUNCTION dbo.bit_eq(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 = ($2 <> 0)';
CREATE OPERATOR dbo.= (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = dbo.bit_eq);
UPDATE pg_cast SET castcontext = 'a' WHERE castsource = 'integer'::regtype AND casttarget = 'boolean'::regtype;

-- CONVERT(type, value[, style]); 103 is dd/mm/yyyy, 111 is yyyy/mm/dd.
CREATE FUNCTION dbo.convert_varchar(v timestamp, style integer DEFAULT 0) RETURNS text LANGUAGE sql IMMUTABLE AS
$$SELECT CASE style WHEN 103 THEN to_char(v, 'DD/MM/YYYY') WHEN 111 THEN to_char(v, 'YYYY/MM/DD')
  WHEN 108 THEN to_char(v, 'HH24:MI:SS') ELSE to_char(v, 'Mon DD YYYY HH12:MIAM') END$$;
CREATE FUNCTION dbo.convert_varchar(v anynonarray) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT v::text';
CREATE FUNCTION dbo.convert_varchar(v text, style integer) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT v';
CREATE FUNCTION dbo.convert_char(v timestamp, style integer DEFAULT 0) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT dbo.convert_varchar(v, style)';
CREATE FUNCTION dbo.convert_char(v anynonarray) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT v::text';
CREATE FUNCTION dbo.convert_int(v boolean) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT v::integer';
CREATE FUNCTION dbo.convert_int(v double precision) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT trunc(v)::integer';
CREATE FUNCTION dbo.convert_int(v text) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT trunc(v::numeric)::integer';
CREATE FUNCTION dbo.convert_bigint(v numeric) RETURNS bigint LANGUAGE sql IMMUTABLE AS 'SELECT trunc(v)::bigint';
CREATE FUNCTION dbo.convert_float(v numeric) RETURNS double precision LANGUAGE sql IMMUTABLE AS 'SELECT v::double precision';
CREATE FUNCTION dbo.convert_decimal(v numeric) RETURNS numeric LANGUAGE sql IMMUTABLE AS 'SELECT v';
CREATE FUNCTION dbo.convert_datetime(v timestamp, style integer DEFAULT 0) RETURNS timestamp(3) LANGUAGE sql IMMUTABLE AS 'SELECT v';
CREATE FUNCTION dbo.convert_datetime(v text, style integer DEFAULT 0) RETURNS timestamp(3) LANGUAGE sql IMMUTABLE AS
$$SELECT CASE style WHEN 103 THEN to_timestamp(v, 'DD/MM/YYYY')::timestamp WHEN 111 THEN to_timestamp(v, 'YYYY/MM/DD')::timestamp ELSE v::timestamp END$$;
CREATE FUNCTION dbo.round(v double precision, digits integer) RETURNS double precision LANGUAGE sql IMMUTABLE AS 'SELECT round(v::numeric, digits)::double precision';
-- A datetime plus or minus a number of days.
CREATE FUNCTION dbo.add_days(timestamp, integer) RETURNS timestamp LANGUAGE sql IMMUTABLE AS 'SELECT $1 + $2 * interval ''1 day''';
CREATE FUNCTION dbo.sub_days(timestamp, integer) RETURNS timestamp LANGUAGE sql IMMUTABLE AS 'SELECT $1 - $2 * interval ''1 day''';
CREATE OPERATOR dbo.+ (LEFTARG = timestamp, RIGHTARG = integer, FUNCTION = dbo.add_days);
CREATE OPERATOR dbo.- (LEFTARG = timestamp, RIGHTARG = integer, FUNCTION = dbo.sub_days);
