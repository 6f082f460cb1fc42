/*
 * Queries one page of the central dictionary entries for the selected type through service code
 * 09010012 and shows them in the grid. The request carries one params object, one session object
 * with empty fields and one pagination object. The reply's Data becomes the grid's table, and its
 * TotalCount and the page size go to the pager.
 */
using Newtonsoft.Json.Linq;
using DordaVik.Common;
using DordaVik.Helper;
using System.Data;
using System.Windows.Forms;
using Sunny.UI;
using System.Management;

namespace DordaVik.Forms
{
    public partial class BasicData : Form
    {
        #region 中心基础字典数据
        private void queryCenterDirectory_09010012(int currentPage, int pageSize)
        {
            string type = string.Empty;
            // Index 0 maps to drugs, 1 to diagnosi and 2 to consumables; any other index, such as
            // -1, leaves type as an empty string in the request.
            switch (rbgDirecType_C.SelectedIndex)
            {
                case 0:
                    type = "drugs";
                    break;
                case 1:
                    type = "diagnosi";
                    break;
                case 2:
                    type = "consumables";
                    break;
                default:
                    break;
            }

            dynamic joInput = new JObject();

            // pagination and session are arrays that each receive a single object further down.
            joInput.pagination = new JArray();
            joInput.session = new JArray();


            JArray Params = new JArray();
            dynamic oParam = new JObject();
            oParam.code = "";
            oParam.descripts = "";
            oParam.FindType = new JArray();
            oParam.TypeID = "";
            oParam.alias = "";
            oParam.include = "Hosp";
            oParam.groupID = "324";
            oParam.hospID = Variables.Global.inf.hisHospitalDr;
            oParam.type = type;
            oParam.specInput = "";
            Params.Add(oParam);
            joInput.Add("params", Params);


            dynamic userInfo = new JObject();
            // Every session field is sent empty.
            userInfo.userID = "";//用户ID
            userInfo.locID = "";//科室ID
            userInfo.groupID = "";//安全组ID
            userInfo.hospID = "";//医院ID
            userInfo.sessionID = "";//会话ID
            userInfo.hospCode = "";//医院代码
            userInfo.language = "";//语种
            userInfo.hostName = "";//计算机名
            userInfo.ipv4 = "";//ipv4地址
            userInfo.ipv6 = "";//ipv6地址
            userInfo.mac = "";//MAC地址

            joInput.session.Add(userInfo);
            dynamic joPage = new JObject();

            joPage.pageSize = pageSize;
            joPage.currentPage = currentPage;
            // Rows come back sorted by Code in ascending order.
            joPage.sortColumn = "Code";
            joPage.sortOrder = "asc";

            joInput.pagination.Add(joPage);
            joInput.code = "09010012";

            string result = invoker.invokeInsuService(joInput, "");

            JObject oJsonObject = JObject.Parse(result);
            // A missing Data node returns early, so the grid and pager keep the previous page.
            if (oJsonObject["result"]["Data"] == null)
            {
                MessageBox.Show("该节点不存在");
                return;
            }

            DataTable dt = (DataTable)oJsonObject["result"]["Data"].ToObject(typeof(DataTable));
            // TotalCount is parsed with int.Parse, so a non-numeric value throws FormatException
            // before the grid is bound.
            int TotalCount = int.Parse(oJsonObject["result"]["TotalCount"].ToString());
            pgCenterDirect.TotalCount = TotalCount;
            pgCenterDirect.PageSize = pageSize;
            dgvCenterDirectory.DataSource = dt;
        }
        #endregion
    }
}
