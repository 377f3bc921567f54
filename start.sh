#!/bin/bash
# Construye la libreria en src/Bin/, inicia MariaDB si no responde (y crea la base desde
# db/schema.sql si no existe), el servidor FastCGI de Mono sobre src/ y nginx en 127.0.0.1:8080.
set -e
cd "$(dirname "$0")"
dotnet build Caltavan.Comun/Caltavan.Comun.csproj
mkdir -p run/tmp
if ! mysqladmin ping --silent >/dev/null 2>&1; then
    mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
    mysqld_safe > run/mysqld.log 2>&1 &
    touch run/mysqld.started
    for i in $(seq 60); do mysqladmin ping --silent >/dev/null 2>&1 && break; sleep 1; done
fi
mysql -e 'USE intranet' 2>/dev/null || mysql < db/schema.sql
fastcgi-mono-server4 /applications=/:"$PWD/src/" /socket=tcp:127.0.0.1:9000 > run/fastcgi.log 2>&1 &
echo $! > run/fastcgi.pid
nginx -p "$PWD/run/" -c "$PWD/nginx.conf"
echo "http://127.0.0.1:8080/"
