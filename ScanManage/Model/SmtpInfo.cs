/*
 * Plain holder for SMTP connection settings: host, port, user name and password, each an
 * auto-property.
 */
namespace ScanManage.Model
{
    public class SmtpInfo
    {
        private string host;  
        private int port;  
        private string username;  
        private string password;
    
        public string Host { get; set; }
        public int Port { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
