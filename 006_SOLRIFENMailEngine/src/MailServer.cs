namespace SOLRIFEN.MailEngine
{
	/// <summary>The SMTP server a message is sent through; UserName is also the sender's address.</summary>
	public class MailServer
	{
		public string ServerHost { get; set; }
		public int Port { get; set; }
		public string UserName { get; set; }
		public string Pwd { get; set; }
		public bool IsSSL { get; set; }
	}
}
