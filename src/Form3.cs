/*
 * Builds an empty, fixed-size dialog titled for checking software updates, with no controls or
 * handlers.
 */
using System;
using System.Windows.Forms;

namespace Potton
{
	/**
	 *	ソフトウェアの更新を確認（メニューは非表示・無効のため、画面のみ）
	 */
	public class Form3 : System.Windows.Forms.Form
	{
		public Form3()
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
			this.SuspendLayout();
			// 
			// Form3
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 101);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form3";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ソフトウェアの更新を確認";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
