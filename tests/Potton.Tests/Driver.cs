/*
 * Drives a Form1 that is never shown. Get and Call reach its private fields and methods by name
 * through reflection. Answer polls the open forms every 100 ms for the dialog it waits for, and
 * then answers it on that form's thread. It is set up before the step that opens the dialog,
 * because a modal dialog blocks that step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Potton.Tests
{
	/// <summary>
	/// 表示しない Form1 をそのハンドラとコントロールで動かし、モーダルの質問に答える
	/// </summary>
	public class Driver : IDisposable
	{
		/// <summary>
		/// The key passed to Form1's static Encrypt and Decrypt.
		/// </summary>
		public const string Key = "ENCRYPTION_KEY_PLACEHOLDER";
		public Form1 Form = new Form1();
		/// <summary>
		/// Captions answered, in order; it is also the lock that guards timers.
		/// </summary>
		public List<string> Seen = new List<string>();
		private List<System.Threading.Timer> timers = new List<System.Threading.Timer>();

		public Driver()
		{
			IntPtr handle = List.Handle;	// 表示はしないが、選択と終了処理にはハンドルが要る
			// Turns auto-send off so that a drop only fills the list, unless a test turns it back
			// on.
			Get<ToolStripMenuItem>("自動送信AToolStripMenuItem").Checked = false;
		}

		/// <summary>
		/// A wrong field name or type throws instead of giving a default.
		/// </summary>
		public T Get<T>(string field)
		{
			return (T)typeof(Form1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
		}

		public static object Call(object target, string method, params object[] args)
		{
			return typeof(Form1).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).Invoke(target, args);
		}

		public static string Encrypt(string text) { return (string)Call(null, "Encrypt", text, Key); }
		public static string Decrypt(string text) { return (string)Call(null, "Decrypt", text, Key); }

		public ListView List { get { return Get<ListView>("listView1"); } }
		public ComboBox To { get { return Get<ComboBox>("comboBox1"); } }
		public string Log { get { return string.Join("\n", Get<ListBox>("listBox1").Items.Cast<object>()); } }

		public void Click(string menuItem)
		{
			Get<ToolStripItem>(menuItem).PerformClick();
		}

		public void Drop(params string[] files)
		{
			DataObject data = new DataObject(DataFormats.FileDrop, files);
			Call(Form, "listView1_DragDrop", List, new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
		}

		public void Answer(string caption, Action<Form> act)
		{
			// 証明書の確認は別スレッドで出ることがあるので、スレッドタイマーで探して、そのフォームのスレッドで答える
			System.Threading.Timer timer = null;
			timer = new System.Threading.Timer(delegate
			{
				lock (Seen)
				{
					Form dialog = null;
					// Enumerating OpenForms can throw while forms open or close; the next tick
					// tries again.
					try { dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == caption && f.Visible); }
					catch (InvalidOperationException) { }
					// The Contains check keeps a second, overlapping tick from answering twice. A
					// tick that runs before Add finds nothing and waits for a later tick.
					if (dialog != null && timers.Contains(timer))
					{
						timers.Remove(timer);
						timer.Dispose();
						Seen.Add(caption);
						dialog.BeginInvoke(act, dialog);
					}
				}
			}, null, 100, 100);
			lock (Seen) timers.Add(timer);
		}

		public void Answer(string caption, DialogResult result)
		{
			Answer(caption, f => f.DialogResult = result);
		}

		/// <summary>
		/// A new GUID folder per call lets files with the same name exist side by side.
		/// </summary>
		public static string MakeFile(string name, string content)
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, name), content);
			return Path.Combine(dir, name);
		}

		public void Dispose()
		{
			lock (Seen) timers.ForEach(t => t.Dispose());
			Form.Dispose();
		}
	}
}
