#!/bin/bash
# Builds everything and runs the tests under Mono and Xvfb; extra arguments go to xunit.console
# (e.g. -class Dencho.Tests.SomeTests).
set -e
cd "$(dirname "$0")/.."
flock /tmp/dencho-build.lock dotnet build Dencho.slnx -nologo -v q
cd tests/Dencho.Tests/bin/Debug/net48
export MONO_IOMAP=all LANG=ja_JP.UTF-8
exec flock /tmp/dencho-test.lock timeout 1800 xvfb-run -a mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" Dencho.Tests.dll -noshadow "$@"
