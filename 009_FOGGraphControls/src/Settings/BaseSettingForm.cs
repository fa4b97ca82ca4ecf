using System;
using System.Drawing;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.GraphControls.Settings
{
    /// <summary>
    /// Диалог настроек графики: поля настроек сверху, кнопки OK и Отмена снизу. Значения переносятся в
    /// настройки только по OK.
    /// </summary>
    public class BaseSettingForm : StandardApplicationDialog
    {
        private IHelpFactory m_helpFactory;
        private readonly TableLayoutPanel m_fields;
        private int m_rows;

        public BaseSettingForm()
        {
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(8);

            m_fields = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel
            {
                FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Bottom, AutoSize = true
            };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(m_fields);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            ok.Click += (sender, e) => ApplyValues();
        }

        public void SetHelpFactory(IHelpFactory helpFactory)
        {
            m_helpFactory = helpFactory;
        }

        protected override IHelpFactory HelpFactory
        {
            get { return m_helpFactory ?? base.HelpFactory; }
        }

        /// <summary>
        /// Добавляет поле с подписью.
        /// </summary>
        protected T AddField<T>(string caption, T control) where T : Control
        {
            // A check box carries its caption itself; a field without a caption stands beside the field before it.
            if (caption.Length == 0)
            {
                m_fields.Controls.Add(control, 1, m_rows - 1);
                return control;
            }
            if (control is CheckBox)
            {
                control.Text = caption;
                control.AutoSize = true;
                m_fields.Controls.Add(control, 0, m_rows++);
                return control;
            }
            m_fields.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left }, 0, m_rows);
            m_fields.Controls.Add(control, 1, m_rows++);
            return control;
        }

        /// <summary>
        /// Переносит значения полей в настройки.
        /// </summary>
        protected virtual void ApplyValues()
        {
        }

        /// <summary>
        /// Кнопка выбора шрифта, показывающая выбранный шрифт.
        /// </summary>
        protected static Button CreateFontButton(Func<Font> getFont, Action<Font> setFont)
        {
            Button button = new Button { AutoSize = true };
            Action show = () =>
            {
                Font font = getFont();
                button.Text = font == null ? string.Empty : font.Name + ", " + font.SizeInPoints;
            };
            show();
            button.Click += (sender, e) =>
            {
                using (FontDialog dialog = new FontDialog { Font = getFont() ?? SystemFonts.DefaultFont })
                {
                    if (dialog.ShowDialog(button.FindForm()) != DialogResult.OK)
                        return;
                    setFont(dialog.Font);
                    show();
                }
            };
            return button;
        }
    }
}
