/*
 * Admin record holding identity, contact and login fields as plain auto-properties; partial, so
 * other declarations can add members to the same class.
 */
namespace Ralleria.Models
{
    public partial class Admin
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string Date_Of_Birth { get; set; }
        public string Phone_Number { get; set; }
    }
}
