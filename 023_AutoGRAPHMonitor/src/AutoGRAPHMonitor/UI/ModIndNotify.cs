using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
using DevExpress.XtraEditors;
using IxdeLin;

namespace AutoGRAPHMonitor.UI;

public partial class ModIndNotify : ModuleControl
{
    internal IZennoDor shell;

    [Translatable]
    public string str_Sent = "We sent a message to members:  {0} ";
    [Translatable]
    public string str_SendError = "При отправке сообщения возникла ошибка";
    [Translatable]
    public string str_ServerError = "Ответ сервера: {0}";

    #region Конструкторы
    public ModIndNotify() : base()
    {
        InitializeComponent();
    }
    #endregion

    #region Методы

    /// <summary>
    /// Метод меняет доступность полей в зависимости от состояния флажка
    /// </summary>
    void changeEnables(bool clientSettings)
    {
        // Доступность полей от состояния флажка
        liActive.Enabled =
        liPass.Enabled =
        liGetFromServerSettings1.Enabled =
        liHost.Enabled =
        liPort.Enabled =
        liLogin.Enabled = clientSettings;

        // При глобальных настройках вернуть значок по умолчанию
        if (clientSettings == false)
            cboIcon.EditValue = 2;

        // Свойство Enabled, применяемое к разделу активности
        cboIcon.Enabled = !clientSettings;
    }
    #endregion

    #region Обработчики событий

    private void modIndNotify_Load(object sender, EventArgs e)
    {
        // Только для запуска в рантайме
        if (DesignMode) return;

        // Start on item value 2 so that a test send always has a kind to cast.
        cboIcon.EditValue = 2;
    }

    private void modIndNotify_GetControlSettings(object sender, ControlSettingsEventArgs e)
    {
        ModIndSettings mod = e.SettingsObject as ModIndSettings;
        // With no settings object the defaults are used, so the fields follow the default
        // custom-server flag.
        if (mod == null) mod = new ModIndSettings();

        // Собственные операции
        changeEnables(mod.SMTPUseCustomServer);
    }

    private void ModIndNotify_SetControlSettings(object sender, ControlSettingsEventArgs e)
    {
    }

    /// <summary>
    /// Тестовая рассылка
    /// </summary>
    private void btnSend_Click(object sender, EventArgs e)
    {
        // Создаем отправителя
        SenderViaBase sender1 = SenderViaBase.GetSenderBySettings(shell, bs.DataSource as ModIndSettings);

        // На время запроса блокируем интерфейс, чтобы не вызывать повторно
        tabAutodetect.Enabled = false;
        // The kind is cast straight from cboIcon.EditValue, so the combo must hold one of its item
        // values (1, 2, 3, 8, 9, 10 or 12); an empty selection would fail the cast before anything
        // is sent.
        Task<string> task = sender1.Send(new NotifyItem((ChannelType)cboIcon.EditValue, new string[] { memberInTo.Text }, new PreparedMessage(
            "Тестовое письмо", "Это тестовое сообщения. Параметры сервера записаны верно!" +
            DateTime.Now.ToString("f") + ".", null, null)));
        // Операции по завершению
        task.ContinueWith(t =>
        {
            // Делаем явный запрос полей ошибки
            string error = t.Exception?.InnerException?.InnerException?.Message ?? t.Exception?.InnerException?.Message ?? t.Exception?.Message ?? t.Result;

            // Результат показываем в потоке интерфейса
            Invoke(ShowSendResult);

            // Runs on the interface thread. The error text takes the deepest of up to two nested
            // exception messages, and reads the task result only when the task has no exception.
            void ShowSendResult()
            {
                tabAutodetect.Enabled = true;
                // A null or empty result from the sender counts as success.
                if (string.IsNullOrEmpty(error))
                    // Сообщение об успешной отправке
                    XtraMessageBox.Show(string.Format(str_Sent, memberInTo.Text),
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    // Вывод сообщения об ошибке
                    XtraMessageBox.Show(error, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        });
    }
    #endregion
    private void PnSettings_EditValueChanging(object? sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
    {
        // Any value that is not a boolean, null included, is treated as the global settings
        // choice.
        changeEnables(e.NewValue is bool && (bool)e.NewValue);
    }
}
