#!/usr/bin/env bash
# Starts what the site and its tests need on this machine: PostgreSQL 15 with the portal's
# role and database, and db/schema.sql loaded into it (tables are kept, functions replaced).
set -euo pipefail
cd "$(dirname "$0")"

pg_ctlcluster 15 main start 2>/dev/null || true
until pg_isready -q -h 127.0.0.1; do sleep 0.5; done
runuser -u postgres -- psql -v ON_ERROR_STOP=1 -q <<'SQL'
SELECT 'CREATE ROLE portalweb LOGIN PASSWORD ''portalweb''' WHERE NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'portalweb')\gexec
SELECT 'CREATE DATABASE portalweb OWNER portalweb' WHERE NOT EXISTS (SELECT FROM pg_database WHERE datname = 'portalweb')\gexec
SQL
PGPASSWORD=portalweb psql -v ON_ERROR_STOP=1 -q -h 127.0.0.1 -U portalweb -d portalweb -f 003_PortalWebDAL/db/schema.sql
