/*
 * Reaches BasicData's private handlers and fields by reflection, so each test acts as a user would
 * and then checks grid tables, control state, the recorded message texts in order, and database
 * rows read back with Sql. Sql and the handlers both talk to the servers that Servers.Start brings
 * up, and Sql runs raw statements through the 09010409 service. The tests share that database.
 * Several of them set InsuCurrencyCataLogue on interface 1 and reset it to NULL in a finally
 * block. A handler that opens a modal box or dialog returns only after the timer has closed it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DordaVik.Business;
using DordaVik.Common;
using DordaVik.Forms;
using DordaVik.Helper;
using DordaVik.Variables;
using Newtonsoft.Json.Linq;
using NPOI.HSSF.UserModel;
using Sunny.UI;
using Xunit;

namespace DordaVik.Tests
{
    /// <summary>
    /// The BasicData window's jobs through its own handlers, on a shown form; message boxes are closed by a
    /// timer that records their text, and the entry dialog is answered by `answer`.
    /// </summary>
    public class BasicDataTests : IDisposable
    {
        /// <summary>
        /// Includes NonPublic so Get, Call and the timer can reach private members, both on
        /// BasicData and the message box's msgbox_text field.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        readonly BasicData form;
        /// <summary>
        /// This is the Windows Forms timer, since no other Timer namespace is imported. Its Tick
        /// runs on the UI thread from whichever message loop is pumping, including a modal message
        /// box's own loop. That is why a handler blocked in a box still sees the box closed.
        /// </summary>
        readonly Timer timer = new Timer { Interval = 30 };
        /// <summary>
        /// Texts are added in the order the boxes appear, and several tests compare the whole list,
        /// so one extra or missing box fails them.
        /// </summary>
        readonly List<string> messages = new List<string>();
        /// <summary>
        /// One-shot: the tick clears it once it is handed to a dialog, so a later form is not
        /// answered with the same action.
        /// </summary>
        Action<Form> answer;

        public BasicDataTests()
        {
            Servers.Start();
            // The mapping-tab test later expects this value as the hospID sent with the 09010012
            // query.
            Global.inf.hisHospitalDr = "2";
            timer.Tick += (s, e) =>
            {
                // ToList copies OpenForms first, because Close inside the loop removes forms from
                // that collection.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        // GetField returns null when the form type has no such field, and GetValue
                        // on that null throws NullReferenceException inside the tick.
                        messages.Add((string)f.GetType().GetField("msgbox_text", Any).GetValue(f));
                        f.Close();
                    }
                    else if (f != form && answer != null)
                    {
                        // answered from the dialog's own loop: the timer does not tick while its handler runs
                        Action<Form> a = answer;
                        // The action and form are copied to locals before answer is cleared,
                        // because the queued lambda runs only after this handler returns.
                        Form dialog = f;
                        // Cleared before the dialog is answered: if the action's OK click shows a
                        // message box, the ticks during that box must close the box and not hand
                        // the dialog over a second time.
                        answer = null;
                        f.BeginInvoke((MethodInvoker)(() => a(dialog)));
                    }
                }
            };
            // Started before the form is built, so boxes raised while the form is created or shown
            // are already closed.
            timer.Start();
            form = new BasicData();
            form.Show();
            // Drops any texts from those early boxes, so each test's assertions see only the boxes
            // its own clicks produce.
            messages.Clear();
        }

        public void Dispose()
        {
            // The timer goes first so no tick runs against a form that is being disposed.
            timer.Dispose();
            form.Dispose();
        }

        /// <summary>
        /// The cast throws InvalidCastException if the field holds another type, and a name that
        /// matches no field gives NullReferenceException.
        /// </summary>
        T Get<T>(string name) => (T)typeof(BasicData).GetField(name, Any).GetValue(form);
        /// <summary>
        /// An exception thrown inside the handler arrives wrapped in TargetInvocationException. For
        /// out parameters, the args array receives the written value.
        /// </summary>
        object Call(string method, params object[] args) => typeof(BasicData).GetMethod(method, Any).Invoke(form, args);
        /// <summary>
        /// Stands for an (object, EventArgs) event handler, passing a null sender.
        /// </summary>
        void Click(string handler) => Call(handler, null, EventArgs.Empty);
        void Text(string box, string text) => Get<UITextBox>(box).Text = text;
        /// <summary>
        /// Null when nothing is bound yet; InvalidCastException if the grid is bound to something
        /// other than a DataTable.
        /// </summary>
        DataTable Grid(string name) => (DataTable)Get<UIDataGridView>(name).DataSource;

        static JArray Sql(string sql)
        {
            // For example, Sql("DELETE FROM BS_MedInsuSignInRecord") sends
            // {"code":"09010409","params":[{"sqlStr":"DELETE FROM BS_MedInsuSignInRecord"}]}. Row
            // results come back as the JArray under result.data.
            JObject jo = new JObject { { "code", "09010409" }, { "params", new JArray(new JObject { { "sqlStr", sql } }) } };
            return (JArray)new InvokeHelper().invokeInsuService(jo.ToString(), "test")["result"]["data"];
        }

        void Select(string grid, string column, string value)
        {
            UIDataGridView dgv = Get<UIDataGridView>(grid);
            DataTable dt = (DataTable)dgv.DataSource;
            dgv.SelectedIndex = dt.Rows.IndexOf(dt.Select(column + "='" + value + "'")[0]);
        }

        [Fact]
        public void SignInOnceADay()
        {
            // Clears every sign-in record, so the second click is the first successful one and the
            // third meets today's record.
            Sql("DELETE FROM BS_MedInsuSignInRecord");
            // A wrong key makes only the first sign-in fail; the real key is restored before the
            // next click.
            Global.inf.apiSecretKey = "wrong";
            Click("btSignIn_Click");
            Global.inf.apiSecretKey = Servers.Secret;
            Click("btSignIn_Click");
            Click("btSignIn_Click");

            Assert.Equal(new[] { "签到失败！签到异常", "签到成功！", "今日已签到！" }, messages);
        }

        [Fact]
        public void DownloadsOneVersionThenTheNextAndQueriesIt()
        {
            Get<UIRadioButtonGroup>("rbgDirecType").SelectedIndex = 1; // 诊疗 (1305)
            // An empty version asks for the catalogue from its start. Two rows come back, and the
            // progress bar ends at Maximum.
            Text("tbVer", "");
            Click("btnDownload_Click");
            Assert.Empty(messages);
            Assert.Equal(2, Grid("dgvDirectoy").Rows.Count);
            Assert.Equal("项目名称", Get<UIDataGridView>("dgvDirectoy").Columns["Name"].HeaderText);
            UIProcessBar bar = Get<UIProcessBar>("uiProcessBar1");
            Assert.Equal(bar.Maximum, bar.Value);

            // Downloading from this version adds one row, 2 to 3, and moves the code
            // 121500001000000 to version 20230601000002.
            Text("tbVer", "20230101000001");
            Click("btnDownload_Click");
            Assert.Equal(3, Grid("dgvDirectoy").Rows.Count);
            Assert.Equal("20230601000002", Grid("dgvDirectoy").Select("Code='121500001000000'")[0]["VersionNO"]);
        }

        [Fact]
        public void AutoDownloadFetchesEveryNewerVersionThenPagesAndFilters()
        {
            Get<UIRadioButtonGroup>("rbgDirecType").SelectedIndex = 0; // 药品 (1301)
            // Automatic mode keeps asking for the next version after each download.
            Get<UIRadioButton>("rbAutoDown").Checked = true;
            Click("btnDownload_Click");

            // the loop ends when the centre has no newer version
            Assert.Equal("医保目录下载失败：交易1301失败:版本20230601000002之后没有新的目录版本", messages.Single());
            // The version box holds the last version reached before the centre refused.
            Assert.Equal("20230601000002", Get<UITextBox>("tbVer").Text);

            // With 4 rows in all, page 2 at 3 rows a page holds only the fourth row, which is what
            // the single-row assertion expects.
            Call("pgDownload_PageChanged", null, null, 2, 3);
            Assert.Equal(4, Get<UIPagination>("pgDownload").TotalCount);
            Assert.Equal("XM01AEI069E001010100003", Grid("dgvDirectoy").Rows.Cast<DataRow>().Single()["Code"]);

            // Both code and name filters apply together, leaving one row.
            Text("tbDirectoryCode", "XJ01");
            Text("tbDircetoryName", "头孢");
            Click("btnQuery_Click");
            Assert.Equal("头孢克肟分散片", Grid("dgvDirectoy").Rows.Cast<DataRow>().Single()["Name"]);
        }

        [Fact]
        public void DictionaryCodesDownloadWithADate()
        {
            Get<UIRadioButtonGroup>("rbgDirecType").SelectedIndex = 8;
            // Two dictionary types, separated by a comma, come back in one table told apart by
            // DicType.
            Text("tbDicType", "med_type,psn_type");
            Text("tbDicDate", "2021-01-01");
            Click("btnDownload_Click");
            Assert.Empty(messages);
            DataTable dt = Grid("dgvDirectoy");
            Assert.Equal("在职", dt.Select("DicType='psn_type' AND Code='11'")[0]["Name"]);
            Assert.Equal(3, dt.Select("DicType='med_type'").Length);
            Assert.Equal("字典名称", Get<UIDataGridView>("dgvDirectoy").Columns["Name"].HeaderText);

            // An unknown type fails at the centre with 1901. Then the empty date is refused before
            // any call, so exactly these two boxes appear.
            Text("tbDicType", "no_such");
            Click("btnDownload_Click");
            Text("tbDicDate", "");
            Click("btnDownload_Click");
            Assert.Equal(new[] { "医保字典下载失败：交易1901失败:字典类型no_such不存在", "请输入查询日期！" }, messages);
        }

        [Fact]
        public void CentreQueriesShowTheirRowsAndCheckTheirFields()
        {
            UIRadioButtonGroup type = Get<UIRadioButtonGroup>("rbgDirecType");
            type.SelectedIndex = 15; // 1312
            // The 1312 query by code returns 2 rows, with the grid's columns named after the
            // centre's fields, such as hilist_code.
            Text("tbDirectoryCode", "001101000010000");
            Click("btnQuery_Click");
            Assert.Equal(2, Grid("dgvDirectoy").Rows.Count);
            Assert.Equal("医保目录编码", Get<UIDataGridView>("dgvDirectoy").Columns["hilist_code"].HeaderText);

            type.SelectedIndex = 20; // 1201
            Text("TexYYMC", "东莞市");
            Click("btnQuery_Click");
            Assert.Equal(2, Grid("dgvDirectoy").Rows.Count);

            type.SelectedIndex = 18;
            // With TexBYSJL set to "x", the 1318 call fails. Clearing TexDate afterwards is caught
            // by the form's own check before any call is made.
            Text("TexBYSJL", "x");
            Click("btnQuery_Click");
            Text("TexDate", "");
            Click("btnQuery_Click");
            Assert.Equal(new[] { "调用交易1318出现错误，请查看日志！", "查询条件-请输入查询日期！" }, messages);
        }

        void AddEntry(string code, string name)
        {
            // Set before the click because btAddDir_Click opens the dialog modally and blocks, and
            // the timer runs this action from the dialog's loop.
            answer = f =>
            {
                f.Controls["tbCode"].Text = code;
                f.Controls["tbName"].Text = name;
                ((Button)f.Controls["btOK"]).PerformClick();
                // When OK is refused, as with an empty code, the dialog stays open, so it is
                // closed here to let the click return.
                if (f.DialogResult != DialogResult.OK) f.Close();
            };
            Click("btAddDir_Click");
        }

        [Fact]
        public void EntriesAreAddedEditedAndUpdatedFromTheCentre()
        {
            Get<UIRadioButtonGroup>("rbgDirecType").SelectedIndex = 2; // 材料
            // The empty code gives 请输入编码和名称！ and adds nothing. The second entry is added.
            AddEntry("", "无编码");
            AddEntry("C02020101100001", "输液器");
            // The query leaves the new entry in the grid, and the edit and the two updates act on
            // it.
            Text("tbDirectoryCode", "C02020101100001");
            Click("btnQuery_Click");
            // The edit dialog keeps the code read-only and changes only the name.
            answer = f =>
            {
                Assert.True(((TextBox)f.Controls["tbCode"]).ReadOnly);
                f.Controls["tbName"].Text = "一次性使用输液器";
                ((Button)f.Controls["btOK"]).PerformClick();
            };
            Click("btEditDir_Click");
            Click("tsmiSingleUpdateAuxInfo_Click");
            Click("tsmiUpdateCellingPrice_Click");

            Assert.Equal(new[] { "请输入编码和名称！", "新增成功", "修改成功", "修改成功", "修改成功" }, messages);
            // The 材料 entry is stored with HisType=3. Single() also checks it was added once, and
            // the name comes from the edit while the level and ceiling price come from the centre
            // updates.
            JObject row = (JObject)Sql("SELECT * FROM HB_MedInsuDirectory WHERE InterfaceDr=1 AND HisType=3 AND Code='C02020101100001'").Single();
            Assert.Equal("一次性使用输液器", (string)row["Name"]);
            Assert.Equal("02", (string)row["ChargeItemLevel"]);
            Assert.Equal("5", (string)row["CeilingPrice"]);
        }

        [Fact]
        public void AuxInfoNeedsExactlyOneCurrentCentreRow()
        {
            // The second element receives updateAuxInfo's out message. Each call gets a fresh
            // array so the earlier messages stay readable.
            object[] several = { new JObject { { "code", "001101000010000" }, { "HisType", 2 } }, null };
            object[] none = { new JObject { { "code", "NO_SUCH_CODE" }, { "HisType", 1 } }, null };
            // Several centre rows or none both give -1 with the same message.
            Assert.Equal(-1, Call("updateAuxInfo", several));
            Assert.Equal(-1, Call("updateAuxInfo", none));
            Assert.Equal("中心返回符合条数的记录不唯一或者为空,请检查！", several[1]);
            Assert.Equal(several[1], none[1]);

            // The same TexBYSJL value that breaks 1318 makes the centre query fail, which gives a
            // different message.
            Text("TexBYSJL", "x");
            object[] error = { new JObject { { "code", "001101000010000" }, { "HisType", 2 } }, null };
            Assert.Equal(-1, Call("updateAuxInfo", error));
            Assert.Equal("查询中心数据出错,请检查！", error[1]);
        }

        [Fact]
        public void MappingTabFiltersHisItemsAndUsesTheRegionalCatalogue()
        {
            Get<TabControl>("tabControl1").SelectedIndex = 1;
            Text("txtSpecFilter", "0.5g");
            Click("btnQueryHISDirectory_Click");
            Assert.Equal("二甲双胍片", Grid("dgvHISDirectory").Rows.Cast<DataRow>().Single()["itemDesc"]);
            Assert.Equal("HIS项目名称", Get<UIDataGridView>("dgvHISDirectory").Columns["itemDesc"].HeaderText);

            // Setting -1 and then 0 forces a real selection change even if row 0 was already
            // selected. With rbOnlyApprNO checked, that change puts the row's approval number,
            // wrapped in %, into tbApprovalNO and empties the centre filter.
            Get<UIRadioButton>("rbOnlyApprNO").Checked = true;
            Get<UIDataGridView>("dgvHISDirectory").SelectedIndex = -1;
            Get<UIDataGridView>("dgvHISDirectory").SelectedIndex = 0;
            Assert.Equal("%国药准字H20023370%", Get<UITextBox>("tbApprovalNO").Text);
            Assert.Equal("", Get<UITextBox>("tbCenterDirectoryFilter").Text);

            // Interface 1 uses regional catalogue 2 only inside this try. The finally resets it
            // even when an assertion fails, so later tests start without it.
            Sql("UPDATE HB_MedInsuInterface SET InsuCurrencyCataLogue=2 WHERE ID=1");
            try
            {
                Text("tbApprovalNO", "");
                Text("tbCenterDirectoryFilter", "%头孢%");
                Click("btnQueryCenterDirectory_Click");
                Assert.Equal("XJ01DDA117A003010100004", Grid("dgvCenterDirectory").Rows.Cast<DataRow>().Single()["Code"]);
                Assert.StartsWith("当前接口已设置区域通用目录,数据源：东莞市区域中心医院", Get<UILabel>("LabExplain").Text);
            }
            finally
            {
                Sql("UPDATE HB_MedInsuInterface SET InsuCurrencyCataLogue=NULL WHERE ID=1");
            }

            // the centre dictionary query (09010012) asks for the configured HIS hospital
            List<JObject> sent = Servers.Sent(ref Global.curEvt.irisURL, "{errorCode:0,result:{Data:[],TotalCount:0}}",
                () => Call("queryCenterDirectory_09010012", 1, 50));
            // Exactly one 09010012 request is expected, with the hospID from the constructor.
            Assert.Equal("2", (string)sent.Single()["params"][0]["hospID"]);
        }

        // Maps a HIS drug to the one centre entry of the regional catalogue the name filter finds, by double-click.
        void Map(string hisCode, string centreName)
        {
            // The catalogue flag is reset before the double-click, which acts on the grids already
            // loaded.
            Sql("UPDATE HB_MedInsuInterface SET InsuCurrencyCataLogue=2 WHERE ID=1");
            try
            {
                Get<TabControl>("tabControl1").SelectedIndex = 1;
                Text("tbHISDirectoryFilter", hisCode);
                Click("btnQueryHISDirectory_Click");
                Text("tbCenterDirectoryFilter", centreName);
                Click("btnQueryCenterDirectory_Click");
            }
            finally
            {
                Sql("UPDATE HB_MedInsuInterface SET InsuCurrencyCataLogue=NULL WHERE ID=1");
            }
            // An already mapped first row takes one extra double-click before the one that maps.
            if ((string)Grid("dgvHISDirectory").Rows[0]["flag"] == "已对照") Click("dgvHISDirectory_DoubleClick");
            Click("dgvHISDirectory_DoubleClick");
        }

        [Fact]
        public void MapsUploadsCancelsAndUnmaps()
        {
            Map("Y0004", "头孢");
            DataRow row = Grid("dgvHISDirectory").Rows[0];
            Assert.Equal("已对照", row["flag"]);
            Assert.Equal("XJ01DDA117A003010100004", row["insuCode"]);

            Click("ToolStripMenuItem_Upload_Click");
            Get<UIRadioButton>("rbMaped").Checked = true;
            Click("btnQueryHISDirectory_Click");
            Assert.Equal("已上传", Grid("dgvHISDirectory").Rows[0]["UploadState"]);
            // The second cancel fails with 3302 because the mapping is no longer uploaded.
            Click("ToolStripMenuItem_CancelUpload_Click");
            Click("ToolStripMenuItem_CancelUpload_Click");
            Click("tsmUploadAllMappedData_Click");
            Click("tsmCancelAllUploadedData_Click");
            // after a patient of another region, the bulk cancel still names the hospital's own region
            Global.pat.insuplc_admdvs = "440100";
            // The canned {infcode:0} reply makes this third bulk cancel report success as well.
            List<JObject> sent = Servers.Sent(ref Global.curEvt.URL, "{infcode:0}", () => Click("tsmCancelAllUploadedData_Click"));
            Assert.Equal("441900", (string)sent.Single()["insuplc_admdvs"]);
            Click("btnQueryHISDirectory_Click");
            Assert.Equal("已撤销", Grid("dgvHISDirectory").Rows[0]["UploadState"]);

            // Unmapping clears the row's flag cell at once and deletes the HB_MedInsuMapRelation
            // row.
            Click("toolStripMenuItem2_Click");
            Assert.Equal("", Get<UIDataGridView>("dgvHISDirectory").Rows[0].Cells["flag"].Value);
            Assert.Empty(Sql("SELECT * FROM HB_MedInsuMapRelation WHERE HisCode='Y0004'"));

            Assert.Equal(new[] { "目录对照关系上传成功！", "目录对照撤销成功！",
                "目录对照撤销失败：交易3302失败:目录Y0004没有已上传的对照XJ01DDA117A003010100004",
                "全部目录对照关系上传成功！", "全部撤销目录对照关系上传成功！", "全部撤销目录对照关系上传成功！" }, messages);
        }

        /// <summary>
        /// Descending by the named column, so the order shown differs from the order in the bound
        /// DataTable.
        /// </summary>
        void Sort(string grid, string column) => Get<UIDataGridView>(grid).Sort(Get<UIDataGridView>(grid).Columns[column], ListSortDirection.Descending);

        [Fact]
        public void SortedGridsActOnTheRowsShownAndABulkCancelRecordsEachRow()
        {
            // HIS Y0001…Y0004 and the regional 阿莫西林, 头孢, each sorted by code descending: Y0004 and 头孢 show first
            Sql("UPDATE HB_MedInsuInterface SET InsuCurrencyCataLogue=2 WHERE ID=1");
            try
            {
                Get<TabControl>("tabControl1").SelectedIndex = 1;
                Text("tbHISDirectoryFilter", "Y000");
                Click("btnQueryHISDirectory_Click");
                Text("tbCenterDirectoryFilter", "%");
                Click("btnQueryCenterDirectory_Click");
            }
            finally
            {
                Sql("UPDATE HB_MedInsuInterface SET InsuCurrencyCataLogue=NULL WHERE ID=1");
            }
            Sort("dgvHISDirectory", "itemCode");
            Sort("dgvCenterDirectory", "Code");
            Get<UIDataGridView>("dgvHISDirectory").SelectedIndex = 0;
            Get<UIDataGridView>("dgvCenterDirectory").SelectedIndex = 0;
            // Maps the rows shown first, Y0004 and 头孢. The next mapping pairs Y0003 with the same
            // centre row, which is still selected.
            Click("tsmiMapping_Click");
            Get<UIDataGridView>("dgvHISDirectory").SelectedIndex = 1; // Y0003
            Click("tsmiMapping_Click");
            JObject map = (JObject)Sql("SELECT m.ChargeItem_Dr, d.Name FROM HB_MedInsuMapRelation m JOIN HB_MedInsuDirectory d ON d.ID = m.Directory_Dr WHERE m.HisCode='Y0004'").Single();
            // Y0004 is mapped to 头孢克肟分散片, the row shown first, and not to the first row of the
            // unsorted table.
            Assert.Equal(104, (int)map["ChargeItem_Dr"]);
            Assert.Equal("头孢克肟分散片", (string)map["Name"]);

            // Y0004 uploaded from the sorted grid; a bulk cancel withdraws it and fails on Y0003, never uploaded
            Click("btnQueryHISDirectory_Click");
            Sort("dgvHISDirectory", "itemCode");
            Get<UIDataGridView>("dgvHISDirectory").SelectedIndex = 0;
            Click("ToolStripMenuItem_Upload_Click");
            Get<UIRadioButton>("rbMaped").Checked = true;
            Click("btnQueryHISDirectory_Click");
            // One bulk cancel reports a partial failure. Each row gets its own UploadState, listed
            // Y0003 then Y0004 by the ORDER BY.
            Click("tsmCancelAllUploadedData_Click");
            Assert.Equal("目录对照关系上传成功！", messages[0]);
            Assert.StartsWith("全部撤销目录对照关系上传成功，部分撤销异常：", messages[1]);
            Assert.Equal(new[] { "0", "2" }, Sql("SELECT UploadState FROM HB_MedInsuMapRelation WHERE HisCode IN ('Y0003','Y0004') ORDER BY HisCode").Select(r => (string)r["UploadState"]));

            // both unmapped from the sorted grid
            Get<UIRadioButton>("rbAll").Checked = true;
            Click("btnQueryHISDirectory_Click");
            Sort("dgvHISDirectory", "itemCode");
            Get<UIDataGridView>("dgvHISDirectory").SelectedIndex = 0;
            Click("toolStripMenuItem2_Click");
            Get<UIDataGridView>("dgvHISDirectory").SelectedIndex = 1;
            Click("toolStripMenuItem2_Click");
            Assert.Empty(Sql("SELECT * FROM HB_MedInsuMapRelation WHERE HisCode IN ('Y0003','Y0004')"));
        }

        [Fact]
        public void UploadOfAnUnmappedItemIsRefused()
        {
            Get<TabControl>("tabControl1").SelectedIndex = 1;
            // Y0002 has no mapping, so the upload sends an empty med_list_codg and 3301 rejects
            // it.
            Text("tbHISDirectoryFilter", "Y0002");
            Click("btnQueryHISDirectory_Click");
            Click("ToolStripMenuItem_Upload_Click");
            Assert.Equal("目录对照关系上传失败：交易3301失败:入参med_list_codg不能为空", messages.Single());
        }

        [Fact]
        public void MappedEntriesAreUpdatedFromTheCentreAndExported()
        {
            Map("Y0001", "阿莫西林");
            // Refreshes every mapped entry from the centre, then the single update refreshes the
            // selected mapped row. The stored level 01 and ceiling 15 come from these updates.
            Click("tsmUpdateAllMapped_Click");
            Get<UIRadioButton>("rbMaped").Checked = true;
            Click("btnQueryHISDirectory_Click");
            Click("tsmSingleUpdateInsuInfo_Click");
            Assert.Equal(new[] { "全部数据更新完成", "更新成功！" }, messages);
            JObject dir = (JObject)Sql("SELECT * FROM HB_MedInsuDirectory WHERE InterfaceDr=1 AND HisType=1 AND Code='XJ01CAA040A001010100001'").Single();
            Assert.Equal("01", (string)dir["ChargeItemLevel"]);
            Assert.Equal("15", (string)dir["CeilingPrice"]);

            // The unmapped filter with an empty code filter lists Y0002 but no longer Y0001.
            Get<UIRadioButton>("rbNoMaped").Checked = true;
            Text("tbHISDirectoryFilter", "");
            Click("btnQueryHISDirectory_Click");
            string[] unmapped = Grid("dgvHISDirectory").Rows.Cast<DataRow>().Select(r => (string)r["itemCode"]).ToArray();
            Assert.Contains("Y0002", unmapped);
            Assert.DoesNotContain("Y0001", unmapped);

            // Returns 0 and fills the dtExport field, which the export then writes.
            Assert.Equal(0, Call("queryHISDirectory", 1, 1000, null));
            string file = ExportToExcel.DataTabletoExcel(Get<DataTable>("dtExport"), Path.Combine(Path.GetTempPath(), "dv", "mapped.xls"));
            using (FileStream fs = File.OpenRead(file))
            {
                var sheet = new HSSFWorkbook(fs).GetSheetAt(0);
                Assert.Equal("itemCode", sheet.GetRow(0).GetCell(0).StringCellValue);
                // The header sits in row 0 and LastRowNum is zero-based. For example, 5 data rows
                // fill rows 1 to 5, so LastRowNum is 5, the data row count.
                Assert.Equal(Get<DataTable>("dtExport").Rows.Count, sheet.LastRowNum);
            }
        }
    }
}
