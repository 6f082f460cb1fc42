/*
 * Builds the JSON request body for one of several catalog queries on the BasicData form, chosen by
 * an integer index, and reports through an out parameter which TradeEnum transaction the body
 * belongs to. Each case reads a few values from the form's text boxes and sends every other
 * expected key as an empty string, so the key set is fixed per query. Most cases also carry
 * updt_time, page_num and page_size taken straight from text boxes.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Windows.Forms;


namespace DordaVik.Forms
{
    public partial class BasicData : Form
    {
        /// <summary>
        /// Index values 14 through 20 each select a query; any other index returns an empty object
        /// with trade left at MedicalServiceDirectory.
        /// </summary>
        private JObject GetInput(int Index, out TradeEnum trade)
        {
            // The out parameter has to be assigned on every path, and this default is what callers
            // see when no case matches.
            trade = TradeEnum.MedicalServiceDirectory;
            // Declaring the JObject as dynamic lets each assignment below add a property by name;
            // properties appear in the serialized JSON in the order they are assigned.
            dynamic jObject = new JObject();
            switch (Index)
            {
                case 14:
                    trade = TradeEnum.NationalityDrug;
                    // For this query, tbDirectoryCode fills med_list_codg and tbDircetoryName
                    // fills drug_prodname rather than a generic name field.
                    jObject.med_list_codg = this.tbDirectoryCode.Text;  
                    // Unused filters are sent as keys with "" values rather than left out of the
                    // object.
                    jObject.genname_codg = "";
                    jObject.drug_genname = "";
                    jObject.drug_prodname = this.tbDircetoryName.Text;
                    jObject.reg_name = "";
                    jObject.tcmherb_name = "";
                    jObject.mlms_name = "";
                    jObject.vali_flag = "";
                    jObject.rid = "";
                    jObject.ver = "";
                    jObject.ver_name = "";
                    jObject.opt_begn_time = "";
                    jObject.opt_end_time = "";
                    // Date and paging values are copied as raw text with no parsing, so a blank
                    // box sends "" and non-numeric text is passed on unchanged.
                    jObject.updt_time = this.TexDate.Text;
                    jObject.page_num = TexDQYS.Text;
                    jObject.page_size = TexBYSJL.Text;
                    break;
                case 15:
                    trade = TradeEnum.InsuDirectory;
                    jObject.query_date = "";      
                    // From this case on, the directory code goes into hilist_code, and TextCbd
                    // supplies insu_admdvs.
                    jObject.hilist_code = this.tbDirectoryCode.Text;  
                    jObject.insu_admdvs = this.TextCbd.Text;    
                    jObject.begndate = "";      
                    jObject.hilist_name = this.tbDircetoryName.Text;  
                    jObject.wubi = "";  
                    jObject.pinyin = "";  
                    jObject.med_chrgitm_type = "";  
                    jObject.chrgitm_lv = "";  
                    jObject.lmt_used_flag = "";  
                    jObject.list_type = "";  
                    jObject.med_use_flag = "";  
                    jObject.matn_used_flag = "";  
                    jObject.hilist_use_type = "";  
                    jObject.lmt_cpnd_type = "";  
                    jObject.vali_flag = "";  
                    jObject.updt_time = this.TexDate.Text;  
                    jObject.page_num = TexDQYS.Text;
                    jObject.page_size = TexBYSJL.Text;
                    break;
                case 16:
                    // This query has no name filter, so tbDircetoryName is not read here.
                    trade = TradeEnum.MedicalAndInsuDirectory;
                    jObject.query_date = "";    
                    jObject.medins_list_codg = "";
                    jObject.hilist_code = this.tbDirectoryCode.Text;  
                    jObject.list_type = "";  
                    jObject.insu_admdvs = this.TextCbd.Text;  
                    jObject.begndate = "";      
                    jObject.vali_flag = "";  
                    jObject.updt_time = this.TexDate.Text;
                    jObject.page_num = TexDQYS.Text;
                    jObject.page_size = TexBYSJL.Text;
                    break;
                case 17:
                    trade = TradeEnum.MedcineOrgDirectory;
                    jObject.query_date = "";      
                    jObject.fixmedins_code = "";
                    jObject.medins_list_codg = "";
                    jObject.medins_list_name = "";
                    jObject.insu_admdvs = this.TextCbd.Text;
                    jObject.list_type = "";
                    // Unlike its neighbours, this query puts the directory code into
                    // med_list_codg, as case 14 does.
                    jObject.med_list_codg = this.tbDirectoryCode.Text;
                    jObject.begndate = "";      
                    jObject.vali_flag = "";
                    jObject.updt_time = this.TexDate.Text;
                    jObject.page_num = TexDQYS.Text;
                    jObject.page_size = TexBYSJL.Text;
                    break;
                case 18:
                    trade = TradeEnum.InsuPriceLimitDirectory;
                    jObject.query_date = "";
                    jObject.hilist_code = this.tbDirectoryCode.Text;
                    jObject.hilist_lmtpric_type = "";
                    jObject.overlmt_dspo_way = "";
                    jObject.insu_admdvs = this.TextCbd.Text;
                    jObject.begndate = "";
                    jObject.enddate = "";
                    jObject.vali_flag = "";
                    jObject.rid = "";
                    jObject.tabname = "";
                    jObject.poolarea_no = "";
                    jObject.updt_time = this.TexDate.Text;
                    jObject.page_num = TexDQYS.Text;
                    jObject.page_size = TexBYSJL.Text;
                    break;
                case 19:
                    // Same key layout as case 18 except that the two limit-price keys are replaced
                    // by the two selfpay_prop keys.
                    trade = TradeEnum.PrepayPercentDirectory;
                    jObject.query_date = "";
                    jObject.hilist_code = this.tbDirectoryCode.Text;
                    jObject.selfpay_prop_psn_type = "";
                    jObject.selfpay_prop_type = "";
                    jObject.insu_admdvs = this.TextCbd.Text;
                    jObject.begndate = "";
                    jObject.enddate = "";
                    jObject.vali_flag = "";
                    jObject.rid = "";
                    jObject.tabname = "";
                    jObject.poolarea_no = "";
                    jObject.updt_time = this.TexDate.Text;
                    jObject.page_num = TexDQYS.Text;
                    jObject.page_size = TexBYSJL.Text;
                    break;
                case 20: // 医疗机构字典
                    trade = TradeEnum.MedicalOrgination;
                    jObject.fixmedins_type = "1";
                    jObject.fixmedins_name = TexYYMC.Text; // 机构名称
                    jObject.fixmedins_code = ""; // 医疗机构编码
                    break;
            }
            // The dynamic value is returned as the JObject it was created as.
            return jObject;
        }
    }
}
