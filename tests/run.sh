#!/bin/bash
# Builds the site, starts it through start.sh on a fresh database on port TEST_PORT (8180 unless
# set) and runs each job against it with curl.
cd "$(dirname "$0")/.."
export PORT=${TEST_PORT:-8180}
B=http://127.0.0.1:$PORT DB=src/App_Data/Database1.db LOG=$(mktemp)
rm -f $DB src/Files/test-quiz.txt
./start.sh > "$LOG" 2>&1 & SITE=$!
trap 'kill $SITE; wait $SITE; rm -f "$LOG"' EXIT
for i in $(seq 180); do curl -sf -o /dev/null $B/ && break; sleep 1; done
pass=0 fail=0
ok() { if [ $? = 0 ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1"; fi; }
# has PATTERN PATH [curl options]: the page at PATH, headers included, holds PATTERN.
has() { curl -s -i -L "$B$2" "${@:3}" | grep -q "$1"; }
sql() { sqlite3 $DB "$1"; }

has "Student login" /Home/Index; ok "home page"
has "<h1>About" /Home/about && has "<h1>Contact" /Home/contact; ok "about and contact"

# Admin login
has "Admin menu" /Admin/AddAdminToDB -d "Name=ann&Password=pw1&Email=ann@x.org"
has "Admin menu" /Admin/check -d "Name=ann&Password=pw1"; ok "added admin logs in"
has "name or password is wrong" /Admin/check -d "Name=ann&Password=bad"; ok "wrong admin password"

echo "$pass passed, $fail failed"
[ $fail = 0 ]
