/*
 * Handles admin sign-in and the admin pages, and writes admins, students and quiz questions.
 * Lookups and student deletion use the data context cx directly, while inserts of admins, students
 * and questions go through the injected IAdminRepository. Sign-in checks a posted name and
 * password against stored hashes and then sets a forms-auth cookie. The class-wide Authorize
 * attribute requires that cookie for every action not marked AllowAnonymous. The posting actions
 * end by rendering the menu view, except when AddAdminToDB turns a caller away.
 */
using Ralleria.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Helpers;
using System.Web.Mvc;
using System.Web.Security;

namespace Ralleria.Controllers
{
    [Authorize]
    public class AdminController : Controller
    {
        /// <summary>
        /// Supplied by the constructor from the Ninject binding in RegisterServices.
        /// </summary>
        IAdminRepository repository;
        /// <summary>
        /// Owned by this controller and disposed in Dispose.
        /// </summary>
        private Ralleria.Models.Database1Entities2 cx = new Database1Entities2();

        public AdminController(IAdminRepository repository) { this.repository = repository; }

        [AllowAnonymous]
        public ActionResult check()
        {

            string Adminname = Request["Name"];
            string Adminpass = Request["Password"];

            // Admins with the posted name are loaded first. ToList moves the
            // Crypto.VerifyHashedPassword check out of the query into memory, where it runs on
            // each stored hash. count is the number of rows matching both name and password.
            var count = cx.Admins.Where(x => x.Name == Adminname).ToList().Where(y => Crypto.VerifyHashedPassword(y.Password, Adminpass)).Count();
            if (ModelState.IsValid)
            {
                if (count != 0)
                {
                    // The false argument makes the cookie non-persistent, so it is not kept across
                    // browser sessions.
                    FormsAuthentication.SetAuthCookie(Adminname, false);
                    return RedirectToAction("menu");
                }
                else
                {
                    return RedirectToAction("result");
                }
            }
            // When ModelState is invalid, no result is returned and MVC sends an empty response.
            return null;
        }
        [AllowAnonymous]
        public JsonResult CheckAdminName()
        {
            string Adminname = Request["Name"];
            // The JSON answer is true only when no admin has the name yet; a taken name yields
            // false.
            var count = cx.Admins.Where(x => x.Name == Adminname).Count();
            if (count == 0)
            {
                return Json(true, JsonRequestBehavior.AllowGet);
            }
            else
            {
                return Json(false, JsonRequestBehavior.AllowGet);
            }
        }
        public ActionResult menu()
        {
            return View();
        }
        [AllowAnonymous]
        public ActionResult login()
        {
            return View();
        }
        [AllowAnonymous]
        public ActionResult register()
        {
            return View();
        }
        public ActionResult addadmin()
        {
            return View();
        }
        public ActionResult addadmin1()
        {
            return View();
        }
        public ActionResult addstd()
        {
            return View();
        }
        public ActionResult ViewResult(Student s)
        {
            string StudName = Request["Name"];
            // The bound parameter s is replaced by a lookup on the posted Name. The first match is
            // used when several students share the name, and a 404 is returned when none does.
            s = cx.Students.Where(x => x.Name == StudName).FirstOrDefault();
            if (s == null)
            {
                return HttpNotFound();
            }

            return View(s);
        }


        public ActionResult delstd()
        {
            return View();
        }
        [AllowAnonymous]
        public ActionResult result()
        {
            return View();
        }
        [AllowAnonymous]
        public ActionResult ForgetPassword()
        {
            return View();
        }

        public ActionResult uploadQuiz()
        {
            return View();
        }

        public ActionResult addQuestions()
        {
            return View();
        }
        [HttpPost]
        public ActionResult uploadQuizFromFile()
        {
            int i = 0;
            while (i < Request.Files.Count)
            {
                HttpPostedFileBase fil = Request.Files[i];
                string folder = Path.GetFullPath(Server.MapPath("~/Files/"));
                // GetFileName strips any client path, so "C:\docs\q.txt" becomes "q.txt" and
                // target becomes the full path of Files\q.txt.
                string target = Path.GetFullPath(Path.Combine(folder, Path.GetFileName(fil.FileName)));
                // A file is saved only when its resolved target sits directly in the Files folder,
                // with the trailing separator trimmed for the comparison. Any other file is
                // skipped without an error.
                if (string.Equals(Path.GetDirectoryName(target), folder.TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase))
                {
                    fil.SaveAs(target);
                }
                i++;
            }
            return View("menu");
        }



        [HttpPost]
        [AllowAnonymous]
        public ActionResult AddAdminToDB()
        {
            // Anyone may add the first admin; after that only a logged-in admin may.
            if (!Request.IsAuthenticated && cx.Admins.Any())
            {
                // Once at least one admin exists, anonymous callers are sent to the login page.
                return RedirectToAction("login");
            }
            string name = Request["Name"];
            string email = Request["Email"];
            string password = Request["Password"];
            string address = Request["Address"];
            string city = Request["City"];
            string date_Of_Birth = Request["Date_Of_Birth"];
            string phone_number = Request["Phone_Number"];
            Admin a = new Admin();

            a.Name = name;
            // Only the hash from Crypto.HashPassword is stored, and check verifies against it.
            a.Password = Crypto.HashPassword(password);
            a.Email = email;
            a.Date_Of_Birth = date_Of_Birth;
            a.Address = address;
            a.City = city;
            a.Phone_Number = phone_number;
            if (ModelState.IsValid)
            {
                repository.AddAdminToDB(a);
            }
            return View("menu");
        }

        [HttpPost]
        public ActionResult DeleteStd()
        {
            string name = Request["Name"];
            // The query is deferred and runs when the foreach enumerates it. Every student with
            // the name is removed.
            var results = from x in cx.Students where x.Name.Equals(name) select x;
            foreach (var student in results)
            {
                if (ModelState.IsValid)
                {
                    cx.Students.Remove(student);
                }
            }
            // A single SaveChanges after the loop commits all the removals together; when no name
            // matches, nothing changes.
            cx.SaveChanges();

            return View("menu");
        }
        [HttpPost]
        [AllowAnonymous] // students register themselves through Student/register
        public ActionResult AddStd()
        {
            string name = Request["Name"];
            string email = Request["Email"];
            string password = Request["Password"];
            string address = Request["Address"];
            string city = Request["City"];
            string date_Of_Birth = Request["Date_of_Birth"];
            // These keys differ from AddAdminToDB's ("Date_of_Birth", and "Phone Number" with a
            // space). The student form must post exactly these names, or the fields come back
            // null.
            string phone_number = Request["Phone Number"];
            Student s = new Student();

            s.Name = name;
            // Hashed the same way StudentController.Userlogin verifies it.
            s.Password = Crypto.HashPassword(password);
            s.Email = email;
            s.Date_of_Birth = date_Of_Birth;
            s.Address = address;
            s.City = city;
            s.Phone_Number = phone_number;
            if (ModelState.IsValid)
            {

                repository.AddStd(s);
            }
            return View("menu");
        }
        [HttpPost]
        public ActionResult AddQ()
        {
            string Question = Request["Question"];
            string Option1 = Request["Option1"];
            string Option2 = Request["Option2"];
            string Option3 = Request["Option3"];
            string Option4 = Request["Option4"];
            string correct_Answer = Request["Correct_Answer"];
            Quiz q = new Quiz();

            q.Question = Question;
            q.Option1 = Option1;
            q.Option2 = Option2;
            q.Option3 = Option3;
            q.Option4 = Option4;
            // StudentController.StartQuiz compares this stored value with an option name such as
            // "Option2". A question only scores when the posted value is one of those names.
            q.Correct_Answer = correct_Answer;
            if (ModelState.IsValid)
            {
                repository.AddQuestion(q);
            }
            return View("menu");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Releases the data context together with the controller.
                cx.Dispose();
            }
            base.Dispose(disposing);
        }

    }




}
