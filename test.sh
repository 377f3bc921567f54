#!/bin/bash
# Construye e inicia el sitio (start.sh), recrea la base desde db/schema.sql, corre las pruebas y
# detiene lo que inicio; sale con error si una prueba falla.
set -e
cd "$(dirname "$0")"
rm -f run/mysqld.started
detener()
{
    kill "$(cat run/fastcgi.pid)" || true
    nginx -p "$PWD/run/" -c "$PWD/nginx.conf" -s stop || true
    if [ -f run/mysqld.started ]; then mysqladmin shutdown || true; fi
}
trap detener EXIT
./start.sh
mysql < db/schema.sql
for i in $(seq 120); do curl -sf -o /dev/null http://127.0.0.1:8080/ && break; sleep 1; done
dotnet test tests
