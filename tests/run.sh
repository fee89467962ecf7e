#!/usr/bin/env bash
# Starts the machine's PostgreSQL when none answers on 127.0.0.1, then runs the tests.
set -e
cd "$(dirname "$0")/.."
if ! pg_isready -qh 127.0.0.1; then
  command -v pg_lsclusters >/dev/null || { apt-get update && apt-get install -y postgresql; }
  set -- $(pg_lsclusters -h | head -1)
  pg_isready -qh 127.0.0.1 || pg_ctlcluster "$1" "$2" start
  until pg_isready -qh 127.0.0.1; do sleep 1; done
  (cd / && runuser -u postgres -- psql -qc "ALTER USER postgres PASSWORD 'postgres'")
fi
dotnet test tests
