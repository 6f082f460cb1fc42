using System;
using System.Drawing;
using System.Windows.Forms;

namespace DordaVik.Forms
{
    /// <summary>
    /// 选择读卡方式：01 电子凭证、02 身份证、03 社保卡、04 其他证件；确定后给出 cardType、businessType、psnCertType 与 tbID
    /// </summary>
    public class ChooseCard : Form
    {
        public string cardType = "";
        public string businessType = "";
        public string psnCertType = "";
        /// <summary>证件号码：身份证时有输入就不读卡</summary>
        public TextBox tbID = new TextBox();

        private RadioButton[] rbCards;
        private ComboBox cbBusinessType = new ComboBox();
        private ComboBox cbCertType = new ComboBox();

        public ChooseCard()
        {
            Text = "选择读卡方式";
            Font = new Font("微软雅黑", 10.5F);
            ClientSize = new Size(420, 250);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;

            string[] cards = { "01 电子凭证", "02 身份证", "03 社保卡", "04 其他证件" };
            rbCards = new RadioButton[cards.Length];
            for (int i = 0; i < cards.Length; i++)
            {
                // Tag keeps the two-digit code, e.g. "03". Two buttons per row: i % 2 picks the
                // column and i / 2 the row, so i = 3 sits at (210, 47).
                rbCards[i] = new RadioButton { Text = cards[i], Tag = cards[i].Substring(0, 2), Location = new Point(20 + i % 2 * 190, 15 + i / 2 * 32), AutoSize = true };
                Controls.Add(rbCards[i]);
            }
            // Preselecting the first card keeps cardType set whenever OK is pressed.
            rbCards[0].Checked = true;

            AddRow("业务类型", cbBusinessType, 85);
            cbBusinessType.Items.AddRange(new object[] { "01101 门诊挂号", "01301 门诊结算", "01102 住院建档", "01302 住院结算" });
            cbBusinessType.SelectedIndex = 0;
            AddRow("证件类型", cbCertType, 120);
            cbCertType.Items.AddRange(new object[] { "01 居民身份证", "02 军官证", "06 港澳台居民来往内地通行证", "07 护照", "99 其他身份证件" });
            cbCertType.SelectedIndex = 0;
            AddRow("证件号码", tbID, 155);

            Button btnOK = new Button { Text = "确定", Location = new Point(110, 200), Size = new Size(90, 32) };
            // Cancel closes through DialogResult without running btnOK_Click, so the public fields
            // stay empty.
            Button btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(220, 200), Size = new Size(90, 32) };
            btnOK.Click += btnOK_Click;
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private void AddRow(string label, Control control, int y)
        {
            Controls.Add(new Label { Text = label, Location = new Point(20, y + 3), AutoSize = true });
            control.Location = new Point(110, y);
            control.Width = 280;
            // DropDownList limits the text to a listed item, which the fixed-length Substring
            // calls in btnOK_Click rely on.
            if (control is ComboBox cb) cb.DropDownStyle = ComboBoxStyle.DropDownList;
            Controls.Add(control);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            foreach (RadioButton rb in rbCards)
            {
                if (rb.Checked) cardType = (string)rb.Tag;
            }
            // The first five characters are the code, e.g. "01302 住院结算" gives "01302".
            businessType = cbBusinessType.Text.Substring(0, 5);
            psnCertType = cbCertType.Text.Substring(0, 2);
            tbID.Text = tbID.Text.Trim();
            DialogResult = DialogResult.OK;
        }
    }
}
