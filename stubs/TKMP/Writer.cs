// TKMP メールライブラリの代用品（スタブ）：メールの組み立て。
// Form1 が呼ぶメンバーだけを持ち、中身は MimeKit で作る。
using System.Collections.Generic;
using System.IO;
using System.Text;
using MimeKit;
using MimeKit.Utils;

namespace TKMP.Writer
{
	/// <summary>
	/// メール本体のパーツ（テキスト・ファイル・マルチパート）
	/// </summary>
	public abstract class PartBase
	{
		internal MimeEntity Entity;
	}

	public class TextPart : PartBase
	{
		public TextPart(string text)
		{
			Entity = new MimeKit.TextPart("plain") { Text = text };
		}
	}

	public class FilePart : PartBase
	{
		public FilePart(string path)
		{
			Entity = new MimePart(MimeTypes.GetMimeType(path))
			{
				Content = new MimeContent(new MemoryStream(File.ReadAllBytes(path))),
				ContentDisposition = new ContentDisposition(ContentDisposition.Attachment),
				ContentTransferEncoding = ContentEncoding.Base64,
				FileName = Path.GetFileName(path)
			};
		}
	}

	public class MultiPart : PartBase
	{
		public MultiPart(params PartBase[] parts)
		{
			Entity = new Multipart("mixed");
			foreach (PartBase part in parts)
			{
				AddPart(part);
			}
		}

		public void AddPart(PartBase part)
		{
			((Multipart)Entity).Add(part.Entity);
		}
	}

	/// <summary>
	/// ヘッダ：与えられた順に並べ、ASCII 以外はメール用にエンコードする
	/// </summary>
	public class MailHeaders : List<Header>
	{
		private static ParserOptions strict = new ParserOptions { AllowAddressesWithoutDomain = false };

		public void Add(string name, string value)
		{
			InternetAddressList list;
			Header header = new Header(name, value);
			if (!InternetAddressList.TryParse(strict, value, out list))
			{
				// アドレスとして読めない値（"♪" だけの To など）はそのまま文字列としてエンコード
				string text = Encoding.ASCII.GetString(Rfc2047.EncodeText(Encoding.UTF8, value));
				header.SetRawValue(Encoding.ASCII.GetBytes(" " + text + "\r\n"));
			}
			Add(header);
		}
	}

	/// <summary>
	/// 送信するメール：ヘッダは与えられた順のまま、宛先は封筒（RCPT TO）だけに使う
	/// </summary>
	public class MailWriter
	{
		public string FromAddress;
		public List<string> ToAddressList = new List<string>();
		public MailHeaders Headers = new MailHeaders();
		public PartBase MainPart;

		internal MimeMessage CreateMessage()
		{
			MimeMessage message = new MimeMessage();
			message.Headers.Clear();
			foreach (Header header in Headers)
			{
				message.Headers.Add(header);
			}
			message.Body = MainPart.Entity;
			return message;
		}
	}
}
