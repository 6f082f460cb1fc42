using System;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using DordaVik.Common;
using DordaVik.Helper;
using DordaVik.Variables;

namespace DordaVik.Forms
{
    /// <summary>
    /// 门诊登记面板：显示人员，录入医疗类别、诊断、科室与医生；确定后 registerInfo 为
    /// {data: 挂号(2201)入参, mdtrtinfo, diseinfo: 就诊信息上传(2203)入参}
    /// </summary>
    public class OutPatRegisterForm : Form
    {
        public JObject registerInfo;

        private JObject joPat;
        private ComboBox cbMedType = new ComboBox { Name = "cbMedType", DropDownStyle = ComboBoxStyle.DropDownList };
        /// <summary>
        /// Running y offset of the next row; each AddControl moves it down 32 pixels.
        /// </summary>
        private int row;

        public OutPatRegisterForm(string patInfo)
        {
            joPat = JObject.Parse(patInfo);
            Text = "医保门诊登记";
            Font = new Font("微软雅黑", 10.5F);
            ClientSize = new Size(560, 470);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;

            AddRow("姓名", joPat.getDestValue("baseinfo.psn_name"), true);
            AddRow("证件号码", joPat.getDestValue("baseinfo.certno"), true);
            AddRow("人员编号", joPat.getDestValue("baseinfo.psn_no"), true);
            AddRow("险种类型", joPat.getDestValue("insuinfo[0].insutype"), true);
            AddRow("余额", joPat.getDestValue("insuinfo[0].balc"), true);
            cbMedType.Items.AddRange(new object[] { "11 普通门诊", "12 门诊挂号", "13 急诊", "14 门诊慢特病" });
            // The trailing space stops "1" from matching "11 ..." by prefix. No match gives -1,
            // which Math.Max turns into the first item; e.g. medType "13" selects index 2.
            cbMedType.SelectedIndex = Math.Max(0, cbMedType.FindString(Global.pat.medType + " "));
            AddControl("医疗类别", cbMedType);
            // Names are set here so Value() can find these boxes through Controls[name].
            AddRow("门诊号", Global.pat.adm_Dr.ToString(), false).Name = "tbIptOtpNo";
            AddRow("诊断编码", "", false).Name = "tbDiagCode";
            AddRow("诊断名称", "", false).Name = "tbDiagName";
            AddRow("科室编码", "", false).Name = "tbDeptCode";
            AddRow("科室名称", "", false).Name = "tbDeptName";
            AddRow("医生编码", "", false).Name = "tbDrCode";
            AddRow("医生姓名", "", false).Name = "tbDrName";

            // Thirteen rows put row at 416, so the buttons sit at y = 426 inside the 470-high
            // client area.
            Button btnOK = new Button { Text = "确定", Location = new Point(170, row + 10), Size = new Size(90, 32) };
            Button btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(290, row + 10), Size = new Size(90, 32) };
            btnOK.Click += btnOK_Click;
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            // No AcceptButton is set, so Enter does not confirm the form.
            CancelButton = btnCancel;
        }

        private TextBox AddRow(string label, string value, bool readOnly)
        {
            TextBox tb = new TextBox { Text = value, ReadOnly = readOnly };
            AddControl(label, tb);
            return tb;
        }

        private void AddControl(string label, Control control)
        {
            Controls.Add(new Label { Text = label, Location = new Point(30, row + 13), AutoSize = true });
            control.Location = new Point(130, row + 10);
            control.Width = 380;
            Controls.Add(control);
            row += 32;
        }

        private string Value(string name)
        {
            // An unknown name yields no control and Text then throws, so names must match those
            // set in the constructor.
            return Controls[name].Text.Trim();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // One timestamp is shared by both begntime fields and diag_time, so all parts of the
            // registration agree.
            string now = Utils.GetShortDateTimeNow();
            string psnNo = joPat.getDestValue("baseinfo.psn_no");
            string medType = cbMedType.Text.Substring(0, 2);

            JObject joData = new JObject();
            joData.Add("psn_no", psnNo);
            joData.Add("insutype", joPat.getDestValue("insuinfo[0].insutype"));
            joData.Add("begntime", now);
            joData.Add("mdtrt_cert_type", Global.pat.mdtrtcertType);
            joData.Add("mdtrt_cert_no", Utils.ConvertMdtrtcertNo(false));
            joData.Add("ipt_otp_no", Value("tbIptOtpNo"));
            joData.Add("atddr_no", Value("tbDrCode"));
            joData.Add("dr_name", Value("tbDrName"));
            joData.Add("dept_code", Value("tbDeptCode"));
            joData.Add("dept_name", Value("tbDeptName"));
            // caty reuses the department code box.
            joData.Add("caty", Value("tbDeptCode"));

            JObject joMdtrt = new JObject();
            joMdtrt.Add("mdtrt_id", "");
            joMdtrt.Add("psn_no", psnNo);
            joMdtrt.Add("med_type", medType);
            joMdtrt.Add("begntime", now);
            joMdtrt.Add("main_cond_dscr", "");
            joMdtrt.Add("dise_codg", Value("tbDiagCode"));
            joMdtrt.Add("dise_name", Value("tbDiagName"));

            JObject joDise = new JObject();
            joDise.Add("diag_type", "1");
            joDise.Add("diag_srt_no", "1");
            joDise.Add("diag_code", Value("tbDiagCode"));
            joDise.Add("diag_name", Value("tbDiagName"));
            joDise.Add("diag_dept", Value("tbDeptName"));
            joDise.Add("dise_dor_no", Value("tbDrCode"));
            joDise.Add("dise_dor_name", Value("tbDrName"));
            joDise.Add("diag_time", now);
            joDise.Add("vali_flag", "1");

            registerInfo = new JObject();
            // "data" is nested twice: registerInfo.data.data holds the registration fields.
            registerInfo.Add("data", new JObject { { "data", joData } });
            registerInfo.Add("mdtrtinfo", joMdtrt);
            // A single diagnosis is sent, marked type "1" and sort number "1".
            registerInfo.Add("diseinfo", new JArray(joDise));
            // 登记的医疗类别与诊断即本次就诊的
            Global.pat.medType = medType;
            Global.pat.DiseasecCode = Value("tbDiagCode");
            Global.pat.DiseasecName = Value("tbDiagName");
            DialogResult = DialogResult.OK;
        }
    }
}
