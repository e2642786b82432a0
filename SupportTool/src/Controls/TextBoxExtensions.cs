/*
 * Makes a text box mask its input with '*' except while it has focus. SetPasswordInputMode sets
 * the mask and hooks Enter and Leave, which clear and restore it.
 */
#region using

using System;
using System.Reflection;
using System.Windows.Forms;
using DravoDex.Net.Application;
using SupportTool.Commons;

#endregion

namespace SupportTool.Controls
{
	public static class TextBoxExtensions
	{
		public static void SetPasswordInputMode(this TextBox textBox)
		{
			textBox.PasswordChar = '*';
			textBox.Enter += _OnEnter;
			textBox.Leave += _OnLeave;
		}

		/// <summary>
		/// フォーカスが来たときに文字を表示する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private static void _OnEnter(object sender, EventArgs e)
		{
			// Char 0 turns masking off, so the typed text is readable while editing.
			try
			{
				((TextBox)sender).PasswordChar = (char)0;
			}
			catch (Exception ex)
			{
				// Errors are logged and shown to the user instead of escaping the focus event.
				AppCommon.Logger.Error(ex);
				SSCommon.MessageError(sender.GetType().Name, MethodInfo.GetCurrentMethod().Name, ex);
			}
		}

		/// <summary>
		/// フォーカスが外れた時マスクする
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private static void _OnLeave(object sender, EventArgs e)
		{
			try
			{
				((TextBox)sender).PasswordChar = '*';
			}
			catch (Exception ex)
			{
				AppCommon.Logger.Error(ex);
				SSCommon.MessageError(sender.GetType().Name, MethodInfo.GetCurrentMethod().Name, ex);
			}
		}
	}
}
