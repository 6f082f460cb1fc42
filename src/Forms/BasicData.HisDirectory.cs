/*
 * Loads one page of directory entries into the HIS directory grid. A radio group picks the
 * dictionary type, and three radio buttons pick the filter mode: all, mapped or not mapped. Each
 * mode builds a one-element pagination array and a one-element parameters array, fetches through
 * hIS.getHISDir and checks the reply. The shared tail turns result.Data into a DataTable, updates
 * the pager and rebinds dgvHISDirectory. The method returns 0 on success, or -1 with errMsg set by
 * the failing call.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DordaVik.FormSetter;
using DordaVik.Helper;
using DordaVik.Variables;
using System;
using System.Data;
using System.IO.Compression;
using System.Windows.Forms;

namespace DordaVik.Forms
{
    public partial class BasicData : Form
    {
        /// <summary>
        /// currentPage and pageSize go unchanged into every page object, and pageSize is also
        /// pushed to the pager, so the grid and the pager stay in step.
        /// </summary>
        private int queryHISDirectory(int currentPage, int pageSize, out string errMsg)
        {
            errMsg = "";
            string dictType = string.Empty;
            // If SelectedIndex is outside 0 to 2, dictType stays empty and is sent that way.
            switch (rbgDirecType_C.SelectedIndex)
            {
                case 0:
                    dictType = "drugs";
                    break;

                case 1:
                    dictType = "diagnosi";
                    break;

                case 2:
                    dictType = "consumables";
                    break;
            }

            JObject joResult = new JObject();
            JObject rtn = new JObject();
            string flag = "";
            DataTable dt; int totalCount;
            GridViewSetter dgvSet;
            // The mode checks are separate if statements, not else-if, so each block that runs
            // overwrites joResult.
            if (rbAll.Checked)
            {
                JArray jaPagination = new JArray();
                JArray jaParams = new JArray();
                flag = "All";

                dynamic conditions = new JObject();
                conditions.code = "";
                conditions.descripts = "";
                conditions.FindType = new JArray();
                conditions.TypeID = "";
                conditions.alias = tbHISDirectoryFilter.Text;
                conditions.include = "Hosp";
                conditions.groupID = "324";
                conditions.hospID = Global.inf.hisHospitalDr;
                conditions.interfaceDr = Global.inf.interfaceDr;
                conditions.type = dictType;
                conditions.flag = flag;
                conditions.specInput = txtSpecFilter.Text.Trim();
                jaParams.Add(conditions);

                dynamic page = new JObject();
                page.pageSize = pageSize;
                page.currentPage = currentPage;
                page.sortColumn = "Code";
                page.sortOrder = "asc";
                jaPagination.Add(page);

                // A non-zero return stops here, and errMsg keeps the message from getHISDir.
                if (hIS.getHISDir(jaPagination, jaParams, out rtn, out errMsg) != 0) return -1;
                // The raw reply is reshaped by ConvertHISDir and then checked, so the tail can
                // read result.Data and result.TotalCount from it.
                joResult = mIS.ConvertHISDir(rtn);
                if (JsonHelper.parseIrisRtnValue(joResult, out errMsg) != 0) return -1;

            }

            if (rbMaped.Checked)
            {
                JArray jaPagination = new JArray();
                JArray jaParams = new JArray();
                flag = "Maped";
                dynamic conditions = new JObject();
                conditions.alias = tbHISDirectoryFilter.Text;
                conditions.HospitalDr = Global.inf.hospitalDr;
                conditions.InterfaceDr = Global.inf.interfaceDr;
                conditions.hisType = dictType;
                jaParams.Add(conditions);

                dynamic page = new JObject();
                page.pageSize = pageSize;
                page.currentPage = currentPage;
                page.sortColumn = "HisCode";
                page.sortOrder = "asc";
                jaPagination.Add(page);

                // Mapped mode works in two stages. First it gets the mapped records from mIS,
                // keyed by hospitalDr. Those rows and their TotalCount are then sent to HIS as
                // compareArr, keyed by hisHospitalDr.
                JObject blParam = mIS.GetMappedHISDir(jaPagination, jaParams);
                if (JsonHelper.parseIrisRtnValue(blParam, out errMsg) != 0) return -1;

                conditions = new JObject();
                conditions.TotalCount = blParam["result"]["TotalCount"];
                conditions.type = dictType;
                conditions.flag = flag;
                conditions.hospID = Global.inf.hisHospitalDr;
                conditions.interfaceDr = Global.inf.interfaceDr;
                conditions.alias = tbHISDirectoryFilter.Text;
                conditions.include = "Hosp";
                conditions.groupID = "324";
                conditions.compareArr = blParam["result"]["Data"];
                // jaParams is replaced, so the second request carries only the comparison
                // conditions. The same jaPagination is reused, so the page and the HisCode sort
                // stay the same.
                jaParams = new JArray();
                jaParams.Add(conditions);

                // This reply is used directly as joResult, with no conversion and no
                // parseIrisRtnValue check.
                if (hIS.getHISDir(jaPagination, jaParams, out joResult, out errMsg) != 0) return -1;
            }

            // Not-mapped mode sends the All request with specInput left empty. GetNoMappHISDir
            // then derives the unmapped rows from the raw reply.
            if (rbNoMaped.Checked)
            {
                JArray jaPagination = new JArray();
                JArray jaParams = new JArray();
                flag = "All";
                dynamic conditions = new JObject();
                conditions.code = "";
                conditions.descripts = "";
                conditions.FindType = new JArray();
                conditions.TypeID = "";
                conditions.alias = tbHISDirectoryFilter.Text;
                conditions.include = "Hosp";
                conditions.groupID = "324";
                conditions.hospID = Global.inf.hisHospitalDr;
                conditions.interfaceDr = Global.inf.interfaceDr;
                conditions.type = dictType; 
                conditions.flag = flag;
                conditions.specInput = "";
                jaParams.Add(conditions);

                dynamic page = new JObject();
                page.pageSize = pageSize;
                page.currentPage = currentPage;
                page.sortColumn = "Code";
                page.sortOrder = "asc";
                jaPagination.Add(page);

                if (hIS.getHISDir(jaPagination, jaParams, out rtn, out errMsg) != 0) return -1;
                joResult = mIS.GetNoMappHISDir(rtn);
                if (JsonHelper.parseIrisRtnValue(joResult, out errMsg) != 0) return -1;
            }
            // This needs result.Data to hold rows Json.NET can turn into a DataTable, and
            // result.TotalCount to hold an integer; int.Parse throws otherwise.
            dt = (DataTable)joResult["result"]["Data"].ToObject(typeof(DataTable));
            dtExport = dt;
            totalCount = int.Parse(joResult["result"]["TotalCount"].ToString());
            pgHISDirect.TotalCount = totalCount;
            pgHISDirect.PageSize = pageSize;
            // Clearing the DataSource first drops the old binding, so the grid builds its columns
            // again from the new table.
            dgvHISDirectory.DataSource = null;
            dgvHISDirectory.DataSource = dt;
            // Column settings come after binding because the generated columns exist only once
            // DataSource is set.
            dgvHISDirectory.Columns[0].ReadOnly = true;
            dgvSet = new GridViewSetter();
            dgvSet.SetHeaderTextOfMapping_HisDirectory(dgvHISDirectory);
            dgvSet.DatagridviewColumnWidthAdaptation(dgvHISDirectory);
            return 0;
        }
    }
}
