#!/usr/bin/env bash
# Levanta MariaDB (si no corre), crea las bases y el usuario, carga el esquema, compila y corre las pruebas.
set -euo pipefail
cd "$(dirname "$0")/.."
if ! mysqladmin ping --silent 2>/dev/null; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld 2>/dev/null || true
  (mysqld_safe --user=mysql >/dev/null 2>&1 &)
  for i in $(seq 1 60); do mysqladmin ping --silent 2>/dev/null && break; sleep 1; done
fi
# Servidor FTP de las imágenes de productos (usuario y carpeta por defecto de Common.Utils: pos/pos, imagenes)
if ! (echo > /dev/tcp/127.0.0.1/21) 2>/dev/null; then
  id pos >/dev/null 2>&1 || useradd -m -s /bin/bash pos
  echo pos:pos | chpasswd
  mkdir -p /var/run/vsftpd/empty /home/pos/imagenes && chown pos /home/pos/imagenes
  vsftpd /etc/vsftpd.conf -olisten=YES -olisten_ipv6=NO -olisten_address=127.0.0.1 -owrite_enable=YES -obackground=YES
fi
for base in pos pos_web contpaqi; do
  mysql -uroot -e "DROP DATABASE IF EXISTS $base; CREATE DATABASE $base CHARACTER SET utf8mb4;"
done
mysql -uroot -e "CREATE USER IF NOT EXISTS 'pos'@'localhost' IDENTIFIED BY 'pos'; GRANT ALL ON *.* TO 'pos'@'localhost'; FLUSH PRIVILEGES;"
mysql -uroot pos < DataAccess/Esquema.sql
mysql -uroot pos_web < DataAccess/Esquema.sql
mysql -uroot contpaqi < stubs/ContpaqiSdkComercial/Empresa.sql
export CONEXION="Server=localhost;Database=pos;User ID=pos;Password=pos"
dotnet build Program.sln -nologo -v q
xvfb-run -a dotnet test tests/Domain.Tests/Domain.Tests.csproj --no-build -nologo
