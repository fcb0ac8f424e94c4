/*
 * Queues files in a list view and mails them as attachments over SMTP through the TKMP library,
 * either one message per file or all files in one message. Files enter by drag and drop, the add
 * dialog or command-line arguments, all through ListPlus, and each row stores its byte size as
 * text that SizeCheck and both send methods parse back. SelectItem_Send and AllItem_Send build the
 * same kind of message and take recipients from the combo box or from a list file named with a
 * leading '$'. They remove rows only after a successful send, then call AutoExit. Settings persist
 * through Properties.Settings, with the SMTP password kept as TripleDES output mapped one byte per
 * char; Form1_Shown restores them and Form1_FormClosing saves them and appends the send log to a
 * file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using TKMP;
using TKMP.Net;
using TKMP.Writer;

namespace Potton
{
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		/// <summary>
		/// Send queue: column 0 holds the full path, column 1 the size in bytes as text;
		/// MultiSelect is off, so SelectedItems has at most one entry.
		/// </summary>
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ToolStripMenuItem ファイルFToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 送信ファイルの追加OToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem メール送信SToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem 終了XToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ツールTToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem オプションOToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ヘルプHToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 選択したファイルの送信SToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 全ファイルの一括送信AToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 目次CToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem バージョン情報IToolStripMenuItem;
		/// <summary>
		/// When checked, adding files by drop, dialog or command line immediately runs AllItem_Send
		/// on the whole list.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem 自動送信AToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 送信先SToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem デフォルトDToolStripMenuItem;
		/// <summary>
		/// Recipient box: plain text is used as one address, while text starting with '$' names a
		/// .ptgm list file in DataFolderPath.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		/// <summary>
		/// Send log shown to the user; Form1_FormClosing writes each entry to potton.log when
		/// LogSave is on.
		/// </summary>
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem 削除DToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ファイルを送信SToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem リストを全クリアAToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
		private System.Windows.Forms.ToolStripMenuItem ソフトウェアの更新を確認CToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
		/// <summary>
		/// Switches AllItem_Send to a loop of SelectItem_Send calls, one message per file.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem 常に個別送信ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 送信後に終了EToolStripMenuItem;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label2;

		/// <summary>
		/// Parent folder of the per-user app data path, so recipient lists and the default log
		/// location do not depend on the last path segment.
		/// </summary>
		private String DataFolderPath;

		public Form1()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			
			DataFolderPath = Application.LocalUserAppDataPath;
			// Cuts the path at its last separator, e.g. "A\B\C" becomes "A\B"; the folder itself
			// is not created here.
			DataFolderPath = DataFolderPath.Substring(0, DataFolderPath.LastIndexOf(Path.DirectorySeparatorChar)); //上位フォルダを消す
		}



		/**
		 *	Dispose は、使用中のすべてのリソースをクリーンアップします。
		 */
		protected override void Dispose( bool disposing )
		{
			// Designer components are disposed only on an explicit Dispose, not from the finalizer
			// path.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows フォーム デザイナで生成されたコード
		/**
		 *	デザイナ サポートに必要なメソッドです。このメソッドの内容を
		 *	コード エディタで変更しないでください。
		 */
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Besides building controls, binds the form Location, ClientSize and the splitter distance
		/// to settings with OnPropertyChanged, so the Save call at closing stores the current
		/// window layout.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.削除DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.リストを全クリアAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
			this.ファイルを送信SToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.ファイルFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.送信ファイルの追加OToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.メール送信SToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.選択したファイルの送信SToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.全ファイルの一括送信AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.終了XToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ツールTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.自動送信AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.常に個別送信ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.送信後に終了EToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.送信先SToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.デフォルトDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
			this.オプションOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ヘルプHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.目次CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.ソフトウェアの更新を確認CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.バージョン情報IToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.panel1 = new System.Windows.Forms.Panel();
			this.button1 = new System.Windows.Forms.Button();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.contextMenuStrip1.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// listView1
			// 
			this.listView1.AllowDrop = true;
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
			this.listView1.ContextMenuStrip = this.contextMenuStrip1;
			this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.HideSelection = false;
			this.listView1.Location = new System.Drawing.Point(0, 0);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.ShowItemToolTips = true;
			this.listView1.Size = new System.Drawing.Size(360, 141);
			this.listView1.TabIndex = 4;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView1_DragDrop);
			this.listView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.listView1_DragEnter);
			this.listView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyDown);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "ファイル名";
			this.columnHeader1.Width = 204;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "サイズ(byte)";
			this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader2.Width = 88;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.削除DToolStripMenuItem,
            this.リストを全クリアAToolStripMenuItem,
            this.toolStripMenuItem5,
            this.ファイルを送信SToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(174, 76);
			// 
			// 削除DToolStripMenuItem
			// 
			this.削除DToolStripMenuItem.Name = "削除DToolStripMenuItem";
			this.削除DToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
			this.削除DToolStripMenuItem.Text = "削除(&D)";
			this.削除DToolStripMenuItem.Click += new System.EventHandler(this.削除DToolStripMenuItem_Click);
			// 
			// リストを全クリアAToolStripMenuItem
			// 
			this.リストを全クリアAToolStripMenuItem.Name = "リストを全クリアAToolStripMenuItem";
			this.リストを全クリアAToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
			this.リストを全クリアAToolStripMenuItem.Text = "リストを全クリア(&A)";
			this.リストを全クリアAToolStripMenuItem.Click += new System.EventHandler(this.リストを全クリアAToolStripMenuItem_Click);
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size(170, 6);
			// 
			// ファイルを送信SToolStripMenuItem
			// 
			this.ファイルを送信SToolStripMenuItem.Name = "ファイルを送信SToolStripMenuItem";
			this.ファイルを送信SToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
			this.ファイルを送信SToolStripMenuItem.Text = "このファイルを送信(&S)";
			this.ファイルを送信SToolStripMenuItem.Click += new System.EventHandler(this.SelectItem_Send);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ファイルFToolStripMenuItem,
            this.ツールTToolStripMenuItem,
            this.ヘルプHToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(360, 24);
			this.menuStrip1.TabIndex = 5;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// ファイルFToolStripMenuItem
			// 
			this.ファイルFToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.送信ファイルの追加OToolStripMenuItem,
            this.メール送信SToolStripMenuItem,
            this.toolStripMenuItem1,
            this.終了XToolStripMenuItem});
			this.ファイルFToolStripMenuItem.Name = "ファイルFToolStripMenuItem";
			this.ファイルFToolStripMenuItem.Size = new System.Drawing.Size(67, 20);
			this.ファイルFToolStripMenuItem.Text = "ファイル(&F)";
			// 
			// 送信ファイルの追加OToolStripMenuItem
			// 
			this.送信ファイルの追加OToolStripMenuItem.Name = "送信ファイルの追加OToolStripMenuItem";
			this.送信ファイルの追加OToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
			this.送信ファイルの追加OToolStripMenuItem.Text = "送信ファイルの追加(&O)";
			this.送信ファイルの追加OToolStripMenuItem.Click += new System.EventHandler(this.SendFile_Add);
			// 
			// メール送信SToolStripMenuItem
			// 
			this.メール送信SToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.選択したファイルの送信SToolStripMenuItem,
            this.全ファイルの一括送信AToolStripMenuItem});
			this.メール送信SToolStripMenuItem.Name = "メール送信SToolStripMenuItem";
			this.メール送信SToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
			this.メール送信SToolStripMenuItem.Text = "メール送信(&S)";
			// 
			// 選択したファイルの送信SToolStripMenuItem
			// 
			this.選択したファイルの送信SToolStripMenuItem.Name = "選択したファイルの送信SToolStripMenuItem";
			this.選択したファイルの送信SToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
			this.選択したファイルの送信SToolStripMenuItem.Text = "選択したファイルの送信(&S)";
			this.選択したファイルの送信SToolStripMenuItem.Click += new System.EventHandler(this.SelectItem_Send);
			// 
			// 全ファイルの一括送信AToolStripMenuItem
			// 
			this.全ファイルの一括送信AToolStripMenuItem.Name = "全ファイルの一括送信AToolStripMenuItem";
			this.全ファイルの一括送信AToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
			this.全ファイルの一括送信AToolStripMenuItem.Text = "全ファイルの一括送信(&A)";
			this.全ファイルの一括送信AToolStripMenuItem.Click += new System.EventHandler(this.AllItem_Send);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(180, 6);
			// 
			// 終了XToolStripMenuItem
			// 
			this.終了XToolStripMenuItem.Name = "終了XToolStripMenuItem";
			this.終了XToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
			this.終了XToolStripMenuItem.Text = "終了(&X)";
			this.終了XToolStripMenuItem.Click += new System.EventHandler(this.終了XToolStripMenuItem_Click);
			// 
			// ツールTToolStripMenuItem
			// 
			this.ツールTToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.自動送信AToolStripMenuItem,
            this.常に個別送信ToolStripMenuItem,
            this.送信後に終了EToolStripMenuItem,
            this.送信先SToolStripMenuItem,
            this.toolStripMenuItem6,
            this.オプションOToolStripMenuItem});
			this.ツールTToolStripMenuItem.Name = "ツールTToolStripMenuItem";
			this.ツールTToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
			this.ツールTToolStripMenuItem.Text = "ツール(&T)";
			// 
			// 自動送信AToolStripMenuItem
			// 
			this.自動送信AToolStripMenuItem.Checked = true;
			this.自動送信AToolStripMenuItem.CheckOnClick = true;
			this.自動送信AToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.自動送信AToolStripMenuItem.Name = "自動送信AToolStripMenuItem";
			this.自動送信AToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
			this.自動送信AToolStripMenuItem.Text = "自動送信(&A)";
			this.自動送信AToolStripMenuItem.ToolTipText = "ここにチェックがあると、D&D時に自動で送信されます。";
			// 
			// 常に個別送信ToolStripMenuItem
			// 
			this.常に個別送信ToolStripMenuItem.CheckOnClick = true;
			this.常に個別送信ToolStripMenuItem.Name = "常に個別送信ToolStripMenuItem";
			this.常に個別送信ToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
			this.常に個別送信ToolStripMenuItem.Text = "常に個別送信(&I)";
			this.常に個別送信ToolStripMenuItem.ToolTipText = "ここにチェックがあると、複数件のファイルを送信するときも1件ずつ送られます。";
			// 
			// 送信後に終了EToolStripMenuItem
			// 
			this.送信後に終了EToolStripMenuItem.CheckOnClick = true;
			this.送信後に終了EToolStripMenuItem.Name = "送信後に終了EToolStripMenuItem";
			this.送信後に終了EToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
			this.送信後に終了EToolStripMenuItem.Text = "送信後に終了(&E)";
			this.送信後に終了EToolStripMenuItem.ToolTipText = "ここにチェックがあると、リストにある全部の送信が終了した後に自動で\"ぽっとん\"を終了します。";
			// 
			// 送信先SToolStripMenuItem
			// 
			this.送信先SToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.デフォルトDToolStripMenuItem});
			this.送信先SToolStripMenuItem.Name = "送信先SToolStripMenuItem";
			this.送信先SToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
			this.送信先SToolStripMenuItem.Text = "送信先(&S)";
			this.送信先SToolStripMenuItem.Visible = false;
			// 
			// デフォルトDToolStripMenuItem
			// 
			this.デフォルトDToolStripMenuItem.Checked = true;
			this.デフォルトDToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.デフォルトDToolStripMenuItem.Name = "デフォルトDToolStripMenuItem";
			this.デフォルトDToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
			this.デフォルトDToolStripMenuItem.Text = "デフォルト(&D)";
			// 
			// toolStripMenuItem6
			// 
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			this.toolStripMenuItem6.Size = new System.Drawing.Size(154, 6);
			// 
			// オプションOToolStripMenuItem
			// 
			this.オプションOToolStripMenuItem.Name = "オプションOToolStripMenuItem";
			this.オプションOToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
			this.オプションOToolStripMenuItem.Text = "オプション(&O)";
			this.オプションOToolStripMenuItem.Click += new System.EventHandler(this.オプションOToolStripMenuItem_Click);
			// 
			// ヘルプHToolStripMenuItem
			// 
			this.ヘルプHToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.目次CToolStripMenuItem,
            this.toolStripMenuItem2,
            this.ソフトウェアの更新を確認CToolStripMenuItem,
            this.toolStripMenuItem4,
            this.バージョン情報IToolStripMenuItem});
			this.ヘルプHToolStripMenuItem.Name = "ヘルプHToolStripMenuItem";
			this.ヘルプHToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
			this.ヘルプHToolStripMenuItem.Text = "ヘルプ(&H)";
			// 
			// 目次CToolStripMenuItem
			// 
			this.目次CToolStripMenuItem.Name = "目次CToolStripMenuItem";
			this.目次CToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
			this.目次CToolStripMenuItem.Text = "目次(&C)";
			this.目次CToolStripMenuItem.Click += new System.EventHandler(this.目次CToolStripMenuItem_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(203, 6);
			// 
			// ソフトウェアの更新を確認CToolStripMenuItem
			// 
			this.ソフトウェアの更新を確認CToolStripMenuItem.Enabled = false;
			this.ソフトウェアの更新を確認CToolStripMenuItem.Name = "ソフトウェアの更新を確認CToolStripMenuItem";
			this.ソフトウェアの更新を確認CToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
			this.ソフトウェアの更新を確認CToolStripMenuItem.Text = "ソフトウェアの更新を確認(&C)";
			this.ソフトウェアの更新を確認CToolStripMenuItem.Visible = false;
			this.ソフトウェアの更新を確認CToolStripMenuItem.Click += new System.EventHandler(this.ソフトウェアの更新を確認CToolStripMenuItem_Click);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(203, 6);
			this.toolStripMenuItem4.Visible = false;
			// 
			// バージョン情報IToolStripMenuItem
			// 
			this.バージョン情報IToolStripMenuItem.Name = "バージョン情報IToolStripMenuItem";
			this.バージョン情報IToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
			this.バージョン情報IToolStripMenuItem.Text = "バージョン情報(&A)";
			this.バージョン情報IToolStripMenuItem.Click += new System.EventHandler(this.Help_About);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panel1.Controls.Add(this.textBox1);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.button1);
			this.panel1.Controls.Add(this.comboBox1);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 24);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(360, 97);
			this.panel1.TabIndex = 6;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(271, 3);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(86, 23);
			this.button1.TabIndex = 2;
			this.button1.Text = "一括送信";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.AllItem_Send);
			// 
			// comboBox1
			// 
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Location = new System.Drawing.Point(50, 5);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(215, 20);
			this.comboBox1.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label1.ForeColor = System.Drawing.SystemColors.Info;
			this.label1.Location = new System.Drawing.Point(3, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(44, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "送信先";
			// 
			// splitContainer1
			// 
			this.splitContainer1.BackColor = System.Drawing.SystemColors.ControlDark;
			this.splitContainer1.DataBindings.Add(new System.Windows.Forms.Binding("SplitterDistance", global::Potton.Properties.Settings.Default, "SplitterDist", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 121);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.listView1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.listBox1);
			this.splitContainer1.Size = new System.Drawing.Size(360, 218);
			this.splitContainer1.SplitterDistance = global::Potton.Properties.Settings.Default.SplitterDist;
			this.splitContainer1.TabIndex = 5;
			// 
			// listBox1
			// 
			this.listBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBox1.FormattingEnabled = true;
			this.listBox1.ItemHeight = 12;
			this.listBox1.Location = new System.Drawing.Point(0, 0);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(360, 73);
			this.listBox1.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label2.ForeColor = System.Drawing.SystemColors.Info;
			this.label2.Location = new System.Drawing.Point(3, 29);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(55, 12);
			this.label2.TabIndex = 3;
			this.label2.Text = "メッセージ";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(5, 44);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox1.Size = new System.Drawing.Size(352, 47);
			this.textBox1.TabIndex = 4;
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = global::Potton.Properties.Settings.Default.MyClientSize;
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.menuStrip1);
			this.DataBindings.Add(new System.Windows.Forms.Binding("Location", global::Potton.Properties.Settings.Default, "MyLocation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.DataBindings.Add(new System.Windows.Forms.Binding("ClientSize", global::Potton.Properties.Settings.Default, "MyClientSize", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = global::Potton.Properties.Settings.Default.MyLocation;
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "Form1";
			this.Text = "〒 ぽっとん";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
			this.Shown += new System.EventHandler(this.Form1_Shown);
			this.contextMenuStrip1.ResumeLayout(false);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void listView1_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Accepts any drag; listView1_DragDrop checks for file-drop data itself.
			e.Effect = DragDropEffects.All;
		}

		/// <summary>
		/// A row is added only when the path names an existing file; directories fail
		/// FileInfo.Exists and are skipped silently. The same path can be added twice and then
		/// appears as two rows.
		/// </summary>
		private void ListPlus(string FileName)
		{
			ListViewItem item1 = new ListViewItem();
			item1.Text = FileName;
			FileInfo fi = new FileInfo(FileName);
			if (!fi.Exists)
			{
				return;	//フォルダや無いファイルは加えない
			}
			long size = fi.Length;
			// Oversize files are rejected only when FileLimitter is on; otherwise they are listed
			// and SizeCheck marks them red.
			if (Properties.Settings.Default.FileLimitter && size > Properties.Settings.Default.LimitFileSize)
			{
				MessageBox.Show("追加しようとしたファイルのサイズが大きすぎます。\n" + FileName, "ファイルサイズエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			item1.SubItems.Add(size.ToString());
			listView1.Items.Add(item1);

			SizeCheck();
		}

		/// <summary>
		/// Recolors every row against LimitFileSize whether or not FileLimitter is on; turning
		/// UseItemStyleForSubItems back on hides an earlier red color without resetting it.
		/// </summary>
		private void SizeCheck()
		{
			//サイズが制限を超えたファイルは色を変える
			for (int i = 0; i < listView1.Items.Count; i++)
			{
				// Parsing succeeds because ListPlus is the only code shown that adds rows, and it
				// always writes a long.
				if(long.Parse(listView1.Items[i].SubItems[1].Text) > Properties.Settings.Default.LimitFileSize)
				{
					listView1.Items[i].UseItemStyleForSubItems = false;
					listView1.Items[i].SubItems[1].ForeColor = Color.Red;
				}
				else
				{
					listView1.Items[i].UseItemStyleForSubItems = true;
				}
			}
			listView1.Refresh();
		}

		private void listView1_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop)) 
			{
				string[] array = (string[])e.Data.GetData(DataFormats.FileDrop);
				foreach (string s in array)
				{
					ListPlus(s);
				}
			}
			
			// Runs even when the drop carried no files; AllItem_Send then reports an empty list if
			// nothing is queued.
			if(自動送信AToolStripMenuItem.Checked)
			{
				AllItem_Send(sender, e);
			}
		}

		/// <summary>
		/// Sends the one selected row as its own message. Every early return leaves the row in the
		/// list, which is how the individual-send loop in AllItem_Send detects failure and stops.
		/// </summary>
		private void SelectItem_Send ( Object sender, EventArgs e)
		{
			if(listView1.SelectedItems.Count == 0)
			{
				MessageBox.Show(
					"リストからファイルが選択されていません。",
					"エラー",
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				return;
			}

			// The confirmation is skipped when IsSendDlg is off, which AllItem_Send forces during
			// individual sending.
			if(Properties.Settings.Default.IsSendDlg && MessageBox.Show(
				"アドレス：" + comboBox1.Text + " へ１件のファイルを送信します。",
				"送信の確認",
				MessageBoxButtons.OKCancel,
				MessageBoxIcon.Question)
				== DialogResult.Cancel)
			{
				return;
			}
			
			if(Properties.Settings.Default.FileLimitter && long.Parse(listView1.SelectedItems[0].SubItems[1].Text) > Properties.Settings.Default.LimitFileSize)
			{
				listBox1.Items.Add("サイズが大きいので、送信をキャンセル:"+listView1.SelectedItems[0].Text);
				return;
			}

			string fname = listView1.SelectedItems[0].Text;

			MailWriter writer = new MailWriter();
			writer.FromAddress = Properties.Settings.Default.mailFrom;
			writer.Headers.Add("From", "☆ <" + writer.FromAddress + ">");
			
			// Only a '$' at position 0 selects a list file; TrimStart removes every leading '$',
			// so "$team" and "$$team" both read DataFolderPath\team.ptgm.
			if(comboBox1.Text.IndexOf("$") == 0)
			{
				string toListfile = DataFolderPath + "\\" + comboBox1.Text.TrimStart(new char[]{'$'}) + ".ptgm";
				if (!File.Exists(toListfile))
				{
					MessageBox.Show("送信先リストが見つかりません。\n" + toListfile, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				// With a list file, the visible To header carries no address; the real recipients
				// go only into ToAddressList, one per non-empty line.
				writer.Headers.Add("To", "♪");
				string str_temp;
				StreamReader toListStream = new StreamReader(toListfile);
				while(!toListStream.EndOfStream)
				{
					str_temp = toListStream.ReadLine();
					if (str_temp != "")
					{
						writer.ToAddressList.Add(str_temp);
					}
				}
				toListStream.Close();
			}
			else
			{
				writer.ToAddressList.Add(comboBox1.Text);	//宛先は１個
				writer.Headers.Add("To", "♪ <" + comboBox1.Text + ">");
			}

			MultiPart mp = new MultiPart(

				new TextPart("☆ぽっとん－自動送信メール☆\r\n\r\n\r\n" + textBox1.Text),
				//テキスト

				new FilePart(fname)
				//ファイル
			);

			writer.MainPart = mp;
			writer.Headers.Add("Subject", "☆ぽっとん｜" + Path.GetFileName(fname));

			// The stored password is decrypted with the same key string the options dialog used to
			// encrypt it; a value that cannot be decrypted becomes an empty password instead of an
			// exception.
			ISmtpLogon logon = new AuthLogin(Properties.Settings.Default.smtpUser, Decrypt(Properties.Settings.Default.smtpPass, "ENCRYPTION_KEY_PLACEHOLDER"));
			SmtpClient smtp = new SmtpClient(Properties.Settings.Default.smtpHost, Properties.Settings.Default.smtpPort, logon);
			if (Properties.Settings.Default.IsOverSSL) //SSLオプション
			{
				smtp.AuthenticationProtocol = AuthenticationProtocols.SSL;
				// The handler lets the user accept or refuse a server certificate that the library
				// reports as unverified.
				smtp.CertificateValidation += new CertificateValidationHandler(smtp_CertificateValidation);
			}

			// Returns with the row still queued and the message unsent.
			if (!smtp.Connect())
			{
				MessageBox.Show("接続に失敗しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// Removed by value after sending; Items.Remove deletes the first entry equal to this
			// text.
			listBox1.Items.Add("送信中...");
			listBox1.TopIndex = listBox1.Items.Count - 1;

			// メール送信
			try
			{
				smtp.SendMail(writer);
				listBox1.Items.Remove("送信中...");
				listBox1.Items.Add(fname);
				listBox1.Items.Add("メッセージ：" + textBox1.Text);
				listBox1.Items.Add("以上の1件のファイルを送信しました。（宛先：" + comboBox1.Text + "）");
				listBox1.TopIndex = listBox1.Items.Count - 1;
				// The message box is cleared only after a successful send, so a failed send keeps
				// the typed text for a retry.
				textBox1.Text = "";
			}
			catch (TKMP.Smtp.CommandResponseException except)
			{
				listBox1.Items.Remove("送信中...");
				listBox1.Items.Add(fname);
				listBox1.Items.Add("送信エラー：" + except.ReceiveMessage);
				listBox1.TopIndex = listBox1.Items.Count - 1;
				smtp.Close();
				// Only CommandResponseException is caught; the row stays queued.
				return;
			}

			smtp.Close();

			// 送信したファイルをリストから消す
			listView1.SelectedItems[0].Remove();
			// AutoExit closes the form only when this send emptied the list, so in individual mode
			// it fires after the last file.
			AutoExit();
		}

		/// <summary>
		/// Sends every queued file, either by repeated SelectItem_Send calls or as one message with
		/// all files attached.
		/// </summary>
		private void AllItem_Send ( Object sender, EventArgs e)
		{
			if(listView1.Items.Count == 0)
			{
				MessageBox.Show(
					"リストにファイルが１つも登録されていません。",
					"エラー",
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				return;
			}

			if(Properties.Settings.Default.IsSendDlg)
			{
				if( MessageBox.Show(
						"アドレス：" + comboBox1.Text + " へ" + listView1.Items.Count.ToString() + "件のファイルを送信します。",
						"送信の確認",
						MessageBoxButtons.OKCancel,
						MessageBoxIcon.Question)
					== DialogResult.Cancel)
				{
					return;
				}
			}

			#region 個別送信
			// One confirmation covers all files, then IsSendDlg is turned off so SelectItem_Send
			// does not ask again per file; the original value is restored after the loop.
			if(常に個別送信ToolStripMenuItem.Checked)
			{
				bool tmp_confdlg = Properties.Settings.Default.IsSendDlg;
				Properties.Settings.Default.IsSendDlg = false;

				int before_count;
				do
				{
					// The loop continues only while each call shrinks the list. With 3 rows all
					// sent, counts go 3,2,1,0; if the second fails, counts go 3,2,2 and the loop
					// stops with two rows left.
					before_count = listView1.Items.Count;
					// Selecting row 0 with MultiSelect off replaces any previous selection, so
					// SelectItem_Send always sends the first row.
					listView1.Items[0].Selected = true;
					SelectItem_Send(sender, e);
				} while(listView1.Items.Count > 0 && listView1.Items.Count < before_count);

				Properties.Settings.Default.IsSendDlg = tmp_confdlg;
				return;
			}
			#endregion

			#region 複数送信

			MailWriter writer = new MailWriter();
			writer.FromAddress = Properties.Settings.Default.mailFrom;
			writer.Headers.Add("From", "☆ <" + writer.FromAddress + ">");

			if(comboBox1.Text.IndexOf("$") == 0)
			{
				string toListfile = DataFolderPath + "\\" + comboBox1.Text.TrimStart(new char[]{'$'}) + ".ptgm";
				if (!File.Exists(toListfile))
				{
					MessageBox.Show("送信先リストが見つかりません。\n" + toListfile, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				writer.Headers.Add("To", "♪");
				string str_temp;
				StreamReader toListStream = new StreamReader(toListfile);
				while(!toListStream.EndOfStream)
				{
					str_temp = toListStream.ReadLine();
					if (str_temp != "")
					{
						writer.ToAddressList.Add(str_temp);
					}
				}
				toListStream.Close();
			}
			else
			{
				writer.ToAddressList.Add(comboBox1.Text);	//宛先は１個
				writer.Headers.Add("To", "♪ <" + comboBox1.Text + ">");
			}
			
			// Files are appended to this multipart below; the text part comes first.
			MultiPart mp = new MultiPart(new TextPart("☆ぽっとん－自動送信メール☆\r\n\r\n\r\n" + textBox1.Text));
			
			//テキスト
			
			int file_count = 0;
			List<ListViewItem> sent_items = new List<ListViewItem>();
			int i = 0;
			while (i < listView1.Items.Count)
			{
				// Oversize rows are logged and skipped but stay in the list, so they block
				// AutoExit.
				if(Properties.Settings.Default.FileLimitter && long.Parse(listView1.Items[i].SubItems[1].Text) > Properties.Settings.Default.LimitFileSize)
				{
					listBox1.Items.Add("サイズが大きいので、送信をキャンセル:"+listView1.Items[i].Text);
					i++;
					continue;
				}
				string fname = listView1.Items[i].Text;
				mp.AddPart(
					new FilePart(fname)
					//ファイル
					);

				file_count++;

				// File names are logged before the send, so they appear in the log even when
				// sending fails.
				listBox1.Items.Add(fname);
				// Collected separately because removing rows inside the while loop would shift the
				// indexes.
				sent_items.Add(listView1.Items[i]);
				i++;
			}

			// Reached when every row was over the limit; nothing is sent and no message is shown
			// beyond the skip entries.
			if (file_count == 0)
			{
				return;
			}

			writer.MainPart = mp;
			writer.Headers.Add("Subject", "☆ぽっとん｜複数ファイル送信（" + file_count.ToString() + "件)");


			ISmtpLogon logon = new AuthLogin(Properties.Settings.Default.smtpUser, Decrypt(Properties.Settings.Default.smtpPass, "ENCRYPTION_KEY_PLACEHOLDER"));
			SmtpClient smtp = new SmtpClient(Properties.Settings.Default.smtpHost, Properties.Settings.Default.smtpPort, logon);
			if (Properties.Settings.Default.IsOverSSL) //SSLオプション
			{
				smtp.AuthenticationProtocol = AuthenticationProtocols.SSL;
				smtp.CertificateValidation += new CertificateValidationHandler(smtp_CertificateValidation);
			}

			if (!smtp.Connect())
			{
				MessageBox.Show("接続に失敗しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			listBox1.Items.Add("送信中...");
			listBox1.TopIndex = listBox1.Items.Count - 1;

			// メール送信
			try
			{
				// Rows are removed only after SendMail returns, so a failed send leaves the whole
				// list queued.
				smtp.SendMail(writer);
				// 送信したファイルをリストから消す
				foreach (ListViewItem item in sent_items)
				{
					item.Remove();
				}
				listBox1.Items.Remove("送信中...");
				listBox1.Items.Add("メッセージ：" + textBox1.Text);
				listBox1.Items.Add("以上の" + file_count.ToString() + "件のファイルを送信しました。（宛先：" + comboBox1.Text + "）");
				listBox1.TopIndex = listBox1.Items.Count - 1;
				textBox1.Text = "";
			}
			catch (TKMP.Smtp.CommandResponseException except)
			{
				listBox1.Items.Remove("送信中...");
				listBox1.Items.Add("送信エラー：" + except.ReceiveMessage);
				listBox1.TopIndex = listBox1.Items.Count - 1;
			}
			smtp.Close();
			
			AutoExit();
			#endregion
		}

		/// <summary>
		/// Waits half a second so the final log line is added before Close, which in turn runs
		/// Form1_FormClosing and its settings and log save.
		/// </summary>
		private void AutoExit()
		{
			// 「送信後に終了」オプション
			if(送信後に終了EToolStripMenuItem.Checked && listView1.Items.Count == 0)
			{
				listBox1.Items.Add("自動終了します！");
				listBox1.TopIndex = listBox1.Items.Count - 1;
				System.Threading.Thread.Sleep(500);
				this.Close();
			}
		}

		/// <summary>
		/// Setting e.Cancel is the rejection signal; any answer other than Yes sets it.
		/// </summary>
		private void smtp_CertificateValidation(object sender, CertificateValidationArgs e)
		{
			// 証明書を受け入れるかどうかはユーザーに確認する
			e.Cancel = MessageBox.Show(
				"サーバー証明書を確認できませんでした。接続を続けますか？",
				"証明書の確認",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Warning) != DialogResult.Yes;
		}

		/// <summary>
		/// Builds a MIME encoded-word for headers: the text is encoded as ISO-2022-JP,
		/// Base64-encoded and wrapped as =?charset?B?data?=, with BodyName supplying the charset
		/// label.
		/// </summary>
		private string EncISO2022JP(string str)
		{
			// iso-2022-jp
			Encoding jisEncoding = Encoding.GetEncoding("iso-2022-jp");

			string tempTitleString = Convert.ToBase64String(jisEncoding.GetBytes(str));

			return String.Format("=?{0}?B?{1}?=", jisEncoding.BodyName, tempTitleString);	//ISO-2022-JPエンコードで件名に使用できる文字列を返却
		}


		/// <summary>
		/// 送信ファイルの追加(&O)クリックしたとき
		/// </summary>
		private void SendFile_Add(object sender, System.EventArgs e)
		{
			// A cancelled dialog returns before the auto-send check, so nothing is sent.
			if(openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				ListPlus(openFileDialog1.FileName);
			}
			else
			{
				return;
			}

			// Runs even if ListPlus rejected the chosen file, sending whatever is already queued.
			if(自動送信AToolStripMenuItem.Checked)
			{
				AllItem_Send(sender, e);
			}
		}

		private void Help_About ( Object sender, EventArgs e)
		{
			AboutBox1 dlg = new AboutBox1();
			dlg.ShowDialog();
		}

		private void 終了XToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		#region 終了処理
		private void Form1_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			//リストビュー幅を保存
			Properties.Settings.Default.ListColumn0Width = listView1.Columns[0].Width;
			// Settings bound in InitializeComponent already hold the current location, size and
			// splitter distance, so this single Save stores them along with the values set here.
			Properties.Settings.Default.ListColumn1Width = listView1.Columns[1].Width;

			//送信先をセーブ.
			Properties.Settings.Default.mailToDef = comboBox1.SelectedIndex;

			// 「自動送信」オプション
			Properties.Settings.Default.AutoSender = 自動送信AToolStripMenuItem.Checked;

			// 「常に個別送信」オプション
			Properties.Settings.Default.IndividuallySending = 常に個別送信ToolStripMenuItem.Checked;

			// 「送信後に終了」オプション
			Properties.Settings.Default.SentAndClose = 送信後に終了EToolStripMenuItem.Checked;

			// The selected index is -1 when the combo text matches no entry, and restoring -1 in
			// Form1_Shown leaves nothing selected.
			Properties.Settings.Default.Save();


			//ログ保存が有効なら、ログファイルに出力
			if(Properties.Settings.Default.LogSave)
			{
				string logFileString = "";
				// An empty LogfileLocation means DataFolderPath; the name potton.log is always
				// appended after a backslash.
				if(Properties.Settings.Default.LogfileLocation == "" ) //義定の場所に保存
				{
					logFileString = DataFolderPath;
				}
				else //設定フォルダに保存 
				{
					logFileString = Properties.Settings.Default.LogfileLocation;
				}
				logFileString += "\\potton.log";

				// AppendText creates the file if needed and keeps earlier sessions, each ending
				// with the END marker line.
				using(StreamWriter sw = File.AppendText(logFileString))
				{
					foreach(object i in listBox1.Items)
					{
						sw.WriteLine(i.ToString());
					}
					sw.WriteLine("************************END");
				}
			}
		}
		#endregion

		/// <summary>
		/// Restores settings into the menus and combo box, starts the log, then queues command-line
		/// files; this runs after the constructor, so every control already exists.
		/// </summary>
		private void Form1_Shown(object sender, System.EventArgs e)
		{
			#region アプリケーション設定の読み込み
			// アップグレード
			if (Properties.Settings.Default.Is1stRun)
			{
				// ApplicationSettingsBase.Upgrade copies values from the previous version's
				// settings; clearing Is1stRun keeps it from running again once settings are saved.
				Properties.Settings.Default.Upgrade();
				Properties.Settings.Default.Is1stRun = false;
			}

			//リストビュー幅を再復元
			listView1.Columns[0].Width = Properties.Settings.Default.ListColumn0Width;
			listView1.Columns[1].Width = Properties.Settings.Default.ListColumn1Width;

			//送信先を復元
			comboBox1.Items.Add(Properties.Settings.Default.mailTo1);
			comboBox1.Items.Add(Properties.Settings.Default.mailTo2);
			comboBox1.Items.Add(Properties.Settings.Default.mailTo3);
			comboBox1.Items.Add(Properties.Settings.Default.mailTo4);
			// Exactly five entries are added, so mailToDef must be -1 to 4 or setting
			// SelectedIndex throws.
			comboBox1.Items.Add(Properties.Settings.Default.mailTo5);
			//送信先デフォルトを復元
			comboBox1.SelectedIndex = Properties.Settings.Default.mailToDef;

			//オプションを復元
			自動送信AToolStripMenuItem.Checked = Properties.Settings.Default.AutoSender;
			常に個別送信ToolStripMenuItem.Checked = Properties.Settings.Default.IndividuallySending;
			送信後に終了EToolStripMenuItem.Checked = Properties.Settings.Default.SentAndClose;
			#endregion

			//送信ログ初期化
			listBox1.Items.Add("ぽっとん ver.1.50　送信ログ");
			// Stored as a DateTime object; the log file gets its ToString form.
			listBox1.Items.Add(DateTime.Now);
			listBox1.Items.Add("");

			//アプリケーションの引数を処理する
			string[] args = System.Environment.GetCommandLineArgs();

			if(args.Length > 1)
			{
				// Index 0 is the program path, so files start at 1; auto-send runs only when at
				// least one argument was given.
				for (int i = 1; i < args.Length; i++)
				{
					ListPlus(args[i]);
				}

				//自動送信有効ならファイルを全部送信
				if(自動送信AToolStripMenuItem.Checked)
				{
					AllItem_Send(sender, e);
				}
			}
		}

		/// <summary>
		/// Copies settings into the dialog controls and writes them back only on OK; the password
		/// is shown decrypted and saved encrypted.
		/// </summary>
		private void オプションOToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			//オプションダイアログ
			Form2 f2dlg = new Form2();

			//保存されているデータを取得.
			f2dlg.textBox1.Text = Properties.Settings.Default.smtpHost;
			f2dlg.textBox2.Text = Properties.Settings.Default.smtpPort.ToString();
			f2dlg.textBox3.Text = Properties.Settings.Default.smtpUser;
			f2dlg.maskedTextBox1.Text = Decrypt(Properties.Settings.Default.smtpPass, "ENCRYPTION_KEY_PLACEHOLDER");
			f2dlg.textBox4.Text = Properties.Settings.Default.mailFrom;
			f2dlg.checkBox5.Checked = Properties.Settings.Default.IsOverSSL;
			f2dlg.textBox5.Text = Properties.Settings.Default.mailTo1;
			f2dlg.textBox6.Text = Properties.Settings.Default.mailTo2;
			f2dlg.textBox7.Text = Properties.Settings.Default.mailTo3;
			f2dlg.textBox8.Text = Properties.Settings.Default.mailTo4;
			f2dlg.textBox9.Text = Properties.Settings.Default.mailTo5;
			f2dlg.checkBox2.Checked = Properties.Settings.Default.FileLimitter;
			f2dlg.numericUpDown1.Value = Properties.Settings.Default.LimitFileSize;
			f2dlg.checkBox3.Checked = Properties.Settings.Default.LogSave;
			f2dlg.textBox10.Text = Properties.Settings.Default.LogfileLocation;
			f2dlg.checkBox4.Checked = Properties.Settings.Default.IsSendDlg;

			if(f2dlg.ShowDialog() == DialogResult.OK)
			{
				Properties.Settings.Default.smtpHost = f2dlg.textBox1.Text;
				// Throws FormatException if the port text is not a whole number, before any later
				// field is saved.
				Properties.Settings.Default.smtpPort = Convert.ToInt32(f2dlg.textBox2.Text);
				Properties.Settings.Default.smtpUser = f2dlg.textBox3.Text;
				Properties.Settings.Default.smtpPass = Encrypt(f2dlg.maskedTextBox1.Text, "ENCRYPTION_KEY_PLACEHOLDER");
				Properties.Settings.Default.mailFrom = f2dlg.textBox4.Text;
				Properties.Settings.Default.IsOverSSL = f2dlg.checkBox5.Checked;
				Properties.Settings.Default.mailTo1 = f2dlg.textBox5.Text;
				Properties.Settings.Default.mailTo2 = f2dlg.textBox6.Text;
				Properties.Settings.Default.mailTo3 = f2dlg.textBox7.Text;
				Properties.Settings.Default.mailTo4 = f2dlg.textBox8.Text;
				Properties.Settings.Default.mailTo5 = f2dlg.textBox9.Text;
				Properties.Settings.Default.FileLimitter = f2dlg.checkBox2.Checked;
				Properties.Settings.Default.LimitFileSize = f2dlg.numericUpDown1.Value;
				Properties.Settings.Default.LogSave = f2dlg.checkBox3.Checked;
				Properties.Settings.Default.LogfileLocation = f2dlg.textBox10.Text;
				Properties.Settings.Default.IsSendDlg = f2dlg.checkBox4.Checked;

				Properties.Settings.Default.Save();

				comboBox1.Items.Clear();
				comboBox1.Items.Add(Properties.Settings.Default.mailTo1);
				comboBox1.Items.Add(Properties.Settings.Default.mailTo2);
				comboBox1.Items.Add(Properties.Settings.Default.mailTo3);
				comboBox1.Items.Add(Properties.Settings.Default.mailTo4);
				comboBox1.Items.Add(Properties.Settings.Default.mailTo5);
				// Reselects the saved default rather than the current choice, because mailToDef is
				// only updated at closing.
				comboBox1.SelectedIndex = Properties.Settings.Default.mailToDef;
				// Recolors existing rows against the possibly changed LimitFileSize.
				SizeCheck();
			}
		}

		#region 暗号・復号化 Method
		/// <summary>
		/// キーを指定されたサイズに変更する
		/// </summary>
		/// <param name="keyString">変更するキー</param>
		/// <param name="len">キーのサイズ</param>
		/// <returns>変更されたキー</returns>
		private static Byte[] GenerateKey(string keyString, int len)
		{
			// Repeats keyString to fill len bytes, adding 2*i to each char; for "ab" and len 4:
			// 97+0, 98+2, 97+4, 98+6 gives 97,100,101,104. An empty keyString throws
			// DivideByZeroException at the modulo.
			Byte[] key = new Byte[len];

			for (int i = 0; i < len; i++)
			{
				key[i] = (byte)(keyString[i % keyString.Length] + i * 2);
			}

			return key;
		}

		/// <summary>
		/// 初期化ベクタを指定されたサイズに変更する
		/// </summary>
		/// <param name="keyString">変更する初期化ベクタ</param>
		/// <param name="len">初期化ベクタのサイズ</param>
		/// <returns>変更された初期化ベクタ</returns>
		private static Byte[] GenerateIV(string keyString, int len)
		{
			// Same cycling as GenerateKey but subtracting 2*i, so "ab" with len 4 gives
			// 97,96,93,92.
			Byte[] key = new Byte[len];

			for (int i = 0; i < len; i++)
			{
				key[i] = (byte)(keyString[i % keyString.Length] - i * 2);
			}

			return key;
		}

		/// <summary>
		/// 文字列をbytes配列に変換する
		/// </summary>
		/// <param name="str">変換する文字列</param>
		/// <returns>変換されたbytes配列</returns>
		private static Byte[] StrToByte(string str)
		{
			// 文字列をchar配列に変換
			Char[] cs = str.ToCharArray(0, str.Length);
			// 変換後のbyte配列を定義
			Byte[] bs = new Byte[str.Length];
			// byte[]の配列を定義
			byte[][] tmp = new byte[str.Length][];
			// Keeps only the first byte of each char's two bytes, which is the low byte on
			// little-endian machines: 'A' (0x41) gives 0x41, but U+3042 gives 0x42, so only chars
			// up to U+00FF survive intact.
			for (int i = 0; i < cs.Length; i++)
			{
				// char→byte[]に変換
				tmp[i] = BitConverter.GetBytes(cs[i]);
				// byte[]→byteに変換
				bs[i] = tmp[i][0];
			}

			return bs;
		}

		/// <summary>
		/// bytesをchar配列に変換し文字列にして返す
		/// </summary>
		/// <param name="bytes">文字列に変換するbytes</param>
		/// <returns>変化された文字列</returns>
		private static string ByteToStr(Byte[] bytes)
		{
			// 変換後のchar配列を作成
			char[] tmp = new char[bytes.Length];
			for (int i = 0; i < bytes.Length; i++)
			{
				// byte→char
				tmp[i] = Convert.ToChar(bytes[i]);
			}
			// char配列→strに変換して返す
			return new string(tmp);
		}

		/// <summary>
		/// 文字列をTripleDESで暗号化する
		/// </summary>
		/// <param name="password">暗号化する文字列</param>
		/// <param name="key">暗号化に使用するキー</param>
		/// <returns>暗号化された文字列</returns>
		private static string Encrypt(string password, string key)
		{
			// An empty password stays empty instead of becoming ciphertext; Decrypt treats empty
			// input the same way.
			if (password == "")
			{
				return "";
			}

			// TripleDES defaults to a 24-byte key and an 8-byte IV, so GenerateKey and GenerateIV
			// are asked for those lengths.
			TripleDESCryptoServiceProvider crypt = new TripleDESCryptoServiceProvider();
			// キーのセットアップ
			crypt.Key = GenerateKey(key, crypt.Key.Length);
			// 初期化ベクタのセットアップ
			crypt.IV = GenerateIV(key, crypt.IV.Length);
			// 文字列をbyte配列に変換
			Byte[] bs = StrToByte(password);
			// 暗号化したデータの出力先バッファ
			MemoryStream ms = new MemoryStream();
			// 暗号化オブジェクトの作成
			CryptoStream cs = new CryptoStream(ms, crypt.CreateEncryptor(crypt.Key, crypt.IV), CryptoStreamMode.Write);
			cs.Write(bs, 0, bs.Length);
			// Closing the CryptoStream writes the final padded block; with default PKCS7 padding,
			// 5 input bytes become 8 and 8 become 16. It also closes ms, but MemoryStream.ToArray
			// still returns the data of a closed stream.
			cs.Close();
			Byte[] bytes = ms.ToArray();
			ms.Close();
			// byte配列→strに変換して返す
			return ByteToStr(bytes);
		}

		/// <summary>
		/// 文字列をTripleDESで復号化する
		/// </summary>
		/// <param name="password">復号化する文字列</param>
		/// <param name="key">復号化に使用する暗号化キー</param>
		/// <returns>復号化された文字列</returns>
		private static string Decrypt(string password, string key)
		{
			if (password == "")
			{
				return "";
			}

			try
			{
				TripleDESCryptoServiceProvider crypt = new TripleDESCryptoServiceProvider();
				//キーのセットアップ
				crypt.Key = GenerateKey(key, crypt.Key.Length);
				// 初期化ベクタのセットアップ
				crypt.IV = GenerateIV(key, crypt.IV.Length);
				// 文字列をbyte配列に変換
				Byte[] bs = StrToByte(password);
				// 復号化データの出力先バッファ
				MemoryStream ms = new MemoryStream();
				// 復号化オブジェクトの作成
				CryptoStream cs = new CryptoStream(ms, crypt.CreateDecryptor(crypt.Key, crypt.IV), CryptoStreamMode.Write);
				cs.Write(bs, 0, bs.Length);
				cs.Close();
				Byte[] bytes = ms.ToArray();
				ms.Close();
				// byte配列→strに変換して返す
				return ByteToStr(bytes);
			}
			catch (CryptographicException)		// 復号に失敗した場合
			{
				return "";
			}
		}
		#endregion

		private void 削除DToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if(listView1.SelectedItems.Count == 0){
				return;
			}
			// With MultiSelect off, this removes the only selected row.
			listView1.SelectedItems[0].Remove();
		}

		private void listView1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(listView1.SelectedItems.Count == 0){
				return;
			}
			// Only the Delete key acts; other keys pass through unchanged.
			if(e.KeyCode == Keys.Delete)
			{
				listView1.SelectedItems[0].Remove();
			}
		}

		private void リストを全クリアAToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if(listView1.Items.Count == 0){
				return;
			}
			listView1.Items.Clear();
		}

		private void ソフトウェアの更新を確認CToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Form3 f3dlg = new Form3();
			f3dlg.ShowDialog();
		}

		private void 目次CToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// The help file name is relative, so it is resolved from the process's working
			// location rather than DataFolderPath.
			Help.ShowHelp(this, "potton.chm");
		}
	}
}
