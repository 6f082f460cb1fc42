/*
 * Drives the prescription-circulation window through its private event handlers, against HIS
 * prescriptions and visits that SQL reaches through the insurance service. A test opens the window
 * for a certificate number, makes grid rows current, invokes handlers by reflection and collects
 * the message-box texts each handler shows. It then reads the stored records back with SQL to
 * check what pre-checks, signatures, uploads, revocations and audits saved. Helpers build new
 * prescriptions and registrations with sequence- and time-based keys, so tests that share the
 * database do not collide. Dispose frees the window the last Open created.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DordaVik.Business;
using DordaVik.Forms;
using DordaVik.Helper;
using DordaVik.Variables;
using Newtonsoft.Json.Linq;
using Sunny.UI;
using Xunit;
using static DordaVik.Tests.Dialogs;

namespace DordaVik.Tests
{
    /// <summary>
    /// The prescription-circulation window, driven through its handlers on HIS data in the IRIS stand-in.
    /// </summary>
    public class PrescriptionCirculationTests : IDisposable
    {
        /// <summary>
        /// Certificate and personnel numbers of test persons in the HIS data.
        /// </summary>
        const string Zhang = "110101199001011234", ZhangPsn = "36000000000000000001";
        const string Li = "360102198505152228", Wang = "360103195003033317";
        /// <summary>
        /// The window's handlers and fields are mostly private, so reflection reads them with these
        /// flags.
        /// </summary>
        const BindingFlags Members = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        /// <summary>
        /// Static, so keys built from it stay unique across the test instances of one run.
        /// </summary>
        static int seq;
        /// <summary>
        /// The window of the current test; Open replaces it, and Dispose frees it.
        /// </summary>
        PrescriptionCirculation form;

        public PrescriptionCirculationTests()
        {
            Servers.Start();
            // A new PatientInfo keeps an earlier test's patient from leaking into this one, and
            // operationType names the flow the window runs in.
            Global.pat = new PatientInfo();
            Global.operationType = "PrescriptionCirculation";
        }

        public void Dispose()
        {
            form?.Dispose();
        }

        #region helpers

        // Opens the window for certno as the start does; Shown sets the grids and the doctor look-up.
        void Open(string certno)
        {
            // Any earlier window is disposed first. Five DoEvents passes let the Shown event and
            // its setup run before the test touches the grids.
            form?.Dispose();
            form = new PrescriptionCirculation(certno);
            form.Show();
            for (int i = 0; i < 5; i++)
                Application.DoEvents();
        }

        T Get<T>(string field)
        {
            // GetField yields null for an unknown name, so a wrong field name throws here.
            return (T)typeof(PrescriptionCirculation).GetField(field, Members).GetValue(form);
        }

        // Runs a handler of the window, answering the message boxes it shows; returns their texts.
        List<string> Click(string handler, EventArgs e = null)
        {
            // The timer ticks while the handler waits on a modal message box, because that box
            // runs its own message loop. Each tick reads and closes every open MessageBoxForm, so
            // the handler can continue.
            List<string> shown = new List<string>();
            Timer timer = new Timer { Interval = 20 };
            timer.Tick += (s, a) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    // The text is read through the box's private msgbox_text field, in the order
                    // the boxes appeared.
                    shown.Add((string)box.GetType().GetField("msgbox_text", Members).GetValue(box));
                    box.Close();
                }
            };
            timer.Start();
            try
            {
                // Handlers take (sender, e): the form is the sender, and EventArgs.Empty is passed
                // when e is null.
                typeof(PrescriptionCirculation).GetMethod(handler, Members).Invoke(form, new object[] { form, e ?? EventArgs.Empty });
            }
            finally
            {
                // Stopped and disposed in finally, so a handler that throws leaves no timer behind
                // to close boxes in a later step.
                timer.Stop();
                timer.Dispose();
            }
            return shown;
        }

        // Makes the row of grid whose column has value current, as a click on it does.
        static int Select(UIDataGridView grid, string column, string value)
        {
            // The row is matched on the bound DataRowView's column rather than a cell, so the
            // column need not be shown in the grid; First throws when no row has the value.
            int row = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(((DataRowView)r.DataBoundItem)[column]) == value).Index;
            grid.SelectedIndex = row;
            return row;
        }

        // An older record of 张三 (uploaded, in the upload records); grids list it before the test's own until sorted newest first.
        static void Older(string table, bool uploaded)
        {
            // Inserts a row keyed OLD plus the next sequence number, for the Zhang certificate, at
            // the current local time. Upload 'Y' is added only when uploaded is true.
            Sql("INSERT INTO " + table + " (Hospital_Dr, Interface_Dr, HiRxno, PatnName, Certno, OccurTime" + (uploaded ? ", Upload" : "") +
                ") VALUES (1, 1, 'OLD" + (++seq) + "', '张三', '" + Zhang + "', datetime('now','localtime')" + (uploaded ? ", 'Y'" : "") + ")");
        }

        static void NewestFirst(UIDataGridView grid)
        {
            // Sorting by ID in descending order puts the test's own, newest, record first.
            grid.Sort(grid.Columns["ID"], System.ComponentModel.ListSortDirection.Descending);
        }

        // Runs SQL on the IRIS stand-in (sqlStr), returns the rows.
        static JArray Sql(string sql)
        {
            JObject req = new JObject { { "code", "09010100" }, { "params", new JArray(new JObject { { "sqlStr", sql } }) } };
            // The service runs params[0].sqlStr and returns the rows under result.data.
            return (JArray)new InvokeHelper().invokeInsuService(req.ToString(), "测试")["result"]["data"];
        }

        // A new HIS prescription on the visit with the items of another one.
        static string NewPrescription(int admID, string pharCode, string itemsOf)
        {
            // The key is "T", the sequence number and the time to the millisecond, which is unique
            // within a run.
            string presc = "T" + (++seq) + DateTime.Now.ToString("HHmmssfff");
            Sql("INSERT INTO HIS_Prescription (PrescNo, AdmID, DocCode, PrescTime, RxTypeCode, ValiDays, PharCode, PharChkTime) VALUES ('" + presc + "', " + admID +
                ", 'D001', datetime('now','localtime'), '1', 3, '" + pharCode + "', datetime('now','localtime'))");
            // Copies every item row of itemsOf under the new number, so the new prescription holds
            // the same drugs, quantities and prices.
            Sql("INSERT INTO HIS_PrescItem (PrescNo, ItemCode, ItemName, HilistCode, Spec, Dosform, Prdr, Qty, Uom, Price, Amount, SinDoscnt, SinDosunt, FrquCode, FrquName, WayCode, WayName, Days) " +
                "SELECT '" + presc + "', ItemCode, ItemName, HilistCode, Spec, Dosform, Prdr, Qty, Uom, Price, Amount, SinDoscnt, SinDosunt, FrquCode, FrquName, WayCode, WayName, Days FROM HIS_PrescItem WHERE PrescNo = '" + itemsOf + "'");
            return presc;
        }

        // Registers the HIS visit with the centre (2201) and saves it where GetInsuRegIDFromHIS finds it.
        static string Register(int admID, string psnNo)
        {
            // ipt_otp_no joins the visit number, the sequence and the time, so each registration
            // is new. The attending doctor's code is the one the cancel tab later picks from the
            // look-up.
            JObject data = new JObject
            {
                { "psn_no", psnNo }, { "insutype", "310" }, { "begntime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") }, { "mdtrt_cert_type", "02" },
                { "mdtrt_cert_no", "" }, { "ipt_otp_no", "T" + admID + "-" + (++seq) + DateTime.Now.ToString("HHmmssfff") }, { "atddr_no", "D441900000001" },
                { "dr_name", "赵建国" }, { "dept_code", "NK01" }, { "dept_name", "内科" }, { "caty", "A03" }
            };
            JObject input = new JObject { { "data", data } };
            JObject rtn = new InvokeHelper().invokeCenterService(TradeEnum.OutpatientRegistration, input);
            // parseCenterRtnValue returns 0 when the centre call succeeded.
            Assert.Equal(0, JsonHelper.parseCenterRtnValue(rtn, out string msg));
            // validflag, regstate and type are added to the centre's reply before it is saved.
            rtn.Add("validflag", 1);
            rtn.Add("regstate", 1);
            rtn.Add("type", 6);
            Global.pat.adm_Dr = admID;
            // Supplies the med type and diagnosis saved with the registration; the registration
            // look-up later reads medType "11" from it.
            JObject upload = JObject.Parse("{\"input\":{\"mdtrtinfo\":{\"med_type\":\"11\",\"dise_codg\":\"J06.900\",\"dise_name\":\"急性上呼吸道感染\"}}}");
            // The input is wrapped as a 2201 centre request before it is saved.
            Assert.Equal(0, new MIIrisServices().saveOutpatRegisterInfoPresCiru(JObject.Parse(JsonHelper.setCenterInpar_plain("2201", input)), rtn, upload, out msg));
            return JsonHelper.getDestValue(rtn, "output.data.mdtrt_id");
        }

        // Pre-checks, signs and uploads a new prescription of 张三's visit 1004 through the upload tab.
        string Uploaded(out string hiRxno)
        {
            // Items are copied from RX1001 with pharmacist P001, and the visit is registered
            // before the window opens.
            string presc = NewPrescription(1004, "P001", "RX1001");
            Register(1004, ZhangPsn);
            Open(Zhang);
            UIDataGridView visits = Get<UIDataGridView>("dgv_HISRegInfo");
            // Making the new prescription's row current and raising CellClick turns it into the
            // window's current prescription.
            Click("dgv_HISRegInfo_CellClick", new DataGridViewCellEventArgs(0, Select(visits, "prescNo", presc)));
            // Each step must show exactly one message, its success message, in the order
            // pre-check, signature, upload.
            Assert.Equal(new[] { "电子处方上传预核验成功！" }, Click("btnUpload_Pre_Click"));
            Assert.Equal(new[] { "电子处方医保电子签名成功！" }, Click("btnElcSign_Click"));
            Assert.Equal(new[] { "【7103】电子处方上传成功！" }, Click("btnPresUpload_Click"));
            // hiRxno is the window's field holding the centre's prescription number.
            hiRxno = Get<string>("hiRxno");
            return presc;
        }

        #endregion

        [Fact]
        public void UploadTabListsVisitsAndUploadsTheChosenPrescription()
        {
            Open(Zhang);
            UIDataGridView visits = Get<UIDataGridView>("dgv_HISRegInfo");
            UIDataGridView items = Get<UIDataGridView>("dgv_PrescriptionInfo");
            // RX1004 is among the visits listed, and RX1001 is current at first, with its two
            // items.
            Assert.Contains(visits.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells["prescNo"].Value == "RX1004");
            Assert.Equal("RX1001", Get<string>("presNo"));
            Assert.Equal(new[] { "阿莫西林胶囊", "连花清瘟胶囊" }, items.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["itemName"].Value));

            // Clicking the RX1004 row loads its items instead.
            Click("dgv_HISRegInfo_CellClick", new DataGridViewCellEventArgs(0, Select(visits, "prescNo", "RX1004")));
            Assert.Equal("二甲双胍片", (string)items.Rows[0].Cells["itemName"].Value);

            string presc = Uploaded(out string hiRxno);

            // The pre-check record keeps the centre number, the pharmacist, the valid days and the
            // registration's diagnosis.
            JObject check = (JObject)Sql("SELECT * FROM BS_MedInsuPresCiruUploadPreCheck WHERE HospRxno = '" + presc + "'")[0];
            Assert.Equal(hiRxno, (string)check["HiRxno"]);
            Assert.Equal("陈静", (string)check["PharName"]);
            Assert.Equal("3", (string)check["ValiDays"]);
            Assert.Equal("J06.900", (string)check["DiseCodg"]);
            Assert.Equal("急性上呼吸道感染", (string)check["DiseName"]);
            JObject sign = (JObject)Sql("SELECT * FROM BS_MedInsuPresCiruSignRecord WHERE HospRxno = '" + presc + "'")[0];
            Assert.Equal("1", (string)sign["Extras"]);
            // The original prescription file is stored as Base64 of a PDF, so the decoded bytes
            // start with %PDF-.
            Assert.StartsWith("%PDF-", System.Text.Encoding.ASCII.GetString(Convert.FromBase64String((string)sign["OriginalRxFile"])));
            JObject record = (JObject)Sql("SELECT * FROM BS_MedInsuPresCiruUploadRecord WHERE HospRxno = '" + presc + "'")[0];
            Assert.Equal("Y", (string)record["Upload"]);
            Assert.Equal("有效", (string)record["RxStasName"]);
            // The upload record keeps the sign record's digest.
            Assert.Equal((string)sign["SignDigest"], (string)record["SignDigest"]);
            JObject his = (JObject)Sql("SELECT * FROM HIS_Prescription WHERE PrescNo = '" + presc + "'")[0];
            // The HIS prescription gets status B and the centre number.
            Assert.Equal("B", (string)his["Status"]);
            Assert.Equal(hiRxno, (string)his["HiRxno"]);

            // the centre refuses a second pre-check of an uploaded prescription
            List<string> again = Click("btnUpload_Pre_Click");
            Assert.Contains("已上传，不能重复预核验", again.Single());

            // a file that another program holds open is read too
            string file = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(file, "%PDF-1.4");
            using (new System.IO.FileStream(file, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.Read))
                Assert.Equal("JVBERi0xLjQ=", form.DocumentToBase64Str(file));
            System.IO.File.Delete(file);
        }

        [Fact]
        public void UploadTabChecksIdNumberChosenPrescriptionAndPharmacist()
        {
            Open(Wang);
            // Opening with a certificate fills the ID box.
            Assert.Equal(Wang, Get<UITextBox>("tb_CertNo").Text);
            Get<UITextBox>("tb_CertNo").Text = "";
            // An empty ID box is refused before any query runs.
            Assert.Equal(new[] { "请先输入患者身份证号进行查找患者未结算处方信息！" }, Click("btnReadCard_Click"));

            // 王五's first visit has no prescription
            Get<UITextBox>("tb_CertNo").Text = Wang;
            // No message is shown, and there is no current prescription, since the first visit has
            // none.
            Assert.Empty(Click("btnReadCard_Click"));
            Assert.Equal("", Get<string>("presNo"));
            // Each of the three steps is refused while there is no current prescription.
            Assert.Equal(new[] { "请先查询该患者就诊处方信息！" }, Click("btnUpload_Pre_Click"));
            Assert.Equal(new[] { "请选择处方记录！" }, Click("btnElcSign_Click"));
            Assert.Equal(new[] { "请选择处方记录！" }, Click("btnPresUpload_Click"));

            // RX1005 has no reviewing pharmacist
            UIDataGridView visits = Get<UIDataGridView>("dgv_HISRegInfo");
            Click("dgv_HISRegInfo_CellClick", new DataGridViewCellEventArgs(0, Select(visits, "prescNo", "RX1005")));
            Assert.Equal(new[] { "【医保电子处方流转业务】获取电子处方上传预核验入参成功,但返回审方医保药师代码信息为空！" }, Click("btnUpload_Pre_Click"));
        }

        [Fact]
        public void PreCheckRegistersAVisitThatHasNone()
        {
            // A new prescription on visit 1002, which has no registration yet.
            string presc = NewPrescription(1002, "P002", "RX1002");
            Open(Li);
            Click("dgv_HISRegInfo_CellClick", new DataGridViewCellEventArgs(0, Select(Get<UIDataGridView>("dgv_HISRegInfo"), "prescNo", presc)));
            // the ID card typed on the card dialog, then the registration panel with its diagnosis
            Answer<ChooseCard>(f =>
            {
                Find<RadioButton>(f, r => r.Text.StartsWith("02")).Checked = true;
                f.tbID.Text = Li;
                // The registration panel opens while the card dialog is still being answered, so
                // its answer is set up inside that one.
                Answer<OutPatRegisterForm>(p =>
                {
                    p.Controls["tbDiagCode"].Text = "J20.900";
                    p.Controls["tbDiagName"].Text = "急性支气管炎";
                    Find<Button>(p, b => b.Text == "确定").PerformClick();
                });
                Find<Button>(f, b => b.Text == "确定").PerformClick();
            });
            Assert.Equal(new[] { "电子处方上传预核验成功！" }, Click("btnUpload_Pre_Click"));

            // The newest registration of visit 1002 holds the new visit id and personnel number;
            // the HIS visit and patient rows receive them too.
            JObject reg = (JObject)Sql("SELECT * FROM BS_MedInsuRegisterInfo WHERE Adm_Dr = '1002' ORDER BY ID DESC")[0];
            Assert.Equal(Global.pat.mdtrtID, (string)reg["InsuRegID"]);
            Assert.Equal("36000000000000000002", (string)reg["PersonalNO"]);
            Assert.Equal(Global.pat.mdtrtID, (string)Sql("SELECT MdtrtID FROM HIS_Visit WHERE AdmID = 1002")[0]["MdtrtID"]);
            Assert.Equal("36000000000000000002", (string)Sql("SELECT PsnNo FROM HIS_Patient WHERE CertNo = '" + Li + "'")[0]["PsnNo"]);
            JObject preCheck = (JObject)Sql("SELECT MdtrtID, MedType FROM BS_MedInsuPresCiruUploadPreCheck WHERE HospRxno = '" + presc + "'")[0];
            Assert.Equal(Global.pat.mdtrtID, (string)preCheck["MdtrtID"]);
            // the medical type registered on the panel, not the card's
            Assert.Equal("11", (string)preCheck["MedType"]);
        }

        [Fact]
        public void RegistrationOfTheVisitIsFoundOrTheLastOneIsForgotten()
        {
            Open(Zhang);
            string mdtrtId = Register(1001, ZhangPsn);
            // The patient is cleared so the values can only come from the look-up.
            Global.pat = new PatientInfo();
            // Visit 1001 was just registered, so the look-up returns 0 and fills the patient.
            Assert.Equal(0, form.GetInsuRegIDFromHIS("1001"));
            Assert.Equal(mdtrtId, Global.pat.mdtrtID);
            Assert.Equal(ZhangPsn, Global.pat.psn_no);
            Assert.Equal("11", Global.pat.medType);

            // a visit never registered leaves no visit id of an earlier patient behind
            Assert.Equal(-1, form.GetInsuRegIDFromHIS("1003"));
            Assert.Equal("", Global.pat.mdtrtID);
        }

        [Fact]
        public void CancelTabRevokesTheChosenUploadWithReasonAndDoctor()
        {
            // An older uploaded record of the same person, so the grid holds more than the test's
            // own upload.
            Older("BS_MedInsuPresCiruUploadRecord", true);
            string presc = Uploaded(out string hiRxno);
            Get<UITextBox>("tb_CertnoQuery").Text = Zhang;
            // rg_type index 1 lists only uploaded records, as the assert on Upload checks.
            Get<UIRadioButtonGroup>("rg_type").SelectedIndex = 1;
            Click("btnQuery_Click");
            UIDataGridView master = Get<UIDataGridView>("dgv_Master");
            Assert.All(((DataTable)master.DataSource).Rows.Cast<DataRow>(), r => Assert.Equal("Y", r["Upload"]));
            NewestFirst(master);
            Select(master, "HiRxno", hiRxno);
            // the grid ends above the panel below it
            Get<UITabControl>("tc_Main").SelectedIndex = 1;
            Application.DoEvents();
            Assert.True(master.Bottom <= Get<UIPanel>("uiPanel2").Top, master.Bounds + " " + Get<UIPanel>("uiPanel2").Bounds);

            // The reason is checked first, then the doctor.
            Assert.Equal(new[] { "请输入撤销原因！" }, Click("btnCancel_Click"));
            Get<UIRichTextBox>("rtb_CancelReason").Text = "患者要求退药";
            Assert.Equal(new[] { "请选择撤销医师！" }, Click("btnCancel_Click"));

            // type part of the name, then Down and Enter in the look-up box
            PTControl.DBLookupCombox doctors = form.cbx_DocInfo;
            doctors.TextBox.Text = "建国";
            // OnKeyDown is protected on Control, so it is invoked by reflection. Down moves into
            // the matches for the typed text, and Enter takes the match, setting the name and
            // DrInsuCode.
            MethodInfo keyDown = typeof(Control).GetMethod("OnKeyDown", Members);
            keyDown.Invoke(doctors.TextBox, new object[] { new KeyEventArgs(Keys.Down) });
            keyDown.Invoke(doctors.TextBox, new object[] { new KeyEventArgs(Keys.Enter) });
            Assert.Equal("赵建国", doctors.Text);
            Assert.Equal("D441900000001", Get<string>("DrInsuCode"));

            Assert.Equal(new[] { "【7104】医保电子处方撤销成功！" }, Click("btnCancel_Click"));
            JObject record = (JObject)Sql("SELECT * FROM BS_MedInsuPresCiruUploadRecord WHERE HiRxno = '" + hiRxno + "'")[0];
            // Revocation sets Upload to N, the status name, the reason and the doctor; the HIS
            // prescription gets status C.
            Assert.Equal("N", (string)record["Upload"]);
            Assert.Equal("已撤销", (string)record["RxStasName"]);
            Assert.Equal("患者要求退药", (string)record["UndoRea"]);
            Assert.Equal("赵建国", (string)record["UndoDrName"]);
            Assert.Equal("C", (string)Sql("SELECT Status FROM HIS_Prescription WHERE PrescNo = '" + presc + "'")[0]["Status"]);

            // rg_type index 2 still lists the revoked record.
            Get<UIRadioButtonGroup>("rg_type").SelectedIndex = 2;
            Click("btnQuery_Click");
            Assert.Contains(((DataTable)master.DataSource).Rows.Cast<DataRow>(), r => (string)r["HiRxno"] == hiRxno);
            // the audit tab lists the revoked records too
            Get<UITextBox>("uiTextBox1").Text = Zhang;
            Click("btn_QueryUploadInfo_Click");
            Assert.Contains(((DataTable)Get<UIDataGridView>("dgv_PresUploadInfo").DataSource)?.Rows.Cast<DataRow>() ?? new DataRow[0], r => (string)r["HiRxno"] == hiRxno);
        }

        [Fact]
        public void AuditTabSavesTheAuditResultAndShowsTheTakeDrugResult()
        {
            Open(Zhang);
            // Querying the audit result without a chosen record is refused.
            Assert.Equal(new[] { "请先查询电子处方信息！" }, Click("uiButton5_Click"));

            Older("BS_MedInsuPresCiruUploadRecord", true);
            Uploaded(out string hiRxno);
            // the tab's own ID box filters the records
            Get<UITextBox>("uiTextBox1").Text = Li;
            Click("btn_QueryUploadInfo_Click");
            Assert.DoesNotContain(((DataTable)Get<UIDataGridView>("dgv_PresUploadInfo").DataSource)?.Rows.Cast<DataRow>() ?? new DataRow[0], r => (string)r["HiRxno"] == hiRxno);
            Get<UITextBox>("uiTextBox1").Text = Zhang;
            Click("btn_QueryUploadInfo_Click");
            NewestFirst(Get<UIDataGridView>("dgv_PresUploadInfo"));
            Select(Get<UIDataGridView>("dgv_PresUploadInfo"), "HiRxno", hiRxno);

            // The audit result is a failure naming one of the drugs, and it is also saved to the
            // upload record.
            Assert.Equal(new[] { "【7106】电子处方审核结果查询成功！" }, Click("uiButton5_Click"));
            DataTable audit = (DataTable)Get<UIDataGridView>("dgv_PresAuditResults").DataSource;
            Assert.Equal("审核不通过", audit.Rows[0]["rxChkStasName"]);
            Assert.Contains("连花清瘟胶囊", (string)audit.Rows[0]["rxChkOpnn"]);
            Assert.Equal("审核不通过", (string)Sql("SELECT RxChkStasName FROM BS_MedInsuPresCiruUploadRecord WHERE HiRxno = '" + hiRxno + "'")[0]["RxChkStasName"]);

            // The take-drug query shows no message and fills the three boxes with the number and
            // its states.
            Assert.Empty(Click("btnTakeDrug_Click"));
            Assert.Equal(hiRxno, Get<UITextBox>("tbHiRxNO_3").Text);
            Assert.Equal("有效", Get<UITextBox>("tbRxStateName_3").Text);
            Assert.Equal("未取药", Get<UITextBox>("tbRxUseStateName_3").Text);
        }

        [Fact]
        public void InformationTabShowsThePreCheckedPrescriptionInFourGrids()
        {
            Open(Zhang);
            Assert.Equal(new[] { "请先查询电子处方预核验信息！" }, Click("btn_InsuQuery_Click"));

            // An older pre-check row that is not uploaded, so the grid needs sorting.
            Older("BS_MedInsuPresCiruUploadPreCheck", false);
            Uploaded(out string hiRxno);
            Get<UITextBox>("tb_PresCertNo").Text = Zhang;
            Click("tb_QueryPresPreCheck_Click");
            NewestFirst(Get<UIDataGridView>("dgv_PresPreChekInfo"));
            Select(Get<UIDataGridView>("dgv_PresPreChekInfo"), "HiRxno", hiRxno);

            // The centre query fills four grids: main information, the two drug details, visit
            // information and diagnoses.
            Assert.Empty(Click("btn_InsuQuery_Click"));
            Assert.Equal(hiRxno, ((DataTable)Get<UIDataGridView>("dgv_Main_tb").DataSource).Rows[0]["hiRxno"]);
            Assert.Equal(2, ((DataTable)Get<UIDataGridView>("dgv_DetlList_tb").DataSource).Rows.Count);
            Assert.Equal("张三", ((DataTable)Get<UIDataGridView>("dgv_Otpinfo_tb").DataSource).Rows[0]["patnName"]);
            Assert.Equal("E11.900", ((DataTable)Get<UIDataGridView>("dgv_DiseList_tb").DataSource).Rows[0]["diagCode"]);
        }

        [Fact]
        public void DrugTabQueriesThePrescriptionItsStoresAndAStoresStock()
        {
            Open(Zhang);
            // The centre knows no prescription numbered 0000, so only this message appears.
            Get<UITextBox>("tbHiRxno").Text = "0000";
            Assert.Equal(new[] { "未查询到医保处方号0000相关信息！请检查！" }, Click("btnQueryRxInfo_Click"));

            Uploaded(out string hiRxno);
            Get<UITextBox>("tbHiRxno").Text = hiRxno;
            Assert.Empty(Click("btnQueryRxInfo_Click"));
            UIDataGridView detail = Get<UIDataGridView>("dgvRxDetail");
            // The detail lists the two drugs copied from RX1001, by their list codes.
            Assert.Equal(new[] { "XJ01CAA040A001010100001", "ZA09FAB0148010104520" }, detail.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["medListCodg"].Value));

            Assert.Empty(Click("btnQueryDrugStoreInfo_Click"));
            UIDataGridView stores = Get<UIDataGridView>("dgvStore");
            // only the store that holds both drugs of the prescription in their counts
            Assert.Equal(new[] { "P44190000101" }, ((DataTable)stores.DataSource).Rows.Cast<DataRow>().Select(r => (string)r["fixmedinsCode"]));

            Select(stores, "fixmedinsCode", "P44190000101");
            // The chosen store's stock holds 30 of the first drug and enough of the second.
            Assert.Empty(Click("btnQueryStoreDrug_Click"));
            DataTable stock = (DataTable)Get<UIDataGridView>("dgvInventory").DataSource;
            Assert.Equal("30", Convert.ToString(stock.Select("medListCodg = 'XJ01CAA040A001010100001'")[0]["invCnt"]));
            Assert.Equal("是", stock.Select("medListCodg = 'ZA09FAB0148010104520'")[0]["enough"]);
        }
    }
}
