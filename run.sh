#!/usr/bin/env bash
# ./run.sh starts the page (MariaDB, fastcgi-mono-server4, nginx), installing what is missing;
# ./run.sh test starts it, runs the tests and stops what it started; ./run.sh stop stops it.
set -e
cd "$(dirname "$0")"
mkdir -p logs
NGINX="nginx -p $PWD/ -c nginx.conf"

stop_web() {
    if [ -f logs/fastcgi.pid ]; then
        pid=$(cat logs/fastcgi.pid); kill "$pid" 2>/dev/null || true
        while kill -0 "$pid" 2>/dev/null; do sleep 1; done; rm -f logs/fastcgi.pid
    fi
    if [ -f logs/nginx.pid ]; then $NGINX -s stop 2>/dev/null || true; fi
}

stop() {
    stop_web
    if [ -f logs/mariadb.started ]; then service mariadb stop >>logs/mariadb.log 2>&1; rm -f logs/mariadb.started; fi
}

start() {
    # MariaDB is stopped by "stop" only when it was not running before, even if its install started it.
    pgrep -x mariadbd >/dev/null || touch logs/mariadb.started
    if ! dpkg -s mono-devel mono-fastcgi-server4 nginx-light mariadb-server >/dev/null 2>&1; then
        apt-get update >logs/apt.log 2>&1
        DEBIAN_FRONTEND=noninteractive apt-get install -y mono-devel mono-fastcgi-server4 nginx-light mariadb-server >>logs/apt.log 2>&1
    fi
    mariadb-admin ping >/dev/null 2>&1 || service mariadb start >logs/mariadb.log 2>&1
    until mariadb-admin ping >/dev/null 2>&1; do sleep 1; done
    mariadb <src/App_Data/schema.sql
    dotnet build src
    stop_web
    setsid fastcgi-mono-server4 /applications=/:"$PWD"/src/ /socket=tcp:127.0.0.1:9000 >logs/fastcgi.log 2>&1 </dev/null &
    echo $! >logs/fastcgi.pid
    until (echo >/dev/tcp/127.0.0.1/9000) 2>/dev/null; do sleep 1; done
    $NGINX >logs/nginx.log 2>&1 </dev/null
    echo "http://127.0.0.1:8080/MenuGroupSetting/addMenuGroup.aspx?page=add&productLevelId=3"
}

case "$1" in
    stop) stop ;;
    test) trap stop EXIT; start; dotnet test tests ;;
    *) start ;;
esac
