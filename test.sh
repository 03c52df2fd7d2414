out=$(dotnet example/Example.cs alice bob 2>&1) && [ "$out" = $'alice\nbob' ] && echo "1 passed, 0 failed" || { echo "$out"; exit 1; }
