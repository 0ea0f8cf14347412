/*
 * Runs a student's sign-in and a quiz shown one question at a time, with progress kept in session
 * state. The count property holds the Id of the current question, starting at 1, and marks holds
 * the score, starting at 0. CQuiz and GiveQuizC show the question whose Id equals count, StartQuiz
 * scores the posted answer and advances count, and result reads marks. Questions are therefore
 * reached through consecutive Ids starting at 1.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Helpers;
using System.Web.Mvc;
using Ralleria.Models;

namespace Ralleria.Controllers
{
    public class StudentController : Controller
    {
        // Each student's question number and marks are kept in the student's session.
        private int count { get { return (int?)Session["count"] ?? 1; } set { Session["count"] = value; } }

        public ActionResult login()
        {
            return View();
        }

        public ActionResult GiveQuizC()
        {
            // FirstOrDefault gives null once count passes the last Id, and the view then receives
            // a null model.
            Quiz q = cx.Quizs.FirstOrDefault(x => x.Id == count);
            return View("CQuiz", q);
        }
        private Ralleria.Models.Database1Entities2 cx = new Database1Entities2();
        [HttpPost]
        public ActionResult Userlogin()
        {
            string StudName = Request["name"];
            string Studpass = Request["password"];

            // This local count hides the session property. It uses the same in-memory hash check
            // as AdminController.check.
            var count = cx.Students.Where(x => x.Name == StudName).ToList().Where(y => Crypto.VerifyHashedPassword(y.Password, Studpass)).Count();

            if (count != 0)
            {
                // No cookie or session flag is set; a successful match only renders the menu.
                return View("menu");
            }
            else
            {
                return RedirectToAction("login");
            }
        }
        public ActionResult register()
        {
            return View();
        }
        public ActionResult ForgetPassword()
        {
            return View();
        }
        public JsonResult CheckUserName()
        {
            string Stdname = Request["Name"];
            var count = cx.Students.Where(x => x.Name == Stdname).Count();
            if (count == 0)
            {
                return Json(true, JsonRequestBehavior.AllowGet);
            }
            else
            {
                return Json(false, JsonRequestBehavior.AllowGet);
            }
        }

        private int marks { get { return (int?)Session["marks"] ?? 0; } set { Session["marks"] = value; } }
        [HttpPost]
        public ActionResult selectChoice()
        {
            string android = Request["android"];
            if (android != null && android.Equals("android"))
            {
                return View("androidQuiz");
            }
            else
            {
                // Shows the question for the current session count.
                return RedirectToAction("CQuiz");
            }

        }
        public ActionResult CQuiz()
        {

            Quiz q = cx.Quizs.FirstOrDefault(x => x.Id == count);
            return View(q);
        }

        public ActionResult StartQuiz()
        {
            // count advances before scoring, so count - 1 is the question just answered; for
            // example, count 3 becomes 4 and the answer is checked against Id 3.
            count++;
            // A missing "op" becomes an empty string, which matches none of the branches. It
            // scores nothing, but count has still advanced.
            string answers = Request["op"] ?? "";

            // Each branch adds one mark when the answered question's Correct_Answer equals the
            // option name that was chosen.
            if (answers.Equals("Option1"))
            {
                var count1 = cx.Quizs.Where(x => x.Id == count - 1 && x.Correct_Answer == answers).Count();
                if (count1 != 0)
                {
                    marks++;
                }
            }
            if (answers.Equals("Option2"))
            {
                var count1 = cx.Quizs.Where(x => x.Id == count - 1 && x.Correct_Answer == answers).Count();
                if (count1 != 0)
                {
                    marks++;
                }
            }
            if (answers.Equals("Option3"))
            {
                var count1 = cx.Quizs.Where(x => x.Id == count - 1 && x.Correct_Answer == answers).Count();
                if (count1 != 0)
                {
                    marks++;
                }
            }
            if (answers.Equals("Option4"))
            {
                var count1 = cx.Quizs.Where(x => x.Id == count - 1 && x.Correct_Answer == answers).Count();
                if (count1 != 0)
                {
                    marks++;
                }
            }

            return RedirectToAction("CQuiz");
        }

        [HttpPost]
        public ActionResult result()
        {
            // This Student only carries Marks to the view and is never saved.
            Student s = new Student();
            s.Marks = marks;
            return View(s);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                cx.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
