/*
 * Starts a Python SMTP stub as a child process on a free loopback port, and reads the mails it
 * writes into a temp folder back as MimeKit messages. With TLS, openssl first makes a self-signed
 * certificate and key, and their paths are passed to the stub. The constructor blocks until the
 * stub's first stdout line. Servers holds one plain and one TLS instance and kills both on
 * Dispose.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using MimeKit;

namespace Potton.Tests
{
	/// <summary>
	/// stubs/smtp_server.py を空きポートで起動し、受け取ったメールを読み返す
	/// </summary>
	public class SmtpServer : IDisposable
	{
		public static readonly string Root = FindRoot();
		public int Port;
		/// <summary>
		/// This path is also the prefix of the generated .key and .pem files, which sit beside the
		/// mail folder.
		/// </summary>
		public string Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
		private Process process;

		public SmtpServer(bool tls)
		{
			Port = FreePort();
			string cert = "";
			if (tls)
			{
				Run("openssl", "req -x509 -newkey rsa:2048 -nodes -subj /CN=localhost -days 2 -keyout " + Folder + ".key -out " + Folder + ".pem");
				cert = " --cert " + Folder + ".pem --key " + Folder + ".key";
			}
			process = Start("/usr/bin/python3", Root + "/stubs/smtp_server.py --port " + Port + " --user potton --password secret --domain example.com --dir " + Folder + cert);
			// Any first line other than "ready", including null when the stub exits early, throws
			// with the stub's stderr text.
			if (process.StandardOutput.ReadLine() != "ready")
			{
				throw new Exception(process.StandardError.ReadToEnd());
			}
		}

		public List<MimeMessage> Messages()
		{
			// Files are sorted by name, so message order follows the stub's file naming.
			return Directory.GetFiles(Folder).OrderBy(f => f).Select(f => MimeMessage.Load(f)).ToList();
		}

		public void Clear()
		{
			foreach (string f in Directory.GetFiles(Folder)) File.Delete(f);
		}

		public void Dispose()
		{
			process.Kill();
		}

		private static Process Start(string file, string arguments)
		{
			return Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
		}

		private static void Run(string file, string arguments)
		{
			Process p = Start(file, arguments);
			// Stderr is read to the end before WaitForExit, so a full stderr pipe cannot stall
			// openssl.
			p.StandardError.ReadToEnd();
			p.WaitForExit();
		}

		private static int FreePort()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		private static string FindRoot()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while (!Directory.Exists(Path.Combine(dir, "stubs")))
			{
				// TrimEnd drops the trailing slash of BaseDirectory, so each step moves up one
				// real parent.
				dir = Path.GetDirectoryName(dir.TrimEnd('/'));
			}
			return dir;
		}
	}

	public class Servers : IDisposable
	{
		public SmtpServer Plain = new SmtpServer(false);
		public SmtpServer Tls = new SmtpServer(true);

		public void Dispose()
		{
			Plain.Dispose();
			Tls.Dispose();
		}
	}
}
