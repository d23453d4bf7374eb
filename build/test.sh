#!/bin/bash
# Builds the whole solution and runs every test under Mono (windows under Xvfb), with the
# culture the programs expect. Prints the runner's summary; exits non-zero when a test fails.
set -e
cd "$(dirname "$0")/.."
dotnet build Sfp.sln -nologo -v q
cd tests/SuiteTests/bin/Debug/net48
export MONO_IOMAP=all LANG=nb_NO.UTF-8
exec xvfb-run -a mono xunit.console.exe SuiteTests.dll -noshadow
