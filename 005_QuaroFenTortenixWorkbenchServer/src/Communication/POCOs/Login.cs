/*
 * Request body holding only a password string for login.
 */
namespace QuaroFen.Tortenix.Workbench.Server.Communication.POCOs
{
    public class Login
    {
        public string Password { get; set; }
    }
}
