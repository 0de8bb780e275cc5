#!/usr/bin/env bash
# Builds everything and runs the tests under Mono: ./run.sh test
set -euo pipefail
cd "$(dirname "$0")"
root=$PWD

dotnet build elmeTia.Dictionary.slnx -nologo -v q

# The controls need a display: use the one set, or a virtual one.
display() { if [ -n "${DISPLAY:-}" ]; then "$@"; else xvfb-run -a "$@"; fi; }

case "${1:-test}" in
  test)
    runner=$(ls "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
    display mono "$runner" "$root/tests/bin/Debug/net48/elmeTia.Dictionary.Tests.dll"
    ;;
  *) echo "usage: $0 [test]" >&2; exit 2 ;;
esac
