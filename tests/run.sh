#!/usr/bin/env bash
# Runs the updater's job through the built Updater.exe and the stand-in server (stubs/start.sh).
here=$(cd "$(dirname "$0")/.." && pwd)
tmp=$(mktemp -d)
pass=0 fail=0

# Waits for the stand-in application to write its process id into folder $1.
wait_started() {
  for _ in $(seq 100); do [[ -s $1/BingoEXV.Win.started ]] && break; sleep 0.1; done
  started=$(cat "$1/BingoEXV.Win.started" 2>/dev/null)
}

# Runs the updater in $tmp/$1 against a server of folder $2, and ends the stand-in that it started.
run() {
  SERVED=$2 bash "$here/stubs/start.sh" "$tmp/$1" >"$tmp/$1.log" 2>&1 </dev/null
  wait_started "$tmp/$1"
  [[ -n $started ]] && kill "$started"
}

update() {
  echo old >"$tmp/update/BingoEXV.Win.exe.config"
  run update "$here/stubs/server"
  for f in "$here"/stubs/server/*; do cmp -s "$f" "$tmp/update/${f##*/}" || return 1; done
  [[ -n $started ]]
}

closing() {
  cp "$(command -v mono-sgen)" "$tmp/BingoEXV.Win"
  (cd "$tmp/closing" && exec "$tmp/BingoEXV.Win" "$here/stubs/server/BingoEXV.Win.exe") &
  local app=$!
  wait_started "$tmp/closing" && rm "$tmp/closing/BingoEXV.Win.started"
  run closing "$here/stubs/server"
  kill "$app" 2>/dev/null
  wait "$app"
  (($? == 137))
}

missing() {
  cp -r "$here/stubs/server" "$tmp/served" && rm "$tmp/served/Model.xafml"
  run missing "$tmp/served"
  grep -q "Phat sinh loi" "$tmp/missing.log" && [[ -f $tmp/missing/ModulesVersionInfo && -n $started ]]
}

for t in update closing missing; do
  mkdir "$tmp/$t"
  if $t; then
    pass=$((pass + 1)) && echo "ok $t"
  else
    fail=$((fail + 1)) && echo "FAIL $t" && cat "$tmp/$t.log"
  fi
done
rm -rf "$tmp"
echo "$pass passed, $fail failed"
((fail == 0))
