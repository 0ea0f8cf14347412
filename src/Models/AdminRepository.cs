/*
 * Each method opens its own Database1Entities2 context, applies one change, saves it and disposes
 * the context at the end of the using block, so no tracked state carries from one call to the
 * next. Admins, students and quizzes can be added, and students removed.
 */
using System.Collections.Generic;

namespace Ralleria.Models
{
    public class AdminRepository : IAdminRepository
    {
        public void AddAdminToDB(Admin admin)
        {
            using (var ctx = new Database1Entities2())
            {
                ctx.Admins.Add(admin);
                // Add only marks the admin as new in this context; this call writes the insert,
                // and nothing reaches the database without it.
                ctx.SaveChanges();
            }
        }

        public void DeleteStd(Student s)
        {
            using (var ctx = new Database1Entities2())
            {
                // Remove works only on an entity tracked by this context, so the student is
                // attached to it first.
                ctx.Students.Attach(s);
                ctx.Students.Remove(s);
                // If no row matches the student's key, Entity Framework reports the delete as a
                // concurrency failure here.
                ctx.SaveChanges();
            }
        }

        public void AddStd(Student s)
        {
            using (var ctx = new Database1Entities2())
            {
                ctx.Students.Add(s);
                ctx.SaveChanges();
            }
        }

        public void uploadQuizFromFile()
        {
        }

        public void AddQuestion(Quiz q)
        {
            using (var ctx=new Database1Entities2())
            {
                ctx.Quizs.Add(q);
                ctx.SaveChanges();
            }
        }
    }
}
