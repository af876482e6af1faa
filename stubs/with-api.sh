#!/bin/sh
# Runs CMD... with the customers Web API stand-in (stubs/CustomersApi) up on 127.0.0.1:16541 and
# set as http_proxy, so that CustomerService's localhost.fiddler reaches it. Builds first, without
# the proxy, then exits with CMD's status.
set -e
cd "$(dirname "$0")/.."
dotnet build tests
dotnet build example
dotnet build stubs/CustomersApi
dotnet stubs/CustomersApi/bin/Debug/net10.0/CustomersApi.dll --Logging:LogLevel:Default=Warning &
api=$!
tries=0
until curl -s -o /dev/null http://127.0.0.1:16541/api/Customers; do
  tries=$((tries + 1))
  if [ "$tries" -gt 100 ]; then kill "$api"; echo "with-api.sh: the stand-in did not answer" >&2; exit 1; fi
  sleep 0.2
done
status=0
http_proxy=http://127.0.0.1:16541 "$@" || status=$?
kill "$api"
exit "$status"
