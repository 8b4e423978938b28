#!/bin/bash
# Starts the web application on http://127.0.0.1:8080/: the SQL Server stand-in (stubs/SqlServer) with
# Northwind.sql, mono-fastcgi-server4 on 127.0.0.1:9000 and nginx in front of it. Their logs and pids
# are in run/. "./start-web.sh stop" ends them.
cd "$(dirname "$0")"
APP=src/EssentialAspDotNet
mkdir -p run
for name in nginx fastcgi sqlserver; do
  [ -f run/$name.pid ] && kill $(cat run/$name.pid) 2>/dev/null
  rm -f run/$name.pid
done
[ "$1" = stop ] && exit 0
dotnet build -v q -nologo build.slnx > run/build.log || { cat run/build.log; exit 1; }
dotnet stubs/SqlServer/bin/SqlServer.dll $APP/Northwind.sql > run/sqlserver.log 2>&1 &
echo $! > run/sqlserver.pid
(cd run && exec fastcgi-mono-server4 /applications=/:../$APP /socket=tcp:127.0.0.1:9000 > fastcgi.log 2>&1) &
echo $! > run/fastcgi.pid
sleep 1
nginx -p "$PWD/" -c nginx.conf -e run/nginx-error.log || exit 1
for page in FlatDatabindSample/FlatDataBindPage RepeaterSample/CustomDataBindPage RepeaterSample/XmlBindPage \
    RepeaterSample/DataSetBindPage GridSample/XmlBindPage GridSample/DataSetBindPage; do
  echo "http://127.0.0.1:8080/HierarchicalDataBinding/$page.aspx"
done
