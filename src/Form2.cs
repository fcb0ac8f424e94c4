/*
 * Lays out the options dialog and holds no settings logic. The caller fills the public controls,
 * shows the dialog, and reads the values back when it returns DialogResult.OK. Only button1 gives
 * OK, and it is also the AcceptButton. button2 gives Cancel and is the CancelButton.
 */
using System;
using System.Windows.Forms;

namespace Potton
{
	/**
	 *	オプションダイアログ
	 */
	public class Form2 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		public System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label2;
		public System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.Label label3;
		public System.Windows.Forms.TextBox textBox3;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// The SMTP password; PasswordChar shows each typed character as an asterisk.
		/// </summary>
		public System.Windows.Forms.MaskedTextBox maskedTextBox1;
		private System.Windows.Forms.Label label5;
		public System.Windows.Forms.TextBox textBox4;
		public System.Windows.Forms.CheckBox checkBox5;
		private System.Windows.Forms.Label label6;
		/// <summary>
		/// textBox5 to textBox9 hold destinations 1 to 5, in order.
		/// </summary>
		public System.Windows.Forms.TextBox textBox5;
		private System.Windows.Forms.Label label7;
		public System.Windows.Forms.TextBox textBox6;
		private System.Windows.Forms.Label label8;
		public System.Windows.Forms.TextBox textBox7;
		private System.Windows.Forms.Label label9;
		public System.Windows.Forms.TextBox textBox8;
		private System.Windows.Forms.Label label10;
		public System.Windows.Forms.TextBox textBox9;
		public System.Windows.Forms.CheckBox checkBox2;
		public System.Windows.Forms.NumericUpDown numericUpDown1;
		private System.Windows.Forms.Label label11;
		public System.Windows.Forms.CheckBox checkBox3;
		private System.Windows.Forms.Label label12;
		/// <summary>
		/// The log folder; label13 notes that an empty value means the data folder.
		/// </summary>
		public System.Windows.Forms.TextBox textBox10;
		private System.Windows.Forms.Label label13;
		public System.Windows.Forms.CheckBox checkBox4;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;

		public Form2()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		#region Windows フォーム デザイナで生成されたコード
		/**
		 *	デザイナ サポートに必要なメソッドです。このメソッドの内容を
		 *	コード エディタで変更しないでください。
		 */
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBox3 = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.maskedTextBox1 = new System.Windows.Forms.MaskedTextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.textBox4 = new System.Windows.Forms.TextBox();
			this.checkBox5 = new System.Windows.Forms.CheckBox();
			this.label6 = new System.Windows.Forms.Label();
			this.textBox5 = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.textBox6 = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.textBox7 = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.textBox8 = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.textBox9 = new System.Windows.Forms.TextBox();
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.label11 = new System.Windows.Forms.Label();
			this.checkBox3 = new System.Windows.Forms.CheckBox();
			this.label12 = new System.Windows.Forms.Label();
			this.textBox10 = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.checkBox4 = new System.Windows.Forms.CheckBox();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(71, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "SMTPサーバー";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(120, 12);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(170, 19);
			this.textBox1.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(298, 15);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(36, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "ポート";
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(340, 12);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(48, 19);
			this.textBox2.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 42);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(57, 12);
			this.label3.TabIndex = 4;
			this.label3.Text = "ユーザー名";
			// 
			// textBox3
			// 
			this.textBox3.Location = new System.Drawing.Point(120, 39);
			this.textBox3.Name = "textBox3";
			this.textBox3.Size = new System.Drawing.Size(268, 19);
			this.textBox3.TabIndex = 5;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(12, 69);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(52, 12);
			this.label4.TabIndex = 6;
			this.label4.Text = "パスワード";
			// 
			// maskedTextBox1
			// 
			this.maskedTextBox1.Location = new System.Drawing.Point(120, 66);
			this.maskedTextBox1.Name = "maskedTextBox1";
			this.maskedTextBox1.PasswordChar = '*';
			this.maskedTextBox1.Size = new System.Drawing.Size(268, 19);
			this.maskedTextBox1.TabIndex = 7;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(12, 96);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(79, 12);
			this.label5.TabIndex = 8;
			this.label5.Text = "送信元アドレス";
			// 
			// textBox4
			// 
			this.textBox4.Location = new System.Drawing.Point(120, 93);
			this.textBox4.Name = "textBox4";
			this.textBox4.Size = new System.Drawing.Size(268, 19);
			this.textBox4.TabIndex = 9;
			// 
			// checkBox5
			// 
			this.checkBox5.AutoSize = true;
			this.checkBox5.Location = new System.Drawing.Point(120, 120);
			this.checkBox5.Name = "checkBox5";
			this.checkBox5.Size = new System.Drawing.Size(150, 16);
			this.checkBox5.TabIndex = 10;
			this.checkBox5.Text = "SMTP over SSL を使う";
			this.checkBox5.UseVisualStyleBackColor = true;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(12, 150);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(50, 12);
			this.label6.TabIndex = 11;
			this.label6.Text = "送信先1";
			// 
			// textBox5
			// 
			this.textBox5.Location = new System.Drawing.Point(120, 147);
			this.textBox5.Name = "textBox5";
			this.textBox5.Size = new System.Drawing.Size(268, 19);
			this.textBox5.TabIndex = 12;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(12, 177);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(50, 12);
			this.label7.TabIndex = 13;
			this.label7.Text = "送信先2";
			// 
			// textBox6
			// 
			this.textBox6.Location = new System.Drawing.Point(120, 174);
			this.textBox6.Name = "textBox6";
			this.textBox6.Size = new System.Drawing.Size(268, 19);
			this.textBox6.TabIndex = 14;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(12, 204);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(50, 12);
			this.label8.TabIndex = 15;
			this.label8.Text = "送信先3";
			// 
			// textBox7
			// 
			this.textBox7.Location = new System.Drawing.Point(120, 201);
			this.textBox7.Name = "textBox7";
			this.textBox7.Size = new System.Drawing.Size(268, 19);
			this.textBox7.TabIndex = 16;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(12, 231);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(50, 12);
			this.label9.TabIndex = 17;
			this.label9.Text = "送信先4";
			// 
			// textBox8
			// 
			this.textBox8.Location = new System.Drawing.Point(120, 228);
			this.textBox8.Name = "textBox8";
			this.textBox8.Size = new System.Drawing.Size(268, 19);
			this.textBox8.TabIndex = 18;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(12, 258);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(50, 12);
			this.label10.TabIndex = 19;
			this.label10.Text = "送信先5";
			// 
			// textBox9
			// 
			this.textBox9.Location = new System.Drawing.Point(120, 255);
			this.textBox9.Name = "textBox9";
			this.textBox9.Size = new System.Drawing.Size(268, 19);
			this.textBox9.TabIndex = 20;
			// 
			// checkBox2
			// 
			this.checkBox2.AutoSize = true;
			this.checkBox2.Location = new System.Drawing.Point(12, 285);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new System.Drawing.Size(150, 16);
			this.checkBox2.TabIndex = 21;
			this.checkBox2.Text = "ファイルサイズを制限する";
			this.checkBox2.UseVisualStyleBackColor = true;
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Location = new System.Drawing.Point(200, 284);
			this.numericUpDown1.Maximum = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(150, 19);
			this.numericUpDown1.TabIndex = 22;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(356, 288);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(29, 12);
			this.label11.TabIndex = 23;
			this.label11.Text = "byte";
			// 
			// checkBox3
			// 
			this.checkBox3.AutoSize = true;
			this.checkBox3.Location = new System.Drawing.Point(12, 312);
			this.checkBox3.Name = "checkBox3";
			this.checkBox3.Size = new System.Drawing.Size(150, 16);
			this.checkBox3.TabIndex = 24;
			this.checkBox3.Text = "送信ログを保存する";
			this.checkBox3.UseVisualStyleBackColor = true;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(12, 339);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(100, 12);
			this.label12.TabIndex = 25;
			this.label12.Text = "ログの保存先";
			// 
			// textBox10
			// 
			this.textBox10.Location = new System.Drawing.Point(120, 336);
			this.textBox10.Name = "textBox10";
			this.textBox10.Size = new System.Drawing.Size(268, 19);
			this.textBox10.TabIndex = 26;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(120, 358);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(200, 12);
			this.label13.TabIndex = 27;
			this.label13.Text = "（空欄のときはデータフォルダ）";
			// 
			// checkBox4
			// 
			this.checkBox4.AutoSize = true;
			this.checkBox4.Location = new System.Drawing.Point(12, 382);
			this.checkBox4.Name = "checkBox4";
			this.checkBox4.Size = new System.Drawing.Size(150, 16);
			this.checkBox4.TabIndex = 28;
			this.checkBox4.Text = "送信前に確認する";
			this.checkBox4.UseVisualStyleBackColor = true;
			// 
			// button1
			// 
			this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button1.Location = new System.Drawing.Point(232, 412);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 29;
			this.button1.Text = "OK";
			this.button1.UseVisualStyleBackColor = true;
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(313, 412);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 30;
			this.button2.Text = "キャンセル";
			this.button2.UseVisualStyleBackColor = true;
			// 
			// Form2
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(400, 447);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.checkBox4);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.textBox10);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.checkBox3);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.numericUpDown1);
			this.Controls.Add(this.checkBox2);
			this.Controls.Add(this.textBox9);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.textBox8);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.textBox7);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.textBox6);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.textBox5);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.checkBox5);
			this.Controls.Add(this.textBox4);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.maskedTextBox1);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.textBox3);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form2";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "オプション";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
