#!/bin/sh
# Starts a real MapServer (CGI under lighttpd, 127.0.0.1 only) with the test data and mapfile:
#   sh tests/Ogc/mapserver.sh [port=8080] [work dir=new temp dir]   -> http://127.0.0.1:<port>/mapserv
set -e
src=$(cd "$(dirname "$0")" && pwd); port=${1:-8080}; dir=${2:-$(mktemp -d)}
mkdir -p "$dir"; cp "$src/ogc.map" "$dir/"
for f in punti linee aree; do ogr2ogr -q -oo AUTODETECT_TYPE=YES -oo KEEP_GEOM_COLUMNS=NO -a_srs EPSG:32632 "$dir/$f.shp" "$src/data/$f.csv"; done
gdal_translate -q -a_srs EPSG:32632 "$src/data/dem.asc" "$dir/dem.tif"
echo "CONFIG ENV MS_MAPFILE \"$dir/ogc.map\" END END" > "$dir/mapserver.conf"
cat > "$dir/lighttpd.conf" <<CONF
server.document-root = "$dir"
server.bind = "127.0.0.1"
server.port = $port
server.errorlog = "$dir/error.log"
server.modules = ("mod_alias", "mod_cgi", "mod_setenv")
alias.url = ("/mapserv" => "/usr/lib/cgi-bin/mapserv")
cgi.assign = ("" => "")
server.http-parseopts = ("url-ctrls-reject" => "disable")
setenv.set-environment = ("MAPSERVER_CONFIG_FILE" => "$dir/mapserver.conf")
CONF
echo "MapServer: http://127.0.0.1:$port/mapserv"
exec lighttpd -D -f "$dir/lighttpd.conf"
