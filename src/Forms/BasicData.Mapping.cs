/*
 * Links a HIS charge item to a medical-insurance center directory entry, or removes that link,
 * through an insurance service call. Mapping reads the current rows of both grids, fills the HIS
 * row's insurance code and name, sends one map record in a "params" array with a service code, and
 * marks the row by the returned errorCode. CancleMapping sends a record keyed by the row's MapID
 * and clears the row's insurance columns only when errorCode is 0. Both read hospital, interface
 * and user values from Global.
 */
using Newtonsoft.Json.Linq;
using DordaVik.Helper;
using DordaVik.Variables;
using System;
using System.Data;
using System.Windows.Forms;

namespace DordaVik.Forms
{
    public partial class BasicData : Form
    {
        /// <summary>
        /// 对照：将HIS目录当前行与中心目录当前行建立对照
        /// </summary>
        private void Mapping()
        {
            // Nothing happens without a selected HIS row; without a selected center row, a message
            // asks the user to query the center directory first.
            if (dgvHISDirectory.CurrentRow == null) return;
            int hisRowIndex = dgvHISDirectory.CurrentRow.Index;
            if (dgvCenterDirectory.CurrentRow == null)
            {
                MessageBox.Show("请查询中心目录");
            }
            else
            {
                int centerRowIndex = dgvCenterDirectory.CurrentRow.Index;
                // The rows bound to the current grid rows, which stay right when a grid is sorted.
                DataRowView hisRow = (DataRowView)dgvHISDirectory.CurrentRow.DataBoundItem;
                DataRowView centerRow = (DataRowView)dgvCenterDirectory.CurrentRow.DataBoundItem;
                // The code and name are written before the service call, so they stay in the grid
                // even if the call fails; only the flag column shows the failure.
                dgvHISDirectory.Rows[hisRowIndex].Cells["insuCode"].Value = dgvCenterDirectory.Rows[centerRowIndex].Cells["Code"].Value.ToString();
                dgvHISDirectory.Rows[hisRowIndex].Cells["insuName"].Value = dgvCenterDirectory.Rows[centerRowIndex].Cells["Name"].Value.ToString();
                // SelectedIndex counts from 0 and hisType from 1, so index 0 gives hisType 1 and
                // the name from Items[0]; an item must be selected for the Items lookup to work.
                int hisType = rbgDirecType_C.SelectedIndex + 1;
                string hisTypeName = rbgDirecType_C.Items[hisType - 1].ToString();

                JArray jaParams = new JArray();
                dynamic joMap = new JObject();
                // The record joins three keys: MapID of the bound HIS row as the map's own ID, its
                // ID column as ChargeItemDr, and the center row's medInsuDirectoryID as
                // DiretoryDr.
                joMap.ID = hisRow["MapID"];
                joMap.HospitalDr = Global.inf.hospitalDr;
                joMap.updateUserID = Global.user.ID;
                joMap.InterfaceDr = Global.inf.interfaceDr;
                joMap.HISCode = dgvHISDirectory.Rows[hisRowIndex].Cells["itemCode"].Value;
                joMap.HISName = dgvHISDirectory.Rows[hisRowIndex].Cells["itemDesc"].Value;
                joMap.ChargeItemDr = hisRow["ID"];
                joMap.DiretoryDr = centerRow["medInsuDirectoryID"];
                joMap.State = 1;
                joMap.HisType = hisType;
                joMap.HisTypeName = hisTypeName;
                joMap.InsuCode = dgvCenterDirectory.Rows[dgvCenterDirectory.CurrentRow.Index].Cells["Code"].Value;
                joMap.InsuName = dgvCenterDirectory.Rows[dgvCenterDirectory.CurrentRow.Index].Cells["Name"].Value;
                // The update time is sent as a local-time string, for example "2024-03-05
                // 14:07:09".
                joMap.UpdateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                jaParams.Add(joMap);

                JObject joInput = new JObject();
                joInput.Add(new JProperty("params", jaParams));
                joInput.Add("code", "09010040");
                InvokeHelper invoker = new InvokeHelper();
                JObject joResult = invoker.invokeInsuService(joInput.ToString(), "插入对照信息");
                // The cast needs an errorCode in the result; any nonzero value counts as failure.
                if ((int)joResult["errorCode"] == 0)
                {
                    dgvHISDirectory.Rows[hisRowIndex].Cells["flag"].Value = "已对照";
                }
                else
                {
                    dgvHISDirectory.Rows[hisRowIndex].Cells["flag"].Value = "对照失败";
                }
            }
        }

        /// <summary>
        /// 取消HIS目录当前行的对照
        /// </summary>
        private void CancleMapping()
        {
            if (dgvHISDirectory.CurrentRow == null) return;
            int hisRowIndex = dgvHISDirectory.CurrentRow.Index;
            DataRowView hisRow = (DataRowView)dgvHISDirectory.CurrentRow.DataBoundItem;

            JArray jaParams = new JArray();
            dynamic joMap = new JObject();
            // Cancelling identifies the map by the row's MapID and sends the HIS code, but no
            // center values.
            joMap.ID = hisRow["MapID"];
            joMap.HospitalDr = Global.inf.hospitalDr;
            joMap.updateUserID = Global.user.ID;
            joMap.InterfaceDr = Global.inf.interfaceDr;
            joMap.HISCode = dgvHISDirectory.Rows[hisRowIndex].Cells["itemCode"].Value;
            joMap.UpdateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            jaParams.Add(joMap);

            JObject joInput = new JObject();
            joInput.Add(new JProperty("params", jaParams));
            joInput.Add("code", "09010041");
            InvokeHelper invoker = new InvokeHelper();
            JObject joResult = invoker.invokeInsuService(joInput.ToString(), "取消对照");
            if ((int)joResult["errorCode"] == 0)
            {
                // On success all three insurance columns are emptied, returning the row to its
                // unmapped look.
                dgvHISDirectory.Rows[hisRowIndex].Cells["insuCode"].Value = "";
                dgvHISDirectory.Rows[hisRowIndex].Cells["insuName"].Value = "";
                dgvHISDirectory.Rows[hisRowIndex].Cells["flag"].Value = "";
            }
            else
            {
                dgvHISDirectory.Rows[hisRowIndex].Cells["flag"].Value = "取消失败";
            }
        }

        /// <summary>
        /// 调试用：导入示例txt文件
        /// </summary>
        public void loadTextDebug()
        {
            DataImoport dataImport = new DataImoport();
            string path = "E:\\insu\\Demo\\bin\\Debug\\20230101535395327567680436.txt";
            // Imports a fixed local text file and passes the form's progress bar to the import.
            JObject joResult = dataImport.importDataToIrisByTxt(path, 50, 2, uiProcessBar1);
        }
    }
}
