/*
 * Downloads medical-insurance directories and dictionaries from the center service, imports them
 * into local storage and shows the results in paged grids. btnDownload_Click branches on the
 * selected rbgDirecType index: index 15 downloads nothing, index 8 downloads one dictionary per
 * comma-separated code, and every other index runs MedDirDownloadProcess in single or automatic
 * mode. A download that is not stopped by an error then calls btnQuery_Click to refresh the grid.
 * The tbVer text is shared state: the single download reads it, and the automatic download writes
 * it back through its version event. The pager handlers rerun the same queries with the requested
 * page.
 */
using DordaVik.Business;
using DordaVik.Helper;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DordaVik.Variables;

namespace DordaVik.Forms
{
    public partial class BasicData : Form
    {
        #region 下载字典流程代码
        /// <summary>
        /// Returns 0 only when the center call and the local import both succeed, and -1 otherwise.
        /// The center reply is checked with parseCenterRtnValue, its "output.list" is imported
        /// through DataImoport.importDictionary, and the import reply is checked with
        /// parseIrisRtnValue. Any exception becomes -1, with the method name put before the
        /// message.
        /// </summary>
        public int downloadDicionary(Newtonsoft.Json.Linq.JObject joData, Sunny.UI.UIProcessBar uiProcessBar, string dictCode, out string errorMessage)
        {
            // The out parameter is set first so that every return path, including the catch, hands
            // back a defined string.
            errorMessage = "";
            int rtnResult = -1;
            try
            {
                Newtonsoft.Json.Linq.JObject joRunqianDicOutPut = cBus.DownDictionay(joData);
                if (JsonHelper.parseCenterRtnValue(joRunqianDicOutPut, out errorMessage) == 0)
                {
                    DataImoport di = new DataImoport();

                    // getDestValue yields a string, which is parsed again as an array. If the list
                    // is missing or is not an array, Parse throws and the catch below reports the
                    // error.
                    Newtonsoft.Json.Linq.JArray jarray = Newtonsoft.Json.Linq.JArray.Parse(JsonHelper.getDestValue(joRunqianDicOutPut, "output.list"));
                    Newtonsoft.Json.Linq.JObject joRtnIrisValue = di.importDictionary(uiProcessBar, jarray, dictCode);
                    if (JsonHelper.parseIrisRtnValue(joRtnIrisValue, out errorMessage) == 0)
                    {
                        rtnResult = 0;
                    }
                    else
                    {
                        errorMessage = "导入数据出现错误，请查看日志！" + errorMessage;
                    }
                }

                // When the center check fails, the result is still -1 and errorMessage keeps the
                // text set by parseCenterRtnValue.
                return rtnResult;
            }
            catch (Exception ex)
            {
                errorMessage = "downloadDicionary提示:" + ex.Message;
                return -1;
            }
        }
        #endregion

        /// <summary>
        /// The type-change handler is attached here in code, so the panel layout only starts
        /// reacting after the form has loaded. LabExplain stays hidden until a center-directory
        /// query sets its text.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Maximized;
            rbgDirecType.ValueChanged += rbgDirecType_ValueChanged;
            LabExplain.Visible = false;
        }

        #region 事件--下载及查询
        private void btnDownload_Click(object sender, EventArgs e)
        {
            string errorMessage = string.Empty;
            string ver = tbVer.Text;
            Newtonsoft.Json.Linq.JObject joData = new Newtonsoft.Json.Linq.JObject();
            joData["ver"] = ver;
            switch (rbgDirecType.SelectedIndex)
            {
                // Index 15 skips downloading, so the click only refreshes the query grid.
                case 15:
                    break;
                case 8:
                    // Dictionary downloads need a date, because downloadDict sends tbDicDate as
                    // the request date.
                    if (tbDicDate.Text == "")
                    {
                        MessageBox.Show("请输入查询日期！");
                        return;
                    }
                    // Only the whole string is trimmed, not each item. For example, "A, B" gives
                    // "A" and " B", and an empty box gives a single empty code, which is still
                    // sent.
                    string[] dictCodes = tbDicType.Text.Trim().Split(",".ToCharArray());
                    // Each code is downloaded in turn. downloadDict shows its own failure message
                    // and catches exceptions, so one failing code does not stop the codes after
                    // it.
                    dictCodes.ToList().ForEach(dict => { downloadDict(dict); });
                    break;
                default:
                    MedDirDownloadProcess mp = new MedDirDownloadProcess();
                    if (rbSingleDown.Checked)
                    {
                        // A single download uses the version typed into tbVer. On failure the
                        // method returns before the grid refresh.
                        if (mp.SingleDownload(ver, rbgDirecType.SelectedIndex, uiProcessBar1, out errorMessage) != 0)
                        {
                            MessageBox.Show("医保目录下载失败：" + errorMessage);
                            
                            return;
                        }
                    }

                    // This check is separate from the single-download check. If neither option is
                    // checked, nothing is downloaded and only the query runs.
                    if (rbAutoDown.Checked)
                    {
                        // A new MedDirDownloadProcess is created on each click, so this
                        // subscription does not pile up handlers on one shared object.
                        mp.VerChangeEvent += Mp_VerChangeEvent;
                        if(mp.AutoDownload(rbgDirecType.SelectedIndex, uiProcessBar1, out errorMessage)!=0)
                        {
                            MessageBox.Show("医保目录下载失败：" + errorMessage);                            
                            return;
                        }                        
                    }                    
                    break;
            }

            // The refresh goes through the query button's checks, so for indices above 13 it can
            // stop with a prompt for missing query fields.
            btnQuery_Click(sender, e);
        }

        private void Mp_VerChangeEvent(object sender, string ver)
        {
            // Shows the version reported by the automatic download, so tbVer always reflects the
            // latest version processed.
            tbVer.Text = ver;
        }

        /// <summary>
        /// Builds the dictionary request: type is the code, parentValue is empty, admdvs is the
        /// configured area code, date is the tbDicDate text and vali_flag is "1". Any exception is
        /// swallowed without a message.
        /// </summary>
        private void downloadDict(string dictCode)
        {
            try
            {
                string errorMsg = "";
                // dynamic lets properties be assigned by name; each assignment adds a property to
                // the JObject.
                dynamic joinput = new Newtonsoft.Json.Linq.JObject();
                joinput.type = dictCode;
                joinput.parentValue = "";
                joinput.admdvs = Global.inf.areaCode;
                joinput.date = tbDicDate.Text;
                joinput.vali_flag = "1";
                if (downloadDicionary(joinput, uiProcessBar1, dictCode, out errorMsg) != 0)
                {
                    MessageBox.Show("医保字典下载失败：" + errorMsg);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// In automatic mode this repeats itself. Each round fetches the highest stored version,
        /// uses it, downloads, imports and, if the import succeeds, starts again. The repeating
        /// ends when the center or the import reports a nonzero code.
        /// </summary>
        private int downloadMedData(TradeEnum trade, string version, Sunny.UI.UIProcessBar uiProcessBar)
        {
            string errorMessage = "";
            if (rbAutoDown.Checked)
            {
                Newtonsoft.Json.Linq.JObject joResult = mIS.getDirectoryMaxVersionNO(rbgDirecType.SelectedIndex);

                string autoVersion = joResult["result"]["MaxVersionNO"].ToString();
                // An empty maximum version keeps the version passed in.
                if (!string.IsNullOrEmpty(autoVersion))
                {
                    version = autoVersion;
                    tbVer.Text = autoVersion;
                }
            }
            var joRtnVal = cBus.DownDirecotry(trade, version);

            if (JsonHelper.parseCenterRtnValue(joRtnVal, out errorMessage) == 0)
            {
                DataImoport di = new DataImoport();
                var rsult = di.importMedDataToIris(trade, joRtnVal, uiProcessBar);
                if (JsonHelper.parseIrisRtnValue(rsult, out errorMessage) == 0)
                {
                    //目录自动下载
                    if (rbAutoDown.Checked)
                    {
                        this.downloadMedData(trade, version, uiProcessBar);
                    }
                }
                // The return value reflects only the center step: 0 comes back even when the
                // import failed. The result of the next round is not used.
                return 0;
            }
            else
            {
                MessageBox.Show(errorMessage);
                return -1;
            }

        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Valid type indices run from 0 to 20. Anything outside that, including -1 when
            // nothing is selected, only shows a prompt.
            if (this.rbgDirecType.SelectedIndex < 0 || this.rbgDirecType.SelectedIndex > 20)
            {
                MessageBox.Show("请先选择查询类型！");
            }
            else
            {
                // Indices 14 to 19 need a date, a page number and a page size. Index 20 needs a
                // hospital name instead.
                if (rbgDirecType.SelectedIndex > 13)
                {
                    if (this.rbgDirecType.SelectedIndex != 20)
                    {
                        // Placeholder text counts as empty, so a box that still shows its hint
                        // fails the check.
                        if (TexDate.Text == "" || TexDate.Text == "输入日期 2021-01-01")
                        {
                            MessageBox.Show("查询条件-请输入查询日期！");
                            return;
                        }
                        else if (TexDQYS.Text == "" || TexDQYS.Text == "当前页数")
                        {
                            MessageBox.Show("查询条件-请输入当前页数！");
                            return;
                        }
                        else if (TexBYSJL.Text == "" || TexBYSJL.Text == "本页数据量")
                        {
                            MessageBox.Show("查询条件-请输入本页数据量！");
                            return;
                        }
                    }
                    else
                    {
                        if (TexYYMC.Text == "" || TexYYMC.Text == "输入医院名称模糊查找")
                        {
                            MessageBox.Show("查询条件-请输入医院名称模糊查找！");
                            return;
                        }
                    }
                }


                // A new query always starts at page 1 with 20 rows. Later pages come through
                // pgDownload_PageChanged.
                this.queryHISInsuDirectory(this.rbgDirecType.SelectedIndex, 1, 20, dgvDirectoy,Global.inf.interfaceDr);
            }
        }

        private void btnQueryHISDirectory_Click(object sender, EventArgs e)
        {
            // Detaching first keeps a rebound grid from firing the selection handler during
            // loading. Pairing -= with += also keeps this method from adding a second
            // subscription.
            dgvHISDirectory.SelectionChanged -= dgvHISDirectory_SelectionChanged;
            // 300 rows per page when only unmapped entries are listed, and 50 otherwise. The pager
            // handler uses the same rule.
            int pageSize = 50;
            if (rbNoMaped.Checked)
            {
                pageSize = 300;
            }
            if (queryHISDirectory(1, pageSize,out string errorMessage) != 0)
            {
                MessageBox.Show(errorMessage);
            }
            else
            {
                // The handler is attached again only after a successful load. After a failure it
                // stays detached.
                dgvHISDirectory.SelectionChanged += dgvHISDirectory_SelectionChanged;
            }
        }

        private void btnQueryCenterDirectory_Click(object sender, EventArgs e)
        {
            // With every filter box empty, the click does nothing and shows no message.
            if (tbCenterDirectoryFilter.Text == "" && tbInsuCode.Text == "" && tbApprovalNO.Text == ""
                && tbManufacturer.Text == "" && tbSpecifications.Text == "" && tbDosageForm.Text == "")
                return;

            Newtonsoft.Json.Linq.JObject joInput = mIS.getInterface_TY(Global.inf.interfaceDr.ToString(), "");
            string insucode = JsonHelper.getDestValue(joInput, "InsuCurrencyCataLogue");
            string interfaceName = JsonHelper.getDestValue(joInput, "InterfaceName_TY");
            string HISName = JsonHelper.getDestValue(joInput, "HospitalName");
            string HISCode = JsonHelper.getDestValue(joInput, "HospitalDr_TY");

            // A non-empty InsuCurrencyCataLogue setting sends the query to that interface id
            // instead of the current one. int.Parse throws if the setting is not numeric. The
            // label names the data source in both cases.
            if (insucode != "")
            {
                this.queryHISInsuDirectory(rbgDirecType_C.SelectedIndex, 1, 50, dgvCenterDirectory, int.Parse(insucode));
                LabExplain.Visible = true;
                LabExplain.Text = "当前接口已设置区域通用目录,数据源：" + HISName + " ,如果确认没有所查目录请联系数据源医院新增维护！";
            }
            else
            {
                this.queryHISInsuDirectory(rbgDirecType_C.SelectedIndex, 1, 50, dgvCenterDirectory,Global.inf.interfaceDr);
                LabExplain.Visible = true;
                LabExplain.Text = "当前接口未设置区域通用目录,数据源：" + HISName;
            }
        }

        private void pgDownload_PageChanged(object sender, object pagingSource, int pageIndex, int count)
        {
            // Uses the page size supplied by the pager, not the 20 used by the first query.
            this.queryHISInsuDirectory(this.rbgDirecType.SelectedIndex, pageIndex, count,dgvDirectoy, Global.inf.interfaceDr);
        }

        #endregion

        private void pgHISDirect_PageChanged(object sender, object pagingSource, int pageIndex, int count)
        {
            // Ignores the pager's count and works out the page size again from rbNoMaped, 300 or
            // 50, the same way the query button does.
            int pageSize = 50;
            if (rbNoMaped.Checked) pageSize = 300;

            if (queryHISDirectory(pageIndex, pageSize,out string errorMessage) != 0)
            {
                MessageBox.Show(errorMessage);
            }
        }

        private void pgCenterDirect_PageChanged(object sender, object pagingSource, int pageIndex, int count)
        {
            queryHISInsuDirectory(rbgDirecType_C.SelectedIndex, pageIndex, count, dgvCenterDirectory, Global.inf.interfaceDr);
        }

        private void rbgDirecType_ValueChanged(object sender, int index, string text)
        {
            // Indices above 13 are query-only. The download groups and the progress bar are
            // hidden, and the remaining groups are placed in a row to the right of the type
            // selector.
            if (rbgDirecType.SelectedIndex > 13)
            {
                uiGroupBox1.Visible = false;
                uiGroupBox5.Visible = false;
                uiGroupBox2.Visible = true;
                uiProcessBar1.Visible = false;
                // Each group sits after the previous one with a 5-pixel gap, built up from the
                // selector's left edge plus its width. For example, Left 10 and Width 200 put
                // uiGroupBox2 at 215.
                uiGroupBox2.Left = rbgDirecType.Width + rbgDirecType.Left + 5;
                uiGroupBox3.Left = uiGroupBox2.Width + rbgDirecType.Width + rbgDirecType.Left + 10;

                dgvDirectoy.DataSource = null;
            }
            else
            {
                uiGroupBox1.Visible = true;
                uiGroupBox5.Visible = true;
                uiGroupBox2.Visible = true;
                uiProcessBar1.Visible = true;
                // The same chaining covers four groups, adding 5 pixels per gap (5, 10, 15, 20).
                uiGroupBox1.Left = rbgDirecType.Width + rbgDirecType.Left + 5;
                uiGroupBox5.Left = uiGroupBox1.Width + rbgDirecType.Width + rbgDirecType.Left + 10;
                uiGroupBox2.Left = uiGroupBox5.Width + uiGroupBox1.Width + rbgDirecType.Width + rbgDirecType.Left + 15;
                uiGroupBox3.Left = uiGroupBox2.Width + uiGroupBox5.Width + uiGroupBox1.Width + rbgDirecType.Width + rbgDirecType.Left + 20;
                uiProcessBar1.Left = rbgDirecType.Width + rbgDirecType.Left +5;
                // The extra 10 pixels cover the two 5-pixel gaps, so the bar spans exactly the
                // three download-related groups.
                uiProcessBar1.Width = uiGroupBox1.Width + uiGroupBox5.Width + uiGroupBox2.Width+10;
            }            
            // The column headers are reset for the newly selected type in both branches.
            setHeaderTxt(rbgDirecType.SelectedIndex, dgvDirectoy);
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            CancleMapping();
        }

        private void tsmiMapping_Click(object sender, EventArgs e)
        {
            Mapping();
        }

        private void dgvHISDirectory_DoubleClick(object sender, EventArgs e)
        {
            if (dgvHISDirectory.CurrentRow == null)
                return;
            // The flag cell text picks the action: an unmapped row is mapped and a mapped row is
            // unmapped. Any other value does nothing.
            string dicstatus = dgvHISDirectory.Rows[dgvHISDirectory.CurrentRow.Index].Cells["flag"].Value.ToString();
            if (dicstatus == "未对照")
                Mapping();
            else if (dicstatus == "已对照")
                CancleMapping();

            // The list is reloaded (page 1, 50 rows) only when all entries are shown.
            if (rbAll.Checked)
            {
                if (queryHISDirectory(1, 50, out string errorMessage) != 0)
                {
                    MessageBox.Show(errorMessage);
                }
            }
        }

        private void dgvDirectoy_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dgvDirectoy_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void uiRadioButton1_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void dgvDirectoy_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // The number area is the row header minus 4 pixels, so right-aligned numbers keep a
            // small margin from the grid.
            Rectangle rectangle = new Rectangle(e.RowBounds.Location.X,
                e.RowBounds.Location.Y,
                dgvDirectoy.RowHeadersWidth - 4,
                e.RowBounds.Height);

            // Row numbers are 1-based: RowIndex 0 is drawn as "1".
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(),
                dgvDirectoy.RowHeadersDefaultCellStyle.Font,
                rectangle,
                dgvDirectoy.RowHeadersDefaultCellStyle.ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }

        private void rbAll_ValueChanged(object sender, bool value)
        {

        }

        private void rbMaped_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void btAddDir_Click(object sender, EventArgs e)
        {
            // The dialog is opened for the currently selected type. On OK, its joPamam is sent to
            // UpdateDirectoryBySelf. The grid is not refreshed afterwards.
            AddSingleDirectory ad = new AddSingleDirectory(this.rbgDirecType.SelectedIndex);
            if (ad.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Newtonsoft.Json.Linq.JObject joOutPut = this.mIS.UpdateDirectoryBySelf(ad.joPamam);
                string errorMessage = "";
                if (JsonHelper.parseIrisRtnValue(joOutPut, out errorMessage) != 0)//出现错误
                {
                    MessageBox.Show("新增失败：" + errorMessage);
                }
                else
                {
                    MessageBox.Show("新增成功");
                }
            }
        }

        private void btEditDir_Click(object sender, EventArgs e)
        {
            DataTable dt = (DataTable)dgvDirectoy.DataSource;
            // Editing needs a DataTable bound to the grid with at least one row.
            if (dt == null|| dt.Rows.Count<1)
            {
                MessageBox.Show("表中无数据，请检查！");
            }
            else
            {
                //表中数据：当前行绑定的数据行（表格可能已排序）
                DataRow dr = ((DataRowView)this.dgvDirectoy.CurrentRow.DataBoundItem).Row;
                // The dialog gets the current type index and the selected row. Its result is saved
                // through the same UpdateDirectoryBySelf call used for adding.
                AddSingleDirectory ad = new AddSingleDirectory(this.rbgDirecType.SelectedIndex, dr);
                if (ad.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Newtonsoft.Json.Linq.JObject joOutPut = this.mIS.UpdateDirectoryBySelf(ad.joPamam);
                    string errorMessage = "";
                    if (JsonHelper.parseIrisRtnValue(joOutPut, out errorMessage) != 0)//出现错误
                    {
                        MessageBox.Show("修改失败：" + errorMessage);
                    }
                    else
                    {
                        MessageBox.Show("修改成功");
                    }
                }
            }            
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
