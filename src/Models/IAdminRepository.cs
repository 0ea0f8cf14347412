/*
 * Admin data operations that AdminRepository implements: adding admins, students and quizzes, and
 * removing students.
 */
namespace Ralleria.Models
{
    public interface IAdminRepository
    {

        //insert admin 
        void AddAdminToDB(Admin a);

       
        void DeleteStd(Student a);

       
        void AddStd(Student a);

        void uploadQuizFromFile();

        void AddQuestion(Quiz q);
    }
}
