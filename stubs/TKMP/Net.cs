// TKMP メールライブラリの代用品（スタブ）：SMTP 接続と送信。
// Form1 が呼ぶメンバーだけを持ち、通信は MailKit に任せる。
using System;
using System.Collections.Generic;
using System.Net.Security;
using MailKit.Security;
using MimeKit;
using TKMP.Writer;

namespace TKMP.Net
{
	public enum AuthenticationProtocols
	{
		None,	// 平文
		SSL		// 接続直後から TLS
	}

	public class CertificateValidationArgs : EventArgs
	{
		public bool Cancel;
	}

	public delegate void CertificateValidationHandler(object sender, CertificateValidationArgs e);

	public interface ISmtpLogon
	{
		void Logon(MailKit.Net.Smtp.SmtpClient client);
	}

	/// <summary>
	/// AUTH LOGIN でログオンする
	/// </summary>
	public class AuthLogin : ISmtpLogon
	{
		private string user;
		private string password;

		public AuthLogin(string user, string password)
		{
			this.user = user;
			this.password = password;
		}

		public void Logon(MailKit.Net.Smtp.SmtpClient client)
		{
			client.Authenticate(new SaslMechanismLogin(user, password));
		}
	}

	public class SmtpClient
	{
		private string host;
		private int port;
		private ISmtpLogon logon;
		private MailKit.Net.Smtp.SmtpClient client = new MailKit.Net.Smtp.SmtpClient();

		public AuthenticationProtocols AuthenticationProtocol;
		public event CertificateValidationHandler CertificateValidation;

		public SmtpClient(string host, int port, ISmtpLogon logon)
		{
			this.host = host;
			this.port = port;
			this.logon = logon;
			client.ServerCertificateValidationCallback = (sender, certificate, chain, errors) =>
			{
				if (errors == SslPolicyErrors.None || CertificateValidation == null)
				{
					return true;
				}
				CertificateValidationArgs args = new CertificateValidationArgs();
				CertificateValidation(this, args);
				return !args.Cancel;
			};
		}

		/// <summary>
		/// 接続してログオンする。失敗したら false
		/// </summary>
		public bool Connect()
		{
			try
			{
				client.Connect(host, port, AuthenticationProtocol == AuthenticationProtocols.SSL ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.None);
				logon.Logon(client);
				return true;
			}
			catch (Exception)
			{
				Close();
				return false;
			}
		}

		public void SendMail(MailWriter writer)
		{
			List<MailboxAddress> recipients = new List<MailboxAddress>();
			foreach (string address in writer.ToAddressList)
			{
				recipients.Add(MailboxAddress.Parse(address));
			}
			try
			{
				client.Send(writer.CreateMessage(), MailboxAddress.Parse(writer.FromAddress), recipients);
			}
			catch (MailKit.Net.Smtp.SmtpCommandException except)
			{
				throw new TKMP.Smtp.CommandResponseException((int)except.StatusCode + " " + except.Message);
			}
		}

		public void Close()
		{
			if (client.IsConnected)
			{
				client.Disconnect(true);
			}
		}
	}
}

namespace TKMP.Smtp
{
	/// <summary>
	/// サーバーがコマンドを拒否したとき
	/// </summary>
	public class CommandResponseException : Exception
	{
		public string ReceiveMessage;

		public CommandResponseException(string receiveMessage) : base(receiveMessage)
		{
			ReceiveMessage = receiveMessage;
		}
	}
}
