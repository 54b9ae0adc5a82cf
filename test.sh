#!/usr/bin/env bash
# Installs what is missing, starts MariaDB, builds the solution and runs all tests under Mono.
set -uo pipefail
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v mariadbd >/dev/null || ! command -v xvfb-run >/dev/null; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq --no-install-recommends \
        mono-devel mariadb-server mariadb-client xvfb xauth >/dev/null || exit 1
fi
export MONO_IOMAP=all
scripts/mariadb.sh start || exit 1
trap 'scripts/mariadb.sh stop' EXIT
dotnet build Backend.slnx -nologo -v q || exit 1
rm -rf TestResults
xvfb-run -a dotnet test tests/Backend.Tests.csproj --no-build --logger "trx;LogFileName=tests.trx" --results-directory TestResults
python3 - <<'PY'
import re, sys
try:
    text = open('TestResults/tests.trx', encoding='utf-8-sig').read()
except OSError:
    print('0 passed, 1 failed, 0 skipped'); sys.exit(1)
counters = re.search(r'<Counters [^>]*>', text).group(0)
get = lambda name: int(re.search(name + r'="(\d+)"', counters).group(1))
passed, failed, total = get('passed'), get('failed'), get('total')
skipped = total - passed - failed
print(f'{passed} passed, {failed} failed, {skipped} skipped')
sys.exit(1 if failed or passed == 0 else 0)
PY
