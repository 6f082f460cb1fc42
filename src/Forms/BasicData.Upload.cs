/*
 * Uploads and withdraws mappings between hospital catalogue items and insurance catalogue codes,
 * working from the rows of the HIS directory grid. SingleUpload and SingleCancelUpload act on the
 * grid's current row. AllUpLoad sends every row of the bound DataTable in one request, while
 * AllCancelUpload sends one cancel request per row. Each path maps the selected directory type to
 * a list_type code, builds a body under "data", and sets Global.pat.insuplc_admdvs to the area
 * code before calling the center service. It then passes the MapIDs that succeeded to
 * UpdateUploadStatus, which records state 3 after upload and 2 after cancel. The remaining
 * handlers number grid rows, sign in, open a price form and refresh auxiliary info.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DordaVik.Business;
using DordaVik.Common;
using DordaVik.Helper;
using DordaVik.Variables;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;

namespace DordaVik.Forms
{
    public partial class BasicData : Form
    {
        /// <summary>
        /// Closes the form.
        /// </summary>
        private void uiButton1_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// 目录关系：上传
        /// </summary>
        private void SingleUpload()
        {
            // CurrentRow is null when the grid has no rows, so this guard stops the method before
            // any row is read.
            if (dgvHISDirectory.CurrentRow == null)
            {
                MessageBox.Show("请查询HIS目录对照关系");
                return;
            }
            string errorMessage = "";
            string list_type = "";
            // The row bound to the current grid row, which stays right when the grid is sorted.
            DataRowView row = (DataRowView)dgvHISDirectory.CurrentRow.DataBoundItem;
            // SelectedIndex is zero-based, so j runs 1 to 3; for example index 1 gives j = 2 and
            // list_type "201". Any other index leaves list_type as the empty string, and that
            // value is still sent.
            int j = rbgDirecType_C.SelectedIndex + 1; //业务类型[1:药品2:诊疗项目3:服务设施]
            if (j == 1)
            {
                list_type = "101";
            }
            else if (j == 2)
            {
                list_type = "201";
            }
            else if (j == 3)
            {
                list_type = "301";
            }
            string InsuCode = row["InsuCode"].ToString();
            string InsuName = row["InsuName"].ToString();
            string HisCode = row["itemCode"].ToString();
            string HisName = row["itemDesc"].ToString();
            // The end date is today's date in yyyy-MM-dd form, so the uploaded mapping ends on the
            // day it is sent.
            string enddate = DateTime.Now.ToString("yyyy-MM-dd");
            string MapID = row["MapID"].ToString();
            // "data" is an array even for one item, the same shape AllUpLoad sends with many
            // items.
            JArray darr = new JArray();
            JObject drow = new JObject();
            drow.Add("fixmedins_hilist_id", HisCode);
            drow.Add("fixmedins_hilist_name", HisName);
            drow.Add("list_type", list_type);
            drow.Add("med_list_codg", InsuCode);
            // The begin date is a fixed literal, and the remaining descriptive fields are sent as
            // empty strings.
            drow.Add("begndate", "2023-10-01");
            drow.Add("enddate", enddate);
            drow.Add("aprvno", "");
            drow.Add("dosform", "");
            drow.Add("exct_cont", "");
            drow.Add("item_cont", "");
            drow.Add("prcunt", "");
            drow.Add("spec", "");
            drow.Add("pacspec", "");
            drow.Add("memo", "");
            darr.Add(drow);

            JObject dObj = new JObject();
            dObj.Add("data", darr);

            InvokeHelper invokeHelper = new InvokeHelper();
            // The area code is copied into the shared Global.pat object right before the call, as
            // every center call in this file does.
            Global.pat.insuplc_admdvs = Global.inf.areaCode;
            JObject rtnObj = invokeHelper.invokeCenterService(TradeEnum.DirectoryContrastUpload, dObj);
            // A nonzero result means the center rejected the request, and errorMessage then holds
            // its reason.
            if (JsonHelper.parseCenterRtnValue(rtnObj, out errorMessage) != 0)
            {
                MessageBox.Show("目录对照关系上传失败：" + errorMessage);
            }
            else
            {

                //更新上传状态
                UpdateUploadStatus(MapID, 3);

                // UpdateUploadStatus only logs its own failures, so this success message appears
                // even if the local status update did not go through.
                MessageBox.Show("目录对照关系上传成功！");
            }

        }
        /// <summary>
        /// 目录关系：撤销上传
        /// </summary>
        private void SingleCancelUpload()
        {
            // Cancelling is only allowed while the mapped-rows filter is selected.
            if (dgvHISDirectory.CurrentRow == null || rbMaped.Checked == false)
            {
                MessageBox.Show("请查询HIS目录对照关系");
                return;
            }
            string errorMessage = "";
            DataRowView row = (DataRowView)dgvHISDirectory.CurrentRow.DataBoundItem;
            string InsuCode = row["InsuCode"].ToString();
            // The cancel body identifies the mapping by hospital number, HisCode, list_type and
            // InsuCode.
            string HisCode = row["HisCode"].ToString();
            string MapID = row["MapID"].ToString();

            string list_type = "";
            int j = rbgDirecType_C.SelectedIndex + 1; //业务类型[1:药品2:诊疗项目3:服务设施]
            if (j == 1)
            {
                list_type = "101";
            }
            else if (j == 2)
            {
                list_type = "201";
            }
            else if (j == 3)
            {
                list_type = "301";
            }
            JObject drow = new JObject();
            drow.Add("fixmedins_code", Global.inf.hospitalNO);
            drow.Add("fixmedins_hilist_id", HisCode);
            drow.Add("list_type", list_type);
            drow.Add("med_list_codg", InsuCode);

            JObject dObj = new JObject();
            // Unlike the upload, "data" here is a single object, so each cancel request carries
            // exactly one mapping.
            dObj.Add("data", drow);

            InvokeHelper invokeHelper = new InvokeHelper();
            Global.pat.insuplc_admdvs = Global.inf.areaCode;
            JObject rtnObj = invokeHelper.invokeCenterService(TradeEnum.DirectoryContrastCancel, dObj);
            if (JsonHelper.parseCenterRtnValue(rtnObj, out errorMessage) != 0)
            {
                MessageBox.Show("目录对照撤销失败：" + errorMessage);
            }
            else
            {
                //更新上传状态
                UpdateUploadStatus(MapID, 2);
                MessageBox.Show("目录对照撤销成功！");
            }
        }

        /// <summary>
        /// 目录关系：全部上传
        /// </summary>
        private void AllUpLoad()
        {
            // CurrentRow serves only as a check that the grid has rows; the loop below reads the
            // whole bound table.
            if (dgvHISDirectory.CurrentRow == null)
            {
                MessageBox.Show("请查询HIS目录对照关系");
                return;
            }
            string errorMessage = "";
            string list_type = "";
            string updErrMsg = "";
            bool b全部上传 = true;
            JObject drow = new JObject();
            var enddate = DateTime.Now.ToString("yyyy-MM-dd");
            int j = rbgDirecType_C.SelectedIndex + 1; //业务类型[1:药品2:诊疗项目3:服务设施]
            if (j == 1)
            {
                list_type = "101";
            }
            else if (j == 2)
            {
                list_type = "201";
            }
            else if (j == 3)
            {
                list_type = "301";
            }
            var MapIDList = new List<string>();
            // The grid must be bound directly to a DataTable for this cast, and every row of that
            // table is sent whatever row is current.
            DataTable dt = (DataTable)dgvHISDirectory.DataSource;
            JArray darr = new JArray();
            // Each row adds one object to darr and one MapID to MapIDList in the same order; for
            // example, three rows give three objects and three IDs.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string InsuCode = dt.Rows[i]["InsuCode"].ToString();
                string InsuName = dt.Rows[i]["InsuName"].ToString();
                string HisCode = dt.Rows[i]["itemCode"].ToString();
                string HisName = dt.Rows[i]["itemDesc"].ToString();
                MapIDList.Add(dt.Rows[i]["MapID"].ToString());
                drow = new JObject();
                drow.Add("fixmedins_hilist_id", HisCode);
                drow.Add("fixmedins_hilist_name", HisName);
                drow.Add("list_type", list_type);
                drow.Add("med_list_codg", InsuCode); //统一编码
                drow.Add("begndate", "2023-10-01");
                drow.Add("enddate", enddate);
                drow.Add("aprvno", "");
                drow.Add("dosform", "");
                drow.Add("exct_cont", "");
                drow.Add("item_cont", "");
                drow.Add("prcunt", "");
                drow.Add("spec", "");
                drow.Add("pacspec", "");
                drow.Add("memo", "");
                darr.Add(drow);
            }

            JObject dObj = new JObject();
            dObj.Add("data", darr);

            Global.pat.insuplc_admdvs = Global.inf.areaCode;
            InvokeHelper invokeHelper = new InvokeHelper();
            // All rows go in a single request, so the result is judged once for the whole batch.
            JObject rtnObj = invokeHelper.invokeCenterService(TradeEnum.DirectoryContrastUpload, dObj);
            if (JsonHelper.parseCenterRtnValue(rtnObj, out errorMessage) != 0)
            {
                b全部上传 = false;
                // The failure text includes the full request body alongside the center's message.
                updErrMsg = updErrMsg + "<" + dObj.ToString() + "：" + errorMessage + ">";
            }
            if (!b全部上传)
            {
                MessageBox.Show("全部目录对照关系上传成功，部分上传异常：" + updErrMsg);
            }
            else
            {
                //更新上传状态
                UpdateUploadStatus(String.Join(",", MapIDList.ToArray()), 3);

                // Only when the batch succeeds are all collected MapIDs marked with state 3.
                MessageBox.Show("全部目录对照关系上传成功！");
            }
        }

        /// <summary>
        /// 更新上传状态
        /// </summary>
        private void UpdateUploadStatus(string ids, int state)
        {
            // An empty ID list skips the service call; this happens when every row of a bulk
            // cancel failed.
            if (String.IsNullOrEmpty(ids)) return;
            // Properties set on the dynamic JObject become JSON keys of the request.
            dynamic joParam = new JObject();
            joParam.HospitalDr = Global.inf.hospitalDr;
            joParam.InterfaceDr = Global.inf.interfaceDr;
            // ID may hold a comma-joined list, such as "11,12,13" built by the bulk methods.
            joParam.ID = ids;
            joParam.state = state;
            JObject updateRtn = invoker.invokeInsuService(JsonHelper.setIrisInpar("09010103", joParam).ToString(), "更新上传状态");
            // An errorCode other than "0" is only written to the log; the caller is not told of
            // the failure.
            if (updateRtn["errorCode"].Text() != "0")
            {
                Global.writeLog("更新状态失败!" + updateRtn["errorMessage"].ToString());
            }
        }

        /// <summary>
        /// 目录关系：全部撤销上传
        /// </summary>
        private void AllCancelUpload()
        {
            if (dgvHISDirectory.CurrentRow == null || rbMaped.Checked == false)
            {
                MessageBox.Show("请查询HIS目录对照关系");
                return;
            }
            string errorMessage = "";
            string list_type = "";
            string updErrMsg = "";
            bool b全部取消上传 = true;
            JObject drow;
            int j = rbgDirecType_C.SelectedIndex + 1; //业务类型[1:药品2:诊疗项目3:服务设施]
            if (j == 1)
            {
                list_type = "101";
            }
            else if (j == 2)
            {
                list_type = "201";
            }
            else if (j == 3)
            {
                list_type = "301";
            }
            DataTable dt = (DataTable)dgvHISDirectory.DataSource;
            var MapIDList = new List<string>();
            // Each row gets its own cancel request, so one row's failure does not stop the others.
            for (int i = 0; i < dt.Rows.Count; i++)
            {

                string InsuCode = dt.Rows[i]["InsuCode"].ToString();
                string HisCode = dt.Rows[i]["HisCode"].ToString();
                MapIDList.Add(dt.Rows[i]["MapID"].ToString());
                drow = new JObject();
                drow.Add("fixmedins_code", Global.inf.hospitalNO);
                drow.Add("fixmedins_hilist_id", HisCode);
                drow.Add("list_type", list_type);
                drow.Add("med_list_codg", InsuCode);

                JObject dObj = new JObject();
                dObj.Add("data", drow);

                InvokeHelper invokeHelper = new InvokeHelper();
                Global.pat.insuplc_admdvs = Global.inf.areaCode;
                JObject rtnObj = invokeHelper.invokeCenterService(TradeEnum.DirectoryContrastCancel, dObj);
                if (JsonHelper.parseCenterRtnValue(rtnObj, out errorMessage) != 0)
                {
                    // One failure marks the whole run as incomplete; the failed row's status is
                    // left unchanged.
                    b全部取消上传 = false;
                    updErrMsg = updErrMsg + "<" + dObj.ToString() + "：" + errorMessage + ">";
                    // This removes the MapID added just above for the same row, so the list keeps
                    // only rows whose cancel succeeded; if rows A, B and C are sent and B fails,
                    // the list becomes "A,C".
                    MapIDList.RemoveAt(MapIDList.Count - 1);
                }
            }
            // Both branches record state 2 for the successful IDs; they differ only in the message
            // shown.
            if (!b全部取消上传)
            {
                //更新撤销成功的行的上传状态
                UpdateUploadStatus(String.Join(",", MapIDList.ToArray()), 2);
                MessageBox.Show("全部撤销目录对照关系上传成功，部分撤销异常：" + updErrMsg);
            }
            else
            {
                //更新上传状态
                UpdateUploadStatus(String.Join(",", MapIDList.ToArray()), 2);

                MessageBox.Show("全部撤销目录对照关系上传成功！");
            }
        }

        /// <summary>
        /// Menu entry that uploads the grid's current row.
        /// </summary>
        private void ToolStripMenuItem_Upload_Click(object sender, EventArgs e)
        {
            SingleUpload();
        }

        /// <summary>
        /// Menu entry that withdraws the grid's current row.
        /// </summary>
        private void ToolStripMenuItem_CancelUpload_Click(object sender, EventArgs e)
        {
            SingleCancelUpload();
        }

        /// <summary>
        /// Switching the directory type clears every filter, resets the mapping filter to All,
        /// empties the center grid and re-queries the HIS directory for the new type.
        /// </summary>
        private void rbgDirecType_C_ValueChanged(object sender, int index, string text)
        {
            tbHISDirectoryFilter.Text = "";
            uiTextBox1.Text = "";
            rbAll.Checked = true;
            rbMaped.Checked = false;
            rbNoMaped.Checked = false;
            tbCenterDirectoryFilter.Text = "";
            tbInsuCode.Text = "";
            tbApprovalNO.Text = "";
            dgvCenterDirectory.DataSource = null;
            btnQueryHISDirectory_Click(null, new EventArgs());
        }

        private void rbNoMaped_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each row header shows a 1-based row number, refreshed whenever the row's state changes.
        /// </summary>
        private void dgvHISDirectory_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            e.Row.HeaderCell.Value = string.Format("{0}", e.Row.Index + 1);
        }

        private void dgvCenterDirectory_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            // Same 1-based numbering for the center directory grid.
            e.Row.HeaderCell.Value = string.Format("{0}", e.Row.Index + 1);
        }

        private void updateLimitPrice()
        {
            // A null Code cell becomes an empty string, which is passed to the form as it is.
            string centerCode = dgvDirectoy.Rows[dgvDirectoy.SelectedIndex].Cells["Code"].Value?.ToString() ?? "";
            var frm = new SelfpayPercentForm();
            frm.CenterCode = centerCode;
            // Shown modally, so this method returns only after the form closes.
            frm.ShowDialog();
        }

        private void btSignIn_Click(object sender, EventArgs e)
        {
            // isSigned receives Global.curEvt.signno by ref, so it can write the sign number while
            // checking; sign-in runs only when it reports not signed.
            if (mIS.isSigned(ref Global.curEvt.signno) == false)
            {
                JObject feeObj = new JObject();
                // An empty JObject is passed to the sign-in process, and its Data string is parsed
                // as JSON, where a nonzero parse result means failure.
                CallResult cr = new SignInProcess().Process(feeObj);
                string errorMessage = "";
                JObject ret = JObject.Parse(cr.Data);
                if (JsonHelper.parseIrisRtnValue(ret, out errorMessage) != 0)
                {
                    MessageBox.Show("签到失败！" + errorMessage);
                }
                else
                {
                    MessageBox.Show("签到成功！");
                }
            }
            else
            {
                MessageBox.Show("今日已签到！");
            }
        }


        private void tsmiSingleUpdateAuxInfo_Click(object sender, EventArgs e)
        {
            string errorMessage;
            if (dgvDirectoy.CurrentRow == null)
            {
                MessageBox.Show("请查询中心目录");
                return;
            }
            // The row index of the current row is used to read its "code" cell.
            int curindex = dgvDirectoy.CurrentRow.Index;
            JObject pObj = new JObject();
            pObj.Add("code", dgvDirectoy.Rows[curindex].Cells["code"].Value.ToString());
            // HisType is the 1-based index of rbgDirecType, which is a separate selector from
            // rbgDirecType_C used by the upload methods.
            pObj.Add("HisType", (rbgDirecType.SelectedIndex + 1));
            int ret = updateAuxInfo(pObj, out errorMessage);
            // errorMessage is shown in both cases, so updateAuxInfo's message serves as both the
            // success text and the failure text.
            if (ret != 0)
            {
                MessageBox.Show(errorMessage);
            }
            else
            {
                MessageBox.Show(errorMessage);
            }
        }

        public string getDataRowValue(DataRow dr, string columnName)
        {
            // A missing column yields an empty string instead of throwing; a DBNull value also
            // converts to an empty string.
            if (!dr.Table.Columns.Contains(columnName))
            {
                return "";
            }
            return dr[columnName].ToString();
        }
    }
}
