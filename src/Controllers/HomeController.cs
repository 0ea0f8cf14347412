/*
 * Serves the home, about and contact pages, each rendering the view named after its action with no
 * model.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace Ralleria.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }
        public ActionResult about()
        {
            return View();
        }
        public ActionResult contact()
        {
            return View();
        }
    }
}
