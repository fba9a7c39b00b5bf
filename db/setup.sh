#!/usr/bin/env bash
# Makes the PostgreSQL database the program and its tests use ready on this machine:
#   PostgreSQL 15 with Debian's orafce extension, role ipd (password ipd), database ipd,
#   then the compatibility functions (stubs/SOA/oracle-compat.sql) and the tables (db/schema.sql).
# Needs root (or sudo) on Debian 12. Safe to run again. Works from any directory.
set -euo pipefail

PG_VERSION=15
CLUSTER=main
here="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
root="$(cd "$here/.." && pwd)"
compat_sql="$root/stubs/SOA/oracle-compat.sql"
schema_sql="$here/schema.sql"

say() { echo "db/setup.sh: $*"; }
fail() { echo "db/setup.sh: error: $*" >&2; exit 1; }

[ -f "$compat_sql" ] || fail "missing $compat_sql"
[ -f "$schema_sql" ] || fail "missing $schema_sql"

if [ "$(id -u)" -eq 0 ]; then
    as_root() { "$@"; }
    as_postgres() { runuser -u postgres -- "$@"; }
else
    command -v sudo >/dev/null || fail "run as root (or install sudo)"
    as_root() { sudo "$@"; }
    as_postgres() { sudo -u postgres "$@"; }
fi

# 1. Packages.
missing=()
[ -x "/usr/lib/postgresql/$PG_VERSION/bin/postgres" ] && command -v pg_ctlcluster >/dev/null || missing+=(postgresql "postgresql-$PG_VERSION")
[ -f "/usr/share/postgresql/$PG_VERSION/extension/orafce.control" ] || missing+=("postgresql-$PG_VERSION-orafce")
if [ "${#missing[@]}" -gt 0 ]; then
    say "installing ${missing[*]}"
    export DEBIAN_FRONTEND=noninteractive
    as_root apt-get update -q
    as_root env DEBIAN_FRONTEND=noninteractive apt-get install -y -q "${missing[@]}"
fi

# 2. The cluster.
if ! pg_lsclusters -h | awk -v v="$PG_VERSION" -v c="$CLUSTER" '$1==v && $2==c {found=1} END {exit !found}'; then
    say "creating cluster $PG_VERSION/$CLUSTER"
    as_root pg_createcluster "$PG_VERSION" "$CLUSTER"
fi
if ! pg_lsclusters -h | awk -v v="$PG_VERSION" -v c="$CLUSTER" '$1==v && $2==c && $4=="online" {found=1} END {exit !found}'; then
    say "starting cluster $PG_VERSION/$CLUSTER"
    as_root pg_ctlcluster "$PG_VERSION" "$CLUSTER" start || as_root service postgresql start
fi
port="$(pg_lsclusters -h | awk -v v="$PG_VERSION" -v c="$CLUSTER" '$1==v && $2==c {print $3}')"
for _ in $(seq 1 30); do
    pg_isready -q -h localhost -p "$port" && break
    sleep 1
done
pg_isready -q -h localhost -p "$port" || fail "PostgreSQL is not accepting connections on localhost:$port"
[ "$port" = 5432 ] || say "warning: the cluster listens on port $port, the connection strings expect 5432"

# 3. Role, database, extension (as the superuser).
psql_su() { as_postgres psql -X -q -v ON_ERROR_STOP=1 -p "$port" "$@"; }
psql_su -d postgres <<'SQL'
DO $$
BEGIN
    IF NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'ipd') THEN
        CREATE ROLE ipd LOGIN PASSWORD 'ipd';
    ELSE
        ALTER ROLE ipd LOGIN PASSWORD 'ipd';
    END IF;
END $$;
SQL
if [ "$(psql_su -d postgres -tAc "SELECT count(*) FROM pg_database WHERE datname = 'ipd'")" = 0 ]; then
    say "creating database ipd"
    psql_su -d postgres -c "CREATE DATABASE ipd OWNER ipd ENCODING 'UTF8' TEMPLATE template0"
fi
psql_su -d ipd <<'SQL'
SET client_min_messages = warning;
CREATE EXTENSION IF NOT EXISTS orafce;
GRANT USAGE ON SCHEMA oracle TO ipd;
ALTER DATABASE ipd SET search_path = compat, oracle, public, telmerex, pg_catalog;
SQL

# 4. Compatibility functions and tables, owned by ipd.
say "applying $(basename "$compat_sql") and $(basename "$schema_sql")"
psql_su -d ipd -c "SET client_min_messages = warning" -c "SET ROLE ipd" -f "$compat_sql" -f "$schema_sql"

# 5. Check that the role can log in the way the program does.
PGPASSWORD=ipd psql -X -q -v ON_ERROR_STOP=1 -h localhost -p "$port" -U ipd -d ipd -tAc \
    "SET search_path = compat, oracle, public, telmerex, pg_catalog; SELECT to_char('x'::varchar), sysdate() IS NOT NULL" >/dev/null \
    || fail "role ipd cannot use the database"
say "database ipd ready on localhost:$port"
