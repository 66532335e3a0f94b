#!/usr/bin/env bash
# Builds everything (native stand-ins, then the solution) and runs the tests under Mono.
# Needs the packages that .ci/run installs. Usage: ./build.sh
set -eo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
mkdir -p build/native
for dir in stubs/quadariafeb stubs/TriangulationF stubs/mmg; do
  if [ -f "$dir/CMakeLists.txt" ]; then
    cmake -S "$dir" -B "build/$(basename "$dir")" -DCMAKE_BUILD_TYPE=Release -DCMAKE_LIBRARY_OUTPUT_DIRECTORY="$PWD/build/native" >/dev/null
    cmake --build "build/$(basename "$dir")" -j"$(nproc)"
  fi
done
dotnet build Quadaria.sln -c Release -v q -clp:NoSummary -nologo
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
xvfb-run -a mono "$runner" tests/bin/Release/Quadaria.Tests.dll -noshadow -parallel none | tee build/tests.log
