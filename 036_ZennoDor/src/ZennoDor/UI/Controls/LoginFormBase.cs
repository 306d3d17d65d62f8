using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType;
using ServerProtocol.Structure;
using GarraTix;

namespace ZennoDor.UI.Controls
{
	/// <summary>
	/// Базовая форма логина
	/// Предоставляет проверку на пустые ползупки
	/// и реакцию на ошибки сервера  
	/// </summary>
	public partial class LoginFormBase : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// [En] Server replied error
		/// [Ru] Сервер вернул ошибку
		/// </summary>
		protected ReplacingItemError Error;
		[Translatable] public string str_CantBeEmpty = "Поле не может быть пустым.";


		/// <summary>
		/// [En] Common error provider
		/// [Ru] Контроллер ошибок
		/// </summary>
		protected readonly DXErrorProvider DxErrorProvider = new DXErrorProvider();

		public LoginFormBase()
		{
			Load += (sender, args) => Focus();
		}

		private static bool IsEnabledAndEmpty(DevExpress.XtraEditors.BaseEdit edit)
		{
			return edit.Enabled && String.IsNullOrEmpty((string)edit.EditValue);
		}

		/// <summary>
		/// [En] If empty, then exclamation mark and error message is shown. Should be attached to a editor in a cycle.
		/// [Ru] Если поле пустое, то восклицательный знак и ошибка. Должен прикрепляться к редактору в заголовочном цикле.
		/// </summary>
		protected virtual void BaseEdit_IsEmpty_Validating(object sender, CancelEventArgs e)
		{
			var baseEdit = sender as DevExpress.XtraEditors.BaseEdit;
			if (baseEdit == null)
				return;
			if (!baseEdit.Enabled)
				return;
			if (IsEnabledAndEmpty(baseEdit))
			{
				DxErrorProvider.SetError(baseEdit,
					str_CantBeEmpty, ErrorType.Critical);
				e.Cancel = true;
			}
		}

		/// <summary>
		/// [En] Validate a form
		/// [Ru] Проверить валидность формы.
		/// </summary>
		protected virtual bool IsValid()
		{
			ClearManualErrors();
			return ValidateChildren();
		}

		/// <summary>
		/// [En] Update control's states on <seealso cref="TextEdit.TextChanged"/> or equivalent.
		/// [Ru] Обновить состояние контроллов в событии <seealso cref="TextEdit.TextChanged"/>
		/// или аналогичном.
		/// </summary>
		protected virtual void BaseEdit_TextChanged(object sender, EventArgs e)
		{
			UpdateButtonsAvailable();
		}

		protected virtual void TextEdit_DisableMask_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Control && e.Alt && e.Shift) {
				if (e.KeyCode == Keys.M) {
					var TextEdit = sender as DevExpress.XtraEditors.TextEdit;
					if (TextEdit != null) {
						TextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
					}
				}
			}
		}

		protected virtual void LoadErrors(ReplacingItemError error)
		{
		}

		protected virtual void ClearManualErrors()
		{
		}

		protected virtual void UpdateButtonsAvailable()
		{
		}
	}
}
