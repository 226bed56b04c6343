#!/bin/sh
# Builds the three parts, the tests and the example, then runs the tests under Mono inside Xvfb.
# The last line it prints is "N passed, N failed"; it exits non-zero when a test fails.
cd "$(dirname "$0")"
for project in tests/PdfSharp.Tests.csproj examples/SignExample/SignExample.csproj; do
  dotnet build "$project" -nologo -v q || { echo "0 passed, 1 failed"; exit 1; }
done
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
xvfb-run -a mono "$runner" tests/bin/Debug/net48/PdfSharp.Tests.dll -noappdomain > tests/bin/result.txt 2>&1
cat tests/bin/result.txt
awk '/Total: [0-9]+, Errors/ { gsub(",", ""); t = $3; e = $5; f = $7; s = $9; found = 1 }
  END { if (!found) { print "0 passed, 1 failed"; exit 1 }
        print t - e - f - s " passed, " e + f " failed"; exit (e + f > 0) }' tests/bin/result.txt
