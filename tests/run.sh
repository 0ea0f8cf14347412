#!/bin/bash
# Builds the site, starts it through start.sh on a fresh database on port TEST_PORT (8180 unless
# set) and runs each job against it with curl.
cd "$(dirname "$0")/.."
export PORT=${TEST_PORT:-8180}
B=http://127.0.0.1:$PORT DB=src/App_Data/Database1.db LOG=$(mktemp) J=$(mktemp) K=$(mktemp)
rm -f $DB src/Files/test-quiz.txt
./start.sh > "$LOG" 2>&1 & SITE=$!
trap 'kill $SITE; wait $SITE; rm -f "$LOG" $J $K' EXIT
for i in $(seq 180); do curl -sf -o /dev/null $B/ && break; sleep 1; done
pass=0 fail=0
ok() { if [ $? = 0 ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1"; fi; }
# has PATTERN PATH [curl options]: the page at PATH, headers included, holds PATTERN; cookies are
# kept in the file J.
has() { curl -s -i -L -b $J -c $J "$B$2" "${@:3}" | grep -q "$1"; }
sql() { sqlite3 $DB "$1"; }

has "Student login" /Home/Index; ok "home page"
has "<h1>About" /Home/about && has "<h1>Contact" /Home/contact; ok "about and contact"

# Admin jobs
has "Admin menu" /Admin/AddAdminToDB -d "Name=ann&Password=pw1&Email=ann@x.org"
has "Admin menu" /Admin/check -d "Name=ann&Password=pw1" && [ "$(sql "select Password = 'pw1' from Admin")" = 0 ]
ok "added admin logs in and the password is stored hashed"
has "name or password is wrong" /Admin/check -d "Name=ann&Password=bad"; ok "wrong admin password"
has "^false" "/Admin/CheckAdminName?Name=ann" && has "^true" "/Admin/CheckAdminName?Name=bob"; ok "CheckAdminName"
has "Admin menu" /Admin/AddStd -d "Name=sam&Password=s1&Email=sam@x.org"
has "Admin menu" /Admin/AddStd -d "Name=tom&Password=t1&Email=tom@x.org"
has "sam@x.org" /Admin/ViewResult -d Name=sam && has "tom@x.org" /Admin/ViewResult -d Name=tom; ok "ViewResult"
has "Admin menu" /Admin/AddAdminToDB -d "Name=bob&Password=pw2"
J=/dev/null has "Admin login" /Admin/DeleteStd -d Name=tom && J=/dev/null has "Admin login" /Admin/AddAdminToDB -d "Name=eve&Password=e"
[ "$(sql 'select group_concat(Name) from Admin') $(sql 'select group_concat(Name) from Student')" = "ann,bob sam,tom" ]
ok "an admin adds an admin; anonymous users are sent to the admin login"
has "Admin menu" /Admin/DeleteStd -d Name=tom && [ "$(sql 'select Name from Student')" = sam ]; ok "DeleteStd"
echo "1+1?" > /tmp/test-quiz.txt
has "Admin menu" /Admin/uploadQuizFromFile -F file=@/tmp/test-quiz.txt && cmp -s src/Files/test-quiz.txt /tmp/test-quiz.txt; ok "uploadQuizFromFile"
rm -f src/Files/test-quiz.txt /tmp/test-quiz.txt
has "Admin menu" /Admin/AddQ -d "Question=one&Option1=1&Option2=2&Option3=3&Option4=4&Correct_Answer=Option2"
[ "$(sql 'select Question, Option1, Option2, Option3, Option4, Correct_Answer from Quiz')" = "one|1|2|3|4|Option2" ]; ok "AddQ"

# Student jobs
has "Choose a quiz" /Student/Userlogin -d "name=sam&password=s1"; ok "student logs in"
curl -s -i $B/Student/Userlogin -d "name=sam&password=bad" | grep -q "Location: /Student/login"; ok "wrong student password"
has "^false" "/Student/CheckUserName?Name=sam" && has "^true" "/Student/CheckUserName?Name=tom"; ok "CheckUserName"
has "<h1>Android Quiz" /Student/selectChoice -d android=android; ok "Android quiz"
curl -s -i $B/Student/selectChoice -d x= | grep -q "Location: /Student/CQuiz"; ok "C quiz chosen"
has "Admin menu" /Admin/AddQ -d "Question=two&Option1=4&Option2=5&Option3=6&Option4=7&Correct_Answer=Option1"
# After the first student answers, a second starts at the first question, may leave one unanswered
# and has his own marks.
has "<p>two<" /Student/StartQuiz -d op=Option2 && J=$K has "<p>one<" /Student/CQuiz && J=$K has "<p>two<" /Student/StartQuiz -d "" && J=$K has "Marks: 0" /Student/result -X POST
ok "each student has his own question and marks"
has "No questions left" /Student/StartQuiz -d op=Option2 && has "Marks: 1" /Student/result -X POST
ok "C quiz scores each answer against its own question"

echo "$pass passed, $fail failed"
[ $fail = 0 ]
