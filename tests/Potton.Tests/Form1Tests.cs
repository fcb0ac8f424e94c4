/*
 * Tests Form1 end to end through Driver against the plain and TLS SMTP servers of the Servers
 * fixture. They check the received messages, the dialog captions answered, the log and the file
 * list. Each test gets a new instance, whose constructor clears both servers and resets the shared
 * Settings.Default. Because tests share these, the assembly attribute turns off parallel runs.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MimeKit;
using MimeKit.Utils;
using Potton.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Potton.Tests
{
	public class Form1Tests : IClassFixture<Servers>, IDisposable
	{
		private Servers servers;
		private Driver d;
		/// <summary>
		/// One object for the whole process; IndividuallySending and LogfileLocation are not reset
		/// by the constructor.
		/// </summary>
		private Settings st = Settings.Default;

		public Form1Tests(Servers servers)
		{
			this.servers = servers;
			servers.Plain.Clear();
			servers.Tls.Clear();
			Use(servers.Plain, "secret");
			st.IsOverSSL = false;
			st.IsSendDlg = false;
			st.FileLimitter = false;
			st.LimitFileSize = 100;
			st.LogSave = false;
			d = new Driver();
			d.To.Text = "to@example.com";
		}

		public void Dispose()
		{
			d.Dispose();
		}

		/// <summary>
		/// Stores the password through Form1's Encrypt, the same form
		/// Options_OkStoresAndCancelDrops finds in the settings.
		/// </summary>
		private void Use(SmtpServer server, string password)
		{
			st.smtpHost = "127.0.0.1";
			st.smtpPort = server.Port;
			st.smtpUser = "potton";
			st.smtpPass = Driver.Encrypt(password);
			st.mailFrom = "potton@example.com";
		}

		/// <summary>
		/// Assumes a dropped file is appended last, and selects it for the send-selected menu.
		/// </summary>
		private void AddSelected(string file)
		{
			d.Drop(file);
			d.List.Items[d.List.Items.Count - 1].Selected = true;
		}

		[Fact]
		public void Start_WindowStaysOpen()
		{
			// Runs the built program under mono with HOME in a new empty folder. The test passes
			// only if the program is still running after 6 seconds, and an early exit reports its
			// standard error.
			string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Potton.exe");
			ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, RedirectStandardError = true };
			info.EnvironmentVariables["HOME"] = Path.GetDirectoryName(Driver.MakeFile("x", ""));
			info.EnvironmentVariables["MONO_IOMAP"] = "all";
			Process p = Process.Start(info);
			bool exited = p.WaitForExit(6000);
			if (!exited) p.Kill();
			Assert.False(exited, exited ? p.StandardError.ReadToEnd() : "");
			Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(exe), "potton.chm")));
		}

		[Fact]
		public void AddFiles_SizeShownAndLimitApplied()
		{
			// Neither a folder nor a missing path is added.
			d.Drop(Path.GetDirectoryName(Driver.MakeFile("x", "")), "/tmp/無いファイル.txt");
			Assert.Empty(d.List.Items);

			st.FileLimitter = true;
			st.LimitFileSize = 10;
			// With a 10-byte limit, the 5-byte file is added and the 20-byte file brings one size
			// error dialog.
			d.Answer("ファイルサイズエラー", DialogResult.OK);
			d.Drop(Driver.MakeFile("small.txt", "12345"), Driver.MakeFile("big.txt", new string('x', 20)));
			Assert.Equal(new[] { "ファイルサイズエラー" }, d.Seen);
			Assert.Equal("5", d.List.Items.Cast<ListViewItem>().Single().SubItems[1].Text);

			// With the limiter off, the 20-byte file is added, but its size cell is expected in
			// red against LimitFileSize 10.
			st.FileLimitter = false;
			d.Drop(Driver.MakeFile("big.txt", new string('x', 20)));
			Assert.True(d.List.Items[0].UseItemStyleForSubItems);
			Assert.Equal(Color.Red, d.List.Items[1].SubItems[1].ForeColor);
		}

		[Fact]
		public void SendSelected_OneMailWithAttachment()
		{
			st.IsSendDlg = true;
			d.Get<TextBox>("textBox1").Text = "こんにちは";
			AddSelected(Driver.MakeFile("報告.txt", "本文データ"));
			d.Answer("送信の確認", DialogResult.OK);
			d.Click("選択したファイルの送信SToolStripMenuItem");

			Assert.Equal(new[] { "送信の確認" }, d.Seen);
			MimeMessage m = servers.Plain.Messages().Single();
			Assert.Equal("☆ぽっとん｜報告.txt", m.Subject);
			Assert.Equal("to@example.com", m.Headers["X-Envelope-To"]);
			Assert.Equal("to@example.com", m.To.Mailboxes.Single().Address);
			Assert.Contains("こんにちは", m.TextBody);
			MimePart file = (MimePart)m.Attachments.Single();
			Assert.Equal("報告.txt", file.FileName);
			MemoryStream bytes = new MemoryStream();
			file.Content.DecodeTo(bytes);
			Assert.Equal("本文データ", System.Text.Encoding.UTF8.GetString(bytes.ToArray()));
			// A sent file leaves the list, and a summary line is logged.
			Assert.Empty(d.List.Items);
			Assert.Contains("以上の1件のファイルを送信しました。（宛先：to@example.com）", d.Log);
		}

		[Fact]
		public void SendAll_OneMailSkippingOverLimit()
		{
			// The 200-byte file is dropped while the limiter is off, so it is listed. Send-all
			// with the limit of 100 then skips it, mails the other two in drop order and leaves
			// only it listed.
			string big = Driver.MakeFile("big.bin", new string('x', 200));
			d.Drop(Driver.MakeFile("a.txt", "a"), big, Driver.MakeFile("b.txt", "b"));
			st.FileLimitter = true;
			d.Click("全ファイルの一括送信AToolStripMenuItem");

			MimeMessage m = servers.Plain.Messages().Single();
			Assert.Equal("☆ぽっとん｜複数ファイル送信（2件)", m.Subject);
			Assert.Equal(new[] { "a.txt", "b.txt" }, m.Attachments.Select(a => ((MimePart)a).FileName));
			Assert.Contains("サイズが大きいので、送信をキャンセル:" + big, d.Log);
			Assert.Equal(big, d.List.Items.Cast<ListViewItem>().Single().Text);
		}

		[Fact]
		public void ToolOptions_AutoSendIndividuallyThenClose()
		{
			// The drop itself sends one mail per file and then disposes the form. Subjects are
			// sorted because arrival order is not checked.
			d.Get<ToolStripMenuItem>("自動送信AToolStripMenuItem").Checked = true;
			d.Get<ToolStripMenuItem>("常に個別送信ToolStripMenuItem").Checked = true;
			d.Get<ToolStripMenuItem>("送信後に終了EToolStripMenuItem").Checked = true;
			d.Drop(Driver.MakeFile("a.txt", "a"), Driver.MakeFile("b.txt", "b"));

			Assert.Equal(new[] { "☆ぽっとん｜a.txt", "☆ぽっとん｜b.txt" }, servers.Plain.Messages().Select(m => m.Subject).OrderBy(s => s));
			Assert.True(d.Form.IsDisposed);
		}

		[Fact]
		public void SendToGroup_EveryAddressOfPtgm()
		{
			string folder = d.Get<string>("DataFolderPath");
			Directory.CreateDirectory(folder);
			// A recipient starting with $ names a .ptgm file in the data folder; the blank line
			// adds no recipient.
			File.WriteAllText(Path.Combine(folder, "team.ptgm"), "a@example.com\n\nb@example.com\n");
			d.To.Text = "$team";
			AddSelected(Driver.MakeFile("a.txt", "a"));
			d.Click("ファイルを送信SToolStripMenuItem");

			MimeMessage m = servers.Plain.Messages().Single();
			Assert.Equal("a@example.com, b@example.com", m.Headers["X-Envelope-To"]);
			// The To header holds only ♪, which MailHeaders encodes because it does not parse as
			// an address list.
			Assert.Equal("♪", Rfc2047.DecodeText(m.Headers.Single(h => h.Id == HeaderId.To).RawValue).Trim());

			// A group with no file gives one error dialog and sends nothing.
			d.To.Text = "$nosuch";
			AddSelected(Driver.MakeFile("b.txt", "b"));
			d.Answer("エラー", DialogResult.OK);
			d.Click("ファイルを送信SToolStripMenuItem");
			Assert.Equal(new[] { "エラー" }, d.Seen);
			Assert.Single(d.List.Items);
		}

		[Fact]
		public void OverSsl_CertificateQuestionDecides()
		{
			// The stub raises CertificateValidation only on policy errors, so the TLS server's
			// certificate must fail validation for this question to appear.
			Use(servers.Tls, "secret");
			st.IsOverSSL = true;
			AddSelected(Driver.MakeFile("a.txt", "a"));
			d.Answer("証明書の確認", DialogResult.Yes);
			d.Click("選択したファイルの送信SToolStripMenuItem");
			Assert.Single(servers.Tls.Messages());

			AddSelected(Driver.MakeFile("b.txt", "b"));
			// Answering No cancels the connection, so an error dialog appears and the file stays
			// listed.
			d.Answer("証明書の確認", DialogResult.No);
			d.Answer("エラー", DialogResult.OK);
			d.Click("選択したファイルの送信SToolStripMenuItem");
			Assert.Equal(new[] { "証明書の確認", "証明書の確認", "エラー" }, d.Seen);
			Assert.Single(servers.Tls.Messages());
			Assert.Single(d.List.Items);
		}

		[Fact]
		public void SendErrors_WrongPasswordAndRefusedRecipient()
		{
			// The logon fails, so both send commands show an error dialog and keep the file.
			Use(servers.Plain, "wrong");
			AddSelected(Driver.MakeFile("a.txt", "a"));
			d.Answer("エラー", DialogResult.OK);
			d.Click("選択したファイルの送信SToolStripMenuItem");
			d.Answer("エラー", DialogResult.OK);
			d.Click("全ファイルの一括送信AToolStripMenuItem");
			Assert.Equal(new[] { "エラー", "エラー" }, d.Seen);
			Assert.Single(d.List.Items);

			Use(servers.Plain, "secret");
			// The server refuses this recipient. The stub reports the status code and message, and
			// they appear in the log.
			d.To.Text = "someone@other.org";
			d.Click("選択したファイルの送信SToolStripMenuItem");
			Assert.Contains("送信エラー：550 5.7.1 Relaying denied: someone@other.org", d.Log);
			Assert.Empty(servers.Plain.Messages());
			Assert.Single(d.List.Items);
		}

		[Fact]
		public void SendWarnings_NoSelectionAndEmptyList()
		{
			// An empty list, then a list with nothing selected, each give one error dialog.
			d.Answer("エラー", DialogResult.OK);
			d.Click("全ファイルの一括送信AToolStripMenuItem");
			d.Drop(Driver.MakeFile("a.txt", "a"));
			d.Answer("エラー", DialogResult.OK);
			d.Click("選択したファイルの送信SToolStripMenuItem");
			Assert.Equal(new[] { "エラー", "エラー" }, d.Seen);
			Assert.Single(d.List.Items);
			Assert.Empty(servers.Plain.Messages());
		}

		[Fact]
		public void Options_OkStoresAndCancelDrops()
		{
			d.Answer("オプション", f =>
			{
				Form2 o = (Form2)f;
				o.textBox1.Text = "smtp.example.com";
				o.textBox2.Text = "587";
				o.textBox3.Text = "user1";
				o.maskedTextBox1.Text = "pa55";
				o.textBox4.Text = "me@example.com";
				o.checkBox5.Checked = true;
				o.textBox5.Text = "d1@example.com";
				o.textBox9.Text = "$team";
				o.checkBox2.Checked = true;
				o.numericUpDown1.Value = 5000000;
				o.checkBox3.Checked = true;
				o.textBox10.Text = "/tmp";
				o.checkBox4.Checked = false;
				((Button)o.AcceptButton).PerformClick();
			});
			d.Click("オプションOToolStripMenuItem");
			// The port is expected as an int and the size limit as a decimal.
			Assert.Equal(new object[] { "smtp.example.com", 587, "user1", "me@example.com", true, true, 5000000m, true, "/tmp", false },
				new object[] { st.smtpHost, st.smtpPort, st.smtpUser, st.mailFrom, st.IsOverSSL, st.FileLimitter, st.LimitFileSize, st.LogSave, st.LogfileLocation, st.IsSendDlg });
			Assert.NotEqual("pa55", st.smtpPass);
			Assert.Equal("pa55", Driver.Decrypt(st.smtpPass));
			// The combo box gets the five destinations in order, with empty ones kept as empty
			// strings.
			Assert.Equal(new[] { "d1@example.com", "", "", "", "$team" }, d.To.Items.Cast<string>());

			string shown = null;
			// Reopening shows the stored host and the decrypted password; Cancel keeps the host.
			d.Answer("オプション", f =>
			{
				Form2 o = (Form2)f;
				shown = o.textBox1.Text + " " + o.maskedTextBox1.Text;
				o.textBox1.Text = "other";
				((Button)o.CancelButton).PerformClick();
			});
			d.Click("オプションOToolStripMenuItem");
			Assert.Equal("smtp.example.com pa55", shown);
			Assert.Equal("smtp.example.com", st.smtpHost);
		}

		[Fact]
		public void About_ShowsVersion()
		{
			string text = null;
			d.Answer("バージョン情報", f =>
			{
				// Joins the text of every control so the version can be searched.
				text = string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text));
				((Button)f.AcceptButton).PerformClick();
			});
			d.Click("バージョン情報IToolStripMenuItem");
			Assert.Contains("1.50", text);
		}

		[Fact]
		public void EditList_DeleteAndClear()
		{
			// The menu removes the first file and the Delete key the second; clear-all then
			// empties the list.
			d.Drop(Driver.MakeFile("a.txt", "a"), Driver.MakeFile("b.txt", "b"), Driver.MakeFile("c.txt", "c"));
			d.List.Items[0].Selected = true;
			d.Click("削除DToolStripMenuItem");
			d.List.Items[0].Selected = true;
			Driver.Call(d.Form, "listView1_KeyDown", d.List, new KeyEventArgs(Keys.Delete));
			Assert.EndsWith("c.txt", d.List.Items.Cast<ListViewItem>().Single().Text);
			d.Drop(Driver.MakeFile("d.txt", "d"));
			d.List.Items[0].Selected = true;
			d.Click("リストを全クリアAToolStripMenuItem");
			Assert.Empty(d.List.Items);
		}

		[Fact]
		public void Exit_SavesSettingsAndAppendsLog()
		{
			string folder = Path.GetDirectoryName(Driver.MakeFile("x", ""));
			st.LogSave = true;
			st.LogfileLocation = folder;
			st.IndividuallySending = false;
			d.Get<ToolStripMenuItem>("常に個別送信ToolStripMenuItem").Checked = true;
			d.Get<ListBox>("listBox1").Items.Add("ログの行");
			// Calling the handler directly does not close the form. The log lines and the end
			// marker are expected in potton.log, and the menu state in IndividuallySending.
			Driver.Call(d.Form, "Form1_FormClosing", d.Form, new FormClosingEventArgs(CloseReason.UserClosing, false));

			Assert.True(st.IndividuallySending);
			Assert.Equal(new[] { "ログの行", "************************END" }, File.ReadAllLines(Path.Combine(folder, "potton.log")));
		}
	}
}
