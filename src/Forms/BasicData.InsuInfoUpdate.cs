/*
 * Refreshes insurance-center attributes of mapped catalogue entries and handles the form's related
 * menu actions. For one code, updateAuxInfo and updateCellingPrice write it into tbDirectoryCode,
 * call GetInput and cBus.InvokeMedicalInsuranceInquiry, and keep the rows valid today. Only when
 * exactly one row matches do they send its fields to mIS.UpdateDirectoryBySelf.
 * updateAuxAndCellPrice runs both, and the bulk menu items pass one of three wrappers to
 * updateMappedInsuInfo, which repeats the chosen update for every mapped row and logs each
 * failure. Export to Excel, upload and cancel menus, and filling the search boxes on grid
 * selection complete the file.
 */
using Newtonsoft.Json.Linq;
using DordaVik.Business;
using DordaVik.Common;
using DordaVik.Helper;
using Sunny.UI;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace DordaVik.Forms
{
    public partial class BasicData : Form
    {
        /// <summary>
        /// Refreshes level, list type and charge-item type for one code. jo must hold "code" and
        /// "HisType". Returns 0 with err set to the success text, or -1 with err holding the
        /// reason.
        /// </summary>
        private int updateAuxInfo(JObject jo, out string err)
        {
            err = "";

            tbDirectoryCode.Text = jo.getDestValue("code");
            // The trade chosen by GetInput comes back through tradeEnum and is passed unchanged to
            // the inquiry call.
            dynamic input = GetInput(15, out TradeEnum tradeEnum);
            JObject rstObj = cBus.InvokeMedicalInsuranceInquiry(tradeEnum, input);
            // An infcode of "0" is treated as a successful query. Any other value returns -1 with
            // the query-error message.
            if (rstObj["infcode"].ToString() == "0")
            {
                DataTable dt = (DataTable)rstObj["output"]["data"].ToObject(typeof(DataTable));
                DateTime todayDate = DateTime.Today;
                string chrgitmLv = "";
                string startDate = "";
                string endDate = "";
                string listType = "";
                string chargeItemType = "";
                // Counts the rows valid today. The fields of the last such row are kept, but they
                // are used only when the count is exactly 1.
                int count = 0;

                foreach (DataRow dr in dt.Rows)
                {
                    // An empty begin date means no lower limit and an empty end date means no
                    // upper limit, so the fallbacks 2000-01-01 and 2099-01-01 stand in for open
                    // ends. A row whose begin date is today counts; one whose end date is today does
                    // not.
                    DateTime beginDate = getDataRowValue(dr, "begndate") == "" ? Convert.ToDateTime("2000-01-01 00:00:00") : Convert.ToDateTime(getDataRowValue(dr, "begndate"));//如果为空则代表没有日期限制
                    DateTime endingDate = getDataRowValue(dr, "enddate") == "" ? Convert.ToDateTime("2099-01-01 00:00:00") : Convert.ToDateTime(getDataRowValue(dr, "enddate"));

                    // DateTime.Today has no time part, so a begndate that falls later today with a
                    // nonzero time fails beginDate <= todayDate. For example, a row beginning
                    // yesterday and ending tomorrow counts, while one ending at midnight today
                    // does not.
                    if (beginDate <= todayDate && todayDate < endingDate)
                    {
                        count += 1;
                        chrgitmLv = dr["chrgitm_lv"].ToString();
                        // The raw cell strings are sent on, not the parsed dates, so an empty
                        // begin or end date reaches the update as empty text rather than as a
                        // fallback date.
                        startDate = dr["begndate"].ToString();
                        endDate = dr["enddate"].ToString();
                        listType = dr["list_type"].ToString();
                        chargeItemType = dr["med_chrgitm_type"].ToString();
                    }
                }
                // Zero matches, or two or more overlapping periods that all contain today, end
                // with the "not unique or empty" error and no update.
                if (count == 1)
                {
                    JObject paraObj = new JObject();
                    paraObj.Add("Code", jo.getDestValue("code"));
                    paraObj.Add("HisType", jo.getDestValue("HisType"));

                    paraObj.Add("StartDate", startDate);
                    paraObj.Add("EndDate", endDate);
                    paraObj.Add("ChargeItemLevel", chrgitmLv);
                    paraObj.Add("ListType", listType);
                    paraObj.Add("ChargeItemType", chargeItemType);
                    var rtnObj = mIS.UpdateDirectoryBySelf(paraObj);
                    string msg = "";
                    // parseIrisRtnValue yields 0 on success. Any other result returns -1 with its
                    // message appended to the failure text.
                    int result = rtnObj.parseIrisRtnValue(out msg);
                    if (result != 0)
                    {
                        err = "修改失败：" + msg;
                        return -1;
                    }
                    err = "修改成功";
                    return 0;
                }
                else
                {
                    err = "中心返回符合条数的记录不唯一或者为空,请检查！";
                    return -1;
                }
            }
            else { err = "查询中心数据出错,请检查！"; return -1; }
        }
        /// <summary>
        /// Works like updateAuxInfo but uses GetInput(18) and keeps hilist_pric_uplmt_amt, which is
        /// sent as CeilingPrice. It returns 0 or -1 in the same way.
        /// </summary>
        private int updateCellingPrice(JObject jo, out string err)
        {
            err = "";
            tbDirectoryCode.Text = jo.getDestValue("code");
            dynamic input = GetInput(18, out TradeEnum tradeEnum);
            JObject rstObj = cBus.InvokeMedicalInsuranceInquiry(tradeEnum, input);
            if (rstObj["infcode"].ToString() == "0")
            {
                DataTable dt = (DataTable)rstObj["output"]["data"].ToObject(typeof(DataTable));
                DateTime todayDate = DateTime.Today;
                string cellPrice = "";
                string startDate = "";
                string endDate = "";
                int count = 0;

                foreach (DataRow dr in dt.Rows)
                {
                    // The same open-ended date rule and comparisons apply as in updateAuxInfo.
                    DateTime beginDate = getDataRowValue(dr, "begndate") == "" ? Convert.ToDateTime("2000-01-01 00:00:00") : Convert.ToDateTime(getDataRowValue(dr, "begndate"));//如果为空则代表没有日期限制
                    DateTime endingDate = getDataRowValue(dr, "enddate") == "" ? Convert.ToDateTime("2099-01-01 00:00:00") : Convert.ToDateTime(getDataRowValue(dr, "enddate"));
                    if (beginDate <= todayDate && todayDate < endingDate)
                    {
                        count += 1;
                        cellPrice = dr["hilist_pric_uplmt_amt"].ToString();
                        startDate = dr["begndate"].ToString();
                        endDate = dr["enddate"].ToString();
                    }
                }
                if (count == 1)
                {
                    JObject paraObj = new JObject();
                    paraObj.Add("Code", jo.getDestValue("code"));
                    paraObj.Add("HisType", jo.getDestValue("HisType"));

                    paraObj.Add("StartDate", startDate);
                    paraObj.Add("EndDate", endDate);
                    paraObj.Add("CeilingPrice", cellPrice);

                    var rtnObj = mIS.UpdateDirectoryBySelf(paraObj);
                    string msg = "";
                    int result = rtnObj.parseIrisRtnValue(out msg);
                    if (result != 0)
                    {
                        err = "修改失败：" + msg;
                        return -1;
                    }
                    err = "修改成功";
                    return 0;
                }
                else
                {
                    err = "中心返回符合条数的记录不唯一或者为空,请检查！";
                    return -1;
                }

            }
            else { err = "查询中心数据出错,请检查！"; return -1; }
        }

        /// <summary>
        /// Updates the ceiling price for the selected row of the center directory grid. HisType is
        /// the radio index plus one, so the first option sends 1.
        /// </summary>
        private void tsmiUpdateCellingPrice_Click(object sender, EventArgs e)
        {
            if (dgvDirectoy.CurrentRow == null)
            {
                MessageBox.Show("请查询中心目录");
                return;
            }
            int rowIndex = dgvDirectoy.CurrentRow.Index;
            JObject jo = new JObject();
            jo.Add("code", dgvDirectoy.Rows[rowIndex].Cells["code"].Value.ToString());
            jo.Add("HisType", rbgDirecType.SelectedIndex + 1);
            // Both branches show err, because err already holds either the success text or the
            // failure text.
            if (updateCellingPrice(jo, out string err) != 0)
            {
                MessageBox.Show(err);
            }
            else
            {
                MessageBox.Show(err);
            }
        }
        private void btTripMenu_Click(object sender, EventArgs e)
        {
            // Opens the context menu just below the button, aligned with its left edge.
            uiContextMenuStrip1.Show((UIButton)sender, new Point(0, btTripMenu.Height));
        }
        private void tsmExportAllMappedData_Click(object sender, EventArgs e)
        {
            // A nonzero result stops the export and shows err. Otherwise dtExport is read, and if
            // it has no rows nothing happens and no message appears.
            if (queryHISDirectory(1, 1000, out string err) != 0)
            {
                MessageBox.Show(err);
                return;
            }
            if (dtExport.Rows.Count > 0)
            {
                string directoryType = string.Empty;
                string queryType = "";
                // An index outside 0 to 2 leaves directoryType empty, so the file name then has
                // empty parentheses.
                switch (rbgDirecType_C.SelectedIndex)
                {
                    case 0: directoryType = "药品"; break;
                    case 1: directoryType = "诊疗"; break;
                    case 2: directoryType = "材料"; break;
                }

                if (rbAll.Checked) queryType = "全部"; else if (rbMaped.Checked) queryType = "已对照"; else if (rbNoMaped.Checked) queryType = "未对照";
                string tdsj = DateTime.Now.ToString("yyyy-MM-dd");
                // Files always go to the root of drive D. The name joins today's yyyy-MM-dd date,
                // the directory type in parentheses and the mapped-filter label, for example
                // "(药品)医保目录已对照信息.xls" after the date.
                string file = @"D:\" + tdsj + "(" + directoryType + ")医保目录" + queryType + @"信息.xls";
                string rtn = ExportToExcel.DataTabletoExcel(dtExport, file);
                // An empty return marks failure. On success the returned path is opened with
                // Process.Start in whatever program the system associates with it.
                if (rtn != "")
                {
                    MessageBox.Show("导出成功,文件保存路径：【" + rtn + "】");
                    System.Diagnostics.Process.Start(rtn);
                }
                else
                {
                    MessageBox.Show("导出失败!");
                }
            }
        }

        private void tsmUploadAllMappedData_Click(object sender, EventArgs e)
        {
            AllUpLoad();
        }

        private void tsmCancelAllUploadedData_Click(object sender, EventArgs e)
        {
            AllCancelUpload();
        }
        private void tsmUpdateCellPriceOfAllMapped_Click(object sender, EventArgs e)
        {
            updateMappedInsuInfo(updateCellPriceWrapper);
        }

        private void tsmUpdateAllMapped_Click(object sender, EventArgs e)
        {
            updateMappedInsuInfo(updateAuxAndCellPriceWrapper);
        }

        /// <summary>
        /// Applies action to every mapped row for the current interface and hospital. A Func cannot
        /// declare an out parameter, so each action returns its message through an OutParamWrapper
        /// instead. A nonzero return counts as a failure.
        /// </summary>
        private void updateMappedInsuInfo(Func<JObject, OutParamWrapper, int> action)
        {
            string strSql = string.Format("select * from HB_MedInsuMapRelation where Interface_Dr='{0}' and Hospital_Dr ='{1}'", Variables.Global.inf.interfaceDr, Variables.Global.inf.hospitalDr);
            JObject paras = new JObject();
            paras.Add("sqlStr", strSql);
            var result = mIS.QueryMappedData(paras, "查询所有已对照数据");
            // The mapped rows are read from result["result"]["data"]. Each row supplies InsuCode
            // and HisType, so HisType here comes from the stored mapping rather than from a radio
            // group.
            DataTable dt = (DataTable)result["result"]["data"].ToObject(typeof(DataTable));
            int errCount = 0;
            int total = 0;
            foreach (DataRow dr in dt.Rows)
            {
                total += 1;
                JObject jo = new JObject();
                jo.Add("code", dr["InsuCode"].ToString());
                jo.Add("HisType", dr["HisType"].ToString());
                var wrapper = new OutParamWrapper();
                // A failure does not stop the loop. Its message is written to the log, and the
                // remaining rows are still processed.
                if (action(jo, wrapper) != 0)
                {
                    errCount += 1;
                    Variables.Global.writeLog(wrapper.Value);
                }
            }
            // For example, 10 rows with 2 failures show a total of 10 and an error count of 2.
            // With no failures the all-done message appears.
            if (errCount != 0)
            {
                MessageBox.Show(string.Format("总共{0}条数据更新完成，但有{1}条更新发生错误！", total, errCount));

            }
            else
            {
                MessageBox.Show("全部数据更新完成");
            }
        }

        /// <summary>
        /// Adapts updateAuxAndCellPrice to the delegate shape that updateMappedInsuInfo expects,
        /// copying err into the wrapper.
        /// </summary>
        private int updateAuxAndCellPriceWrapper(JObject jo, OutParamWrapper outParamWrapper)
        {
            int rtn = updateAuxAndCellPrice(jo, out string err);
            outParamWrapper.Value = err;
            return rtn;
        }

        private int updateCellPriceWrapper(JObject jo, OutParamWrapper outParamWrapper)
        {
            int rtn = updateCellingPrice(jo, out string err);
            outParamWrapper.Value = err;
            return rtn;
        }

        private int updateAuxInfoWrapper(JObject jo, OutParamWrapper outParamWrapper)
        {
            int rtn = updateAuxInfo(jo, out string err);
            outParamWrapper.Value = err;
            return rtn;
        }

        /// <summary>
        /// Runs both updates even when the first one fails. It returns 0 when both succeed, -1 when
        /// one fails and -2 when both fail, and callers only test for nonzero. For example, if only
        /// the aux update fails, error holds "更新目录信息失败" followed by that message.
        /// </summary>
        private int updateAuxAndCellPrice(JObject jo, out string error)
        {
            var err = "";
            var errCount = 0;
            error = "";
            if (updateAuxInfo(jo, out err) != 0)
            {
                error = "更新目录信息失败" + err;
                errCount -= 1;
            }
            err = "";
            if (updateCellingPrice(jo, out err) != 0)
            {
                // The "+=" keeps the aux-failure text, so when both updates fail the two messages
                // are joined by a semicolon.
                error += ";更新限价信息失败" + err;
                errCount -= 1;
            }
            return errCount;
        }

        private void tsmUpdateLevelTypeOfAllMappedData_Click(object sender, EventArgs e)
        {
            updateMappedInsuInfo(updateAuxInfoWrapper);
        }

        /// <summary>
        /// Updates both the aux data and the ceiling price for the selected HIS row. It runs only
        /// when a row is current and the mapped filter is chosen, and it takes HisType from
        /// rbgDirecType_C plus one.
        /// </summary>
        private void tsmSingleUpdateInsuInfo_Click(object sender, EventArgs e)
        {
            if (dgvHISDirectory.CurrentRow == null || !rbMaped.Checked)
            {
                MessageBox.Show("请查询HIS目录对照关系,注意选择已对照！");
            }
            else
            {
                int rowIndex = dgvHISDirectory.CurrentRow.Index;
                var insuCode = dgvHISDirectory.Rows[rowIndex].Cells["insuCode"].Value.ToString();
                // A row with no insurance code is not mapped, so the update stops here with a
                // message.
                if (string.IsNullOrEmpty(insuCode))
                {
                    MessageBox.Show("未检测到对应的医保目录，请检查该目录是否已对照！");
                    return;
                }
                JObject jo = new JObject();
                jo.Add("code", dgvHISDirectory.Rows[rowIndex].Cells["insuCode"].Value.ToString());
                jo.Add("HisType", rbgDirecType_C.SelectedIndex + 1);
                if (updateAuxAndCellPrice(jo, out string err) != 0)
                {
                    MessageBox.Show("更新失败" + err);
                }
                else
                {
                    MessageBox.Show("更新成功！");
                }
            }
        }

        /// <summary>
        /// Fills the center-directory search fields from the selected HIS row. A mapped row puts
        /// its code in tbInsuCode and clears the two text filters. An unmapped row clears
        /// tbInsuCode and, depending on the radio buttons, wraps the item name and/or the approval
        /// number in "%" on both sides; for example, "abc" becomes "%abc%".
        /// </summary>
        private void dgvHISDirectory_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvHISDirectory.CurrentRow == null) return;
            int rowIndex = dgvHISDirectory.CurrentRow.Index;
            if (dgvHISDirectory.Rows[rowIndex].Cells["insuCode"].Value.ToString() != "")
            {
                tbInsuCode.Text = dgvHISDirectory.Rows[rowIndex].Cells["insuCode"].Value.ToString();
                tbCenterDirectoryFilter.Text = "";
                tbApprovalNO.Text = "";
            }
            else
            {
                tbInsuCode.Text = "";
                // The three radio checks are independent ifs. If none is checked, only tbInsuCode
                // is cleared and the two filter boxes keep their previous text.
                if (rbOnlyName.Checked)
                {
                    tbInsuCode.Text = "";
                    tbApprovalNO.Text = "";
                    tbCenterDirectoryFilter.Text = "%" + dgvHISDirectory.Rows[rowIndex].Cells["itemDesc"].Value.ToString() + "%";
                }
                if (rbOnlyApprNO.Checked)
                {
                    tbCenterDirectoryFilter.Text = "";
                    tbInsuCode.Text = "";
                    tbApprovalNO.Text = "%" + dgvHISDirectory.Rows[rowIndex].Cells["pprovalNo"].Value.ToString() + "%";
                }
                if (rbBoth.Checked)
                {
                    tbInsuCode.Text = "";
                    tbCenterDirectoryFilter.Text = "%" + dgvHISDirectory.Rows[rowIndex].Cells["itemDesc"].Value.ToString() + "%";
                    tbApprovalNO.Text = "%" + dgvHISDirectory.Rows[rowIndex].Cells["pprovalNo"].Value.ToString() + "%";
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Standard designer disposal: the components container is released only on an explicit
            // dispose, before the base form cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
