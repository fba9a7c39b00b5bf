-- Stands in for the SOA framework's Oracle database: the two functions PostgreSQL 15 + orafce
-- lacks for the program's SQL. They live in schema compat, which both connection
-- search paths name first (compat, oracle, …, pg_catalog). Needs the orafce extension. Safe to run again.

CREATE SCHEMA IF NOT EXISTS compat;

-- S1. TO_CHAR(x) with one argument on a text column: Oracle returns the text; orafce only has
-- to_char for numbers. varchar arguments reach this through the implicit cast; numeric ones still
-- go to orafce's oracle.to_char(numeric).
CREATE OR REPLACE FUNCTION compat.to_char(text) RETURNS text
    LANGUAGE sql IMMUTABLE AS $$ SELECT $1 $$;

-- S2. A lenient TO_DATE: PostgreSQL reads yyyy/mm/dd digits greedily, Oracle does not. For the
-- year-month-day[-hour-minute-second] masks the program uses, read the digits the way Oracle
-- does, whatever separators the data has ('2024-01-01 12:00:00', '20240101 12:00:00',
-- '20240101120000', '2024-01-0112:00:00', '2024/1/5 13:05:09'); anything else goes to orafce.
CREATE OR REPLACE FUNCTION compat.to_date(v text, f text) RETURNS oracle.date
    LANGUAGE plpgsql IMMUTABLE AS $fn$
DECLARE
    m text[];
BEGIN
    IF v IS NULL OR f IS NULL OR btrim(v) = '' THEN
        RETURN NULL;
    END IF;
    IF lower(regexp_replace(f, '[^A-Za-z0-9]', '', 'g')) IN ('yyyymmddhh24miss', 'yyyymmdd', 'yyyymmddhh24mi') THEN
        m := regexp_match(v, '^\s*(\d{4})\D?(\d{1,2})\D?(\d{1,2})(?:\D*?(\d{1,2})(?:\D?(\d{1,2}))?(?:\D?(\d{1,2}))?)?\s*$');
        IF m IS NOT NULL THEN
            RETURN make_timestamp(m[1]::int, m[2]::int, m[3]::int, coalesce(m[4], '0')::int,
                                  coalesce(m[5], '0')::int, coalesce(m[6], '0')::double precision)::oracle.date;
        END IF;
    END IF;
    RETURN oracle.to_date(v, f);
END
$fn$;
