/*
 * Holds one FTP user's name, Password and Authorise int as plain properties; the values are kept
 * exactly as set, with nothing checking or transforming them.
 */
namespace EntityModel
{
    public class FTPUser
    {
        private int authorise;
        public int Authorise
        {
            get { return authorise; }
            set { authorise = value; }
        }
        private string user;
        public string User
        {
            get { return user; }
            set { user = value; }
        }
        private string password;
        public string Password
        {
            get { return password; }
            set { password = value; }
        }
    }
}
