#!/bin/bash
# Builds the whole solution and runs every test project (tests/*) under Mono, windows under Xvfb,
# with the culture the programs expect. Each project runs from its own output folder. Prints the
# runner's summary per project; exits non-zero when a build or a test fails.
set -e
# One X server for the whole run (a fresh xvfb-run per project raced for display numbers). It
# never resets: Mono opens and closes a first X connection before its real one, the server resets
# when that last client leaves, and a connection made during the reset is dropped ("Could not
# open display").
[ -z "$DISPLAY" ] && exec xvfb-run -a -s "-screen 0 1280x1024x24 -noreset" bash "$0" "$@"
cd "$(dirname "$0")/.."
dotnet build Sfp.sln -nologo -v q
export MONO_IOMAP=all LANG=nb_NO.UTF-8
# Mono's file dialogs keep a history in ~/.mono (mwf_config): each run starts without one.
export HOME="$(mktemp -d)"
rc=0
for proj in tests/*/*.csproj; do
  name=$(basename "$proj" .csproj)
  dir=$(dirname "$proj")/bin/Debug/net48
  # A runner that hangs (a window or channel left open) ends after 15 minutes and fails the run.
  # The tests run in the runner's own app domain: unloading a test domain aborts Mono's timer
  # thread while WCF still schedules on it, and the runner then never exits.
  (cd "$dir" && timeout 900 mono xunit.console.exe "$name.dll" -noshadow -noappdomain) || rc=1
done
exit $rc
