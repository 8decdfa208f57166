#!/bin/sh
# Builds the program, its stubs and the tests, then runs the tests under Mono on a virtual display.
set -e
cd "$(dirname "$0")/.."
dotnet build src/AudioFixLite.csproj -nologo -v q
dotnet build tests/AudioFixLite.Tests.csproj -nologo -v q
xvfb-run -a mono --debug "$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" tests/bin/Debug/AudioFixLite.Tests.dll -noshadow -parallel none "$@"
