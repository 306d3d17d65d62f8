using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using ZennoDor.UI.Extenders;

using ZennoDor.UI.StartForm;

using DevExpress.XtraEditors;

namespace ZennoDor.UI.SchemeUserRightsManager
{
    /// <summary>
    /// Менеджер прав пользователей
    /// </summary>
    public partial class SchemeUserRightsManagerForm : XtraForm
    {
        /// <summary>
        /// Инициализация нового экземпляра класса <see cref="SchemeUserRightsManagerForm"/>.
        /// </summary>
        public SchemeUserRightsManagerForm()
            : base()
        {
            InitializeComponent();

            Load +=Form_Load;
            FormClosing += Form_FormClosing;
        }

        /// <summary>
        /// Загрузка содержимого формы
        /// </summary>
        /// <param name="sender">Объект вызвавший событие</param>
        /// <param name="e">Параметры события</param>
        private void Form_Load(object? sender, EventArgs e)
        {
            SchemeUserRightsManagerAuthElement authElement
                = new SchemeUserRightsManagerAuthElement();

            startElementManager1.Open(authElement, false);
            TranslateExtendersUi.TranslateForm(authElement);
        }

        private void Form_FormClosing(object? sender, FormClosingEventArgs e)
        {
            e.Cancel = false;
        }
    }
}
