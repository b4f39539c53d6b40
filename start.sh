#!/bin/sh
# Starts the site: the SQL Server stand-in (stubs/), fastcgi-mono-server4 and nginx on 127.0.0.1.
# Usage: ./start.sh [http-port] [sql-port] [site-dir] [db-file]   (build first: dotnet build ObneLinCMS.slnx)
# Ctrl-C (or TERM) stops all three.
HERE=$(cd "$(dirname "$0")" && pwd)
PORT=${1:-8080}
SQLPORT=${2:-14330}
SITE=$(cd "${3:-$HERE/ObneLin.CMS.Web/src}" && pwd)
DB=${4:-$HERE/ObneLinCMS.db}
FCGI=$((PORT + 1000))
RUN=$(mktemp -d /tmp/obnelin.XXXXXX)
mkdir -p "$SITE/App_Data"
cat > "$SITE/App_Data/local.config" <<CONF
<appSettings>
  <add key="SQLConnString" value="Data Source=127.0.0.1,$SQLPORT;Initial Catalog=ObneLinCMS;User ID=sa;Password=sa;" />
</appSettings>
CONF
sed -e "s|@RUN@|$RUN|g" -e "s|@PORT@|$PORT|g" -e "s|@FCGI@|$FCGI|g" -e "s|@SITE@|$SITE|g" \
    "$HERE/ObneLin.CMS.Web/nginx.conf" > "$RUN/nginx.conf"
export MONO_IOMAP=all
dotnet "$HERE/stubs/SqlServerStandIn/bin/Debug/net10.0/SqlServerStandIn.dll" --port "$SQLPORT" --db "$DB" \
    --schema "$HERE/ObneLin.CMS.SqlServerTask/ObneLinCMS.sql" &
SQLPID=$!
fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:$FCGI /printlog=false > "$RUN/mono.log" 2>&1 &
MONOPID=$!
nginx -c "$RUN/nginx.conf" -p "$RUN" &
NGINXPID=$!
stop() { kill $NGINXPID $MONOPID $SQLPID 2>/dev/null; wait; rm -rf "$RUN"; exit 0; }
trap stop INT TERM
echo "ObneLin CMS: http://127.0.0.1:$PORT/  (admin: http://127.0.0.1:$PORT/Admin/Login.aspx)"
wait
