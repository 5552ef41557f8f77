#!/usr/bin/env bash
# Starts what the site and its tests need on this machine: PostgreSQL 15 with the portal's
# role and database, and db/schema.sql loaded into it (tables are kept, functions replaced);
# then the outside services' stand-in, stubs/ServiciosExternos, on http://127.0.0.1:5100, and the
# SMTP stand-in, stubs/Correo, on 127.0.0.1:25 (needs python3-aiosmtpd).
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
    PGPASSWORD=portalweb psql -v ON_ERROR_STOP=1 -q -h 127.0.0.1 -U portalweb -d $db -f PortalWebDAL/db/schema.sql
done

# The stand-in for the outside services (stubs/ServiciosExternos), built into its own folder so
# that a later build of the solution does not touch the running copy.
if ! curl -s -o /dev/null http://127.0.0.1:5100/; then
    dotnet build -v q -nologo stubs/ServiciosExternos -o stubs/ServiciosExternos/bin/servicio >/dev/null
    (cd stubs/ServiciosExternos/bin/servicio && exec nohup dotnet ServiciosExternos.dll --urls http://127.0.0.1:5100 >servicio.log 2>&1 &)
    until curl -s -o /dev/null http://127.0.0.1:5100/; do sleep 0.5; done
fi

# The SMTP stand-in with STARTTLS: its self-signed certificate for localhost is made once and added
# to the machine's trusted ones. Messages are kept in /var/tmp/portalweb-correo.jsonl.
crt=/usr/local/share/ca-certificates/portalweb-smtp.crt key=/etc/ssl/private/portalweb-smtp.key
if [ ! -s $crt ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=localhost -addext subjectAltName=DNS:localhost,IP:127.0.0.1 -keyout $key -out $crt 2>/dev/null
    update-ca-certificates >/dev/null
fi
if ! (exec 3<>/dev/tcp/127.0.0.1/25) 2>/dev/null; then
    nohup /usr/bin/python3 stubs/Correo/servidor.py $crt $key /var/tmp/portalweb-correo.jsonl >/var/tmp/portalweb-correo.log 2>&1 &
    until (exec 3<>/dev/tcp/127.0.0.1/25) 2>/dev/null; do kill -0 $! || exit 1; sleep 0.5; done
fi
