using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using DordaVik.Helper;
using DordaVik.Variables;

namespace DordaVik.Forms
{
    /// <summary>
    /// 结算信息展示：逐项列出结算金额，确定继续结算，取消不结算
    /// </summary>
    public class SettlementForm : Form
    {
        /// <summary>
        /// Adds one label pair per top-level property, in JSON order, 30 apart. The height grows to
        /// fit: with 10 properties it is 15 + 300 + 95 = 410.
        /// </summary>
        public SettlementForm(JObject joSettlement)
        {
            Text = "医保结算信息";
            Font = new Font("微软雅黑", 10.5F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;

            int y = 15;
            Controls.Add(new Label { Text = "姓名：" + Global.pat.name + "    证件号码：" + Global.pat.certNO, Location = new Point(30, y), AutoSize = true });
            foreach (JProperty p in joSettlement.Properties())
            {
                y += 30;
                Controls.Add(new Label { Text = p.Name, Location = new Point(30, y), AutoSize = true });
                Controls.Add(new Label { Text = p.Value.Text(), Location = new Point(200, y), AutoSize = true });
            }
            Button btnOK = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(90, y + 45), Size = new Size(90, 32) };
            Button btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(210, y + 45), Size = new Size(90, 32) };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            // Enter confirms and Esc cancels, matching the two buttons' dialog results.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(400, y + 95);
        }
    }
}
