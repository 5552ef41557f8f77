#!/usr/bin/env bash
# Starts what the site and its tests need on this machine: PostgreSQL 15 with the portal's
# role and database, and db/schema.sql loaded into it (tables are kept, functions replaced);
# then the outside services' stand-in, stubs/ServiciosExternos, on http://127.0.0.1:5100.
set -euo pipefail
cd "$(dirname "$0")"

pg_ctlcluster 15 main start >/dev/null 2>&1 || true
until pg_isready -q -h 127.0.0.1; do sleep 0.5; done
runuser -u postgres -- psql -v ON_ERROR_STOP=1 -q <<'SQL'
SELECT 'CREATE ROLE portalweb LOGIN PASSWORD ''portalweb''' WHERE NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'portalweb')\gexec
SELECT 'CREATE DATABASE ' || d || ' OWNER portalweb' FROM unnest(ARRAY['portalweb', 'portalweb_pruebas']) AS d WHERE NOT EXISTS (SELECT FROM pg_database WHERE datname = d)\gexec
SQL
# portalweb is the site's; portalweb_pruebas is where the tests insert their rows.
for db in portalweb portalweb_pruebas; do
    PGPASSWORD=portalweb psql -v ON_ERROR_STOP=1 -q -h 127.0.0.1 -U portalweb -d $db -f 003_PortalWebDAL/db/schema.sql
done

# The stand-in for the outside services (stubs/ServiciosExternos), built into its own folder so
# that a later build of the solution does not touch the running copy.
if ! curl -s -o /dev/null http://127.0.0.1:5100/; then
    dotnet build -v q -nologo stubs/ServiciosExternos -o stubs/ServiciosExternos/bin/servicio >/dev/null
    (cd stubs/ServiciosExternos/bin/servicio && nohup dotnet ServiciosExternos.dll --urls http://127.0.0.1:5100 >servicio.log 2>&1 &)
    until curl -s -o /dev/null http://127.0.0.1:5100/; do sleep 0.5; done
fi
