/*
 * Looks up a patient's unsettled HIS visits by ID number and shows the first visit's prescription
 * fees. It also provides helpers for the prescription-circulation flow: fetching pre-verification
 * input from HIS, reading the patient card, registering with the insurance centre and uploading
 * the visit, and building electronic-signature parameters. Each HIS helper builds a JObject
 * request, checks the reply with JsonHelper.parseIrisRtnValue and returns 0 on success or -1 with
 * a message in its ref/out string. Results go into form fields and Global.pat, and both
 * MedInsuRegisterAndVisitUpload and MontageElcSignParam write Global.pat.mdtrtID, so the later
 * call wins.
 */
using Newtonsoft.Json.Linq;
using DordaVik.Business;
using DordaVik.Helper;
using DordaVik.Variables;
using System;
using System.Data;
using System.Windows.Forms;

namespace DordaVik.Forms
{
    public partial class PrescriptionCirculation : Form
    {
        private void btnReadCard_Click(object sender, EventArgs e)
        {
            // Only an exactly empty box is rejected; text that is only spaces passes and is sent
            // as the patient lookup value.
            if (tb_CertNo.Text == "")
            {
                MessageBox.Show("请先输入患者身份证号进行查找患者未结算处方信息！");
                return;
            }
            else
            {
                // Both grids are cleared first so that a failed lookup leaves them empty instead
                // of showing the previous patient's rows.
                dgv_HISRegInfo.DataSource = null;
                dgv_PrescriptionInfo.DataSource = null;
                CertNo = tb_CertNo.Text;

                Global.pat.certNO = tb_CertNo.Text;
                
                string errMsg = "";
                DataTable hisRegDT = null;

                // The date pickers' display text is sent unchanged as the date range, so the
                // format HIS receives depends on the pickers' format settings.
                if (GetHISRegInfo(dtST.Text, dtED.Text, Global.pat.certNO, ref errMsg, ref hisRegDT) != 0)
                {
                    MessageBox.Show(errMsg);
                    return;
                }
                dgv_HISRegInfo.DataSource = hisRegDT;
                //查看处方信息，获取唯一处方确定医生科室
                presAdmDoc = dgv_HISRegInfo.Rows[0].Cells["doc"].Value.ToString();
                // Doctor, department, prescription and visit ID are taken from the first grid row
                // only, even when HIS returns several visits.
                presAdmLoc = dgv_HISRegInfo.Rows[0].Cells["loc"].Value.ToString();
                presNo = dgv_HISRegInfo.Rows[0].Cells["prescNo"].Value.ToString();
                presAdmID= dgv_HISRegInfo.Rows[0].Cells["admID"].Value.ToString();

                // int.Parse throws if admID is empty or non-numeric, and this handler does not
                // catch that.
                Global.pat.adm_Dr = int.Parse(presAdmID);
                // With no prescription number, the handler stops after showing the visits and
                // leaves the fee grid empty.
                if (presNo == "")
                    return;
                DataTable hisPresFeeDT = null;

                if (GetHISPrescFeeInfo(presNo, ref errMsg, ref hisPresFeeDT) != 0)
                {
                    MessageBox.Show(errMsg);
                    return;
                }
                dgv_PrescriptionInfo.DataSource = hisPresFeeDT;
            }
        }

        /// <summary>
        /// 查询患者处方未结算信息
        /// </summary>
        private int GetHISRegInfo(string dtST, string dtED, string PatInfo, ref string errMsg, ref DataTable DT)
        {
            // As a dynamic JObject, the values are added as string JValues under the keys the HIS
            // call reads.
            dynamic input = new JObject();
            input.Add("stDate", dtST);
            input.Add("endDate", dtED);
            input.Add("patInfo", PatInfo);
            JObject rtnValue = hIS.GetHISRegInfo(input);


            //返回值解析
            if (JsonHelper.parseIrisRtnValue(rtnValue, out errMsg) != 0)
            {
                errMsg = "获取HIS患者就诊信息失败，请联系管理员！" + errMsg;
                return -1;
            }

            // An empty result is detected by comparing the serialized rows token with "[]", so an
            // empty array gives a message instead of an empty table.
            if (rtnValue["result"]["rows"].ToString() == "[]")
            {
                errMsg = "查询HIS就诊信息结果为空！";
                return -1;
            }
            // Json.NET builds the DataTable columns from the property names of the row objects,
            // for example doc, loc, prescNo and admID used by the click handler.
            DT= (DataTable)rtnValue["result"]["rows"].ToObject(typeof(DataTable));   

            return 0;
        }

        /// <summary>
        /// 依据处方获取处方费用未记账详细信息
        /// </summary>
        private int GetHISPrescFeeInfo(string PrescNo, ref string errMsg, ref DataTable DT)
        {
            dynamic input = new JObject();
            input.Add("prescNo", PrescNo);
 
            JObject rtnValue = hIS.GetHISPrescFeeInfo(input);


            //返回值解析
            if (JsonHelper.parseIrisRtnValue(rtnValue, out errMsg) != 0)
            {
                errMsg = "获取HIS患者处方信息失败，请联系管理员！" + errMsg;
                return -1;
            }

            // Follows the same empty-result rule as GetHISRegInfo, so the fee grid is only bound
            // when at least one row exists.
            if (rtnValue["result"]["rows"].ToString() == "[]")
            {
                errMsg = "查询HIS处方信息结果为空！";
                return -1;
            }
            DT = (DataTable)rtnValue["result"]["rows"].ToObject(typeof(DataTable));

            return 0;
        }

        /// <summary>
        /// 处方流传预核验数据获取
        /// </summary>
        /// <param name="AdmID">就诊ID</param>
        /// <param name="prescNo">处方号</param>
        /// <param name="outParam">输出数据</param>
        /// <returns></returns>
        private int GetPreVerificationInput(string AdmID,string prescNo,ref string outParam)
        {
            dynamic input = new JObject();
            input.Add("prescNo", prescNo);
            input.Add("admID", AdmID);
            JObject rtnValue = hIS.GetPreVerificationData(input);


            //返回值解析
            if (JsonHelper.parseIrisRtnValue(rtnValue, out outParam) != 0)
            {
                outParam = "获取处方流传预核验数据失败，请联系管理员！" + outParam;
                return -1;
            }

            // Here the payload sits under dllinput.params instead of result.rows.
            if (rtnValue["dllinput"]["params"].ToString() == "[]")
            {
                outParam = "获取处方流传预核验数据结果为空！";
                return -1;
            }
            JObject jo1 = JObject.Parse(rtnValue["dllinput"].ToString());
            JArray params1 = (JArray)jo1["params"];
            // Each pass overwrites outParam, so only the last element survives; with two params
            // entries, the second entry's JSON text is returned.
            foreach(JToken item in params1)
            {
                outParam = item.ToString();
            }

            return 0;
        }

        /// <summary>
        /// Reads the patient through ReadPatientProcess with an empty request object, copies its
        /// Data into OutParam and returns its Code unchanged.
        /// </summary>
        private int GetPersonInfo(ref string OutParam)
        {
            var dataPack = new JObject();

            CallResult result = new ReadPatientProcess().Process(dataPack);
            OutParam = result.Data;
            return result.Code;
        }

        /// <summary>
        /// 医保挂号并进行就诊入参上传
        /// </summary>
        /// <returns>0:成功 -1:失败</returns>
        private int MedInsuRegisterAndVisitUpload(string patInfo, out string MdtrtID, out string Msg)
        {
            // Both outs are set up front so that every return path, including the catch block, has
            // assigned them.
            MdtrtID = "";
            Msg = "";
            try
            {
                string errMsg;
                //创建返回入参
                JObject ori = JObject.Parse(patInfo);
                //获取患者就诊入参后续公共入参使用
                JObject data = JObject.Parse(JsonHelper.getDestProperty(ori, "data"));
                // A second parse of the same data gives an independent object, so the
                // registration-query adjustments made to data1 never reach the registration
                // request sent with data.
                JObject data1 = JObject.Parse(JsonHelper.getDestProperty(ori, "data"));
                //挂号信息查询交易不需要必参入参
                data1 = JObject.Parse(JsonHelper.setCenterInpar_plain("2201", data1));

                JObject upData = new JObject();
                JObject input = new JObject();

                //门诊就诊信息上传入参
                upData.Add("mdtrtinfo", JObject.Parse(JsonHelper.getDestValue(ori, "mdtrtinfo")));
                upData.Add("diseinfo", JArray.Parse(JsonHelper.getDestValue(ori, "diseinfo")));
                input.Add("input", upData);

                //中心交易：患者门诊挂号
                JObject rtnValue = invoker.invokeCenterService(TradeEnum.OutpatientRegistration, data);

                //返回值解析
                if (JsonHelper.parseCenterRtnValue(rtnValue, out errMsg) != 0)
                {
                    Msg = JsonHelper.setExceptionJson(-1, "医保挂号失败", errMsg).ToString();
                    return -1;
                }
                //获取中心返回的就诊ID
                MdtrtID = JsonHelper.getDestValue(rtnValue, "output.data.mdtrt_id");
                Global.pat.mdtrtID = MdtrtID;
                //将医保信息保存到患者表
                if (hBus.insertPatCurInsuInfo(patInfo, out errMsg) != 0)
                {
                    Msg = JsonHelper.setExceptionJson(-1, "中心登记成功但保存患者医保信息失败，请联系管理员！", errMsg).ToString();
                    return -1;
                }
                //赋值就诊ID
                upData["mdtrtinfo"]["mdtrt_id"] = MdtrtID;

                // The flags are added to the centre reply itself, which is then passed to the save
                // as the registration result.
                rtnValue.Add("validflag", 1);
                rtnValue.Add("regstate", 1);//已挂号
                rtnValue.Add("type", 6);//处方流转登记
                // The order is centre registration, local patient save, platform save, HIS save,
                // then centre upload. A failure after the centre step leaves that registration in
                // place, which the messages mention.
                if (mIS.saveOutpatRegisterInfoPresCiru(data1, rtnValue, input, out errMsg) != 0)
                {
                    Msg = JsonHelper.setExceptionJson(-1, "中心登记成功但医保平台保存失败，请联系管理员！", errMsg).ToString();
                    return -1;
                }
                if (hIS.returnRegisterInfo(input, null, out errMsg) != 0)
                {
                    Msg = JsonHelper.setExceptionJson(-1, "HIS平台保存登记信息", errMsg).ToString();
                    return -1;
                }

                //中心交易：患者门诊就诊信息上传
                JObject rtnValue1 = invoker.invokeCenterService(TradeEnum.OutpatientAdmUpload, upData);
                if (JsonHelper.parseCenterRtnValue(rtnValue1, out errMsg) != 0)
                {
                    Msg = JsonHelper.setExceptionJson(-1, "门诊就诊信息上传", errMsg).ToString();
                    return -1;
                }

                return 0;
            }
            catch (Exception ex)
            {
                // Any exception, such as a parse failure on patInfo, becomes -1 with the exception
                // text wrapped in the same JSON message shape.
                Msg = JsonHelper.setExceptionJson(-1, "医保门诊挂号和就诊信息上传异常", ex.Message).ToString();
                return -1;
            }
        }

        /// <summary>
        /// 电子签名入参拼接
        /// </summary>
        private JObject MontageElcSignParam(string sInput)
        {
            // Keys are read from the input in PascalCase and written in camelCase, because the
            // signature request expects different names.
            JObject outData = JObject.Parse(sInput);


            JObject elecInput = new JObject();
            elecInput.Add("rxTraceCode", JsonHelper.getDestValue(outData, "RxTraceCode"));
            elecInput.Add("hiRxno", JsonHelper.getDestValue(outData, "HiRxno"));
            elecInput.Add("mdtrtId", JsonHelper.getDestValue(outData, "MdtrtID"));
            elecInput.Add("patnName", JsonHelper.getDestValue(outData, "PatnName"));

            elecInput.Add("psnCertType", JsonHelper.getDestValue(outData, "PsnCertType"));
            elecInput.Add("certno", JsonHelper.getDestValue(outData, "Certno"));
            // Institution name and code come from Global.inf, not from the input JSON.
            elecInput.Add("fixmedinsName", Global.inf.hospitalName);
            elecInput.Add("fixmedinsCode", Global.inf.hospitalNO);
            elecInput.Add("drCode", JsonHelper.getDestValue(outData, "DrCode"));
            elecInput.Add("prscDrName", JsonHelper.getDestValue(outData, "PrscDrName"));
            elecInput.Add("pharDeptName", JsonHelper.getDestValue(outData, "PharDeptName"));
            elecInput.Add("pharDeptCode", JsonHelper.getDestValue(outData, "PharDeptCode"));
            // Pharmacist title, certificate and practice-certificate fields are always sent as
            // empty strings.
            elecInput.Add("pharProfttlCodg", "");
            elecInput.Add("pharProfttlName", "");
            elecInput.Add("pharCode", JsonHelper.getDestValue(outData, "PharCode"));
            elecInput.Add("pharCertType", "");
            elecInput.Add("pharCertno", "");
            elecInput.Add("pharName", JsonHelper.getDestValue(outData, "PharName"));
            elecInput.Add("pharPracCertNo", "");
            elecInput.Add("pharChkTime", JsonHelper.getDestValue(outData, "PharChkTime"));

            // Besides returning the parameters, this stores the hospital prescription number on
            // the form and replaces Global.pat.mdtrtID with the input's MdtrtID.
            this.HospRxno = JsonHelper.getDestValue(outData, "HospRxno");
            Global.pat.mdtrtID = JsonHelper.getDestValue(outData, "MdtrtID");
            return elecInput;
        }
    }
}
