/*
 * Exercises parts of the program away from a running workflow: the code look-up dialog, the
 * interface and dictionary combo boxes, the column layouts of several grid setters, and the Ocx
 * call path of the sign-in trade. The dialog test opens a real modal window and drives it from a
 * timer that fires inside the dialog's message loop. Reflection raises protected event methods the
 * way a key press or double-click would. Combo and grid tests put their controls on a new Form so
 * that data binding can take place, then read back what the setters bound. xUnit builds a new
 * instance of the class for each test, so the constructor calls Servers.Start before every test.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using DordaVik.Business;
using DordaVik.FormSetter;
using DordaVik.Forms.GetInsuCode;
using DordaVik.Variables;
using Newtonsoft.Json.Linq;
using Sunny.UI;
using Xunit;

namespace DordaVik.Tests
{
    public class LibraryPiecesTests
    {
        public LibraryPiecesTests()
        {
            Servers.Start();
        }

        /// <summary>
        /// Builds a three-row table with Code and Name columns; the JSON-to-DataTable conversion
        /// makes one column per property, and the look-up handler below clones this schema and
        /// filters the rows.
        /// </summary>
        static DataTable Admdvs()
        {
            return (DataTable)JArray.Parse("[{Code:'441900',Name:'东莞市'},{Code:'440100',Name:'广州市'},{Code:'440300',Name:'深圳市'}]").ToObject(typeof(DataTable));
        }

        // raises a control's keyboard or mouse event as the user's key press or double-click does
        static void Call(Control c, string method, EventArgs e)
        {
            // Looks for a non-public instance method whose single parameter has exactly e's
            // runtime type, so a KeyEventArgs finds OnKeyDown(KeyEventArgs). GetMethod yields null
            // when there is no match, and the Invoke call then throws.
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
        }

        // Opens the dialog; once it shows, types the keyword, presses Enter, and lets pick() choose.
        static CodeGetter Lookup(string key, Action<CodeGetter, DataGridView> pick, out string listed, out DialogResult result)
        {
            CodeGetter getter = new CodeGetter("");
            // The handler takes obj[0] as the keyword and keeps the rows whose Name contains it.
            // For example, "州" keeps only 440100 and "无" keeps none. Clone copies the columns
            // without any rows, so ImportRow has a matching schema to copy into.
            getter.GetData += obj =>
            {
                DataTable admdvs = Admdvs();
                getter.dt = admdvs.Clone();
                foreach (DataRow r in admdvs.Rows)
                    if (r["Name"].ToString().Contains((string)obj[0])) getter.dt.ImportRow(r);
            };
            string n = "";
            // ShowDialog below blocks until the dialog closes, so the dialog is driven from a
            // WinForms timer whose Tick runs on the dialog's own message loop about 50 ms after
            // the timer starts.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Stopping the timer first makes the tick run only once, even while pick's clicks
                // keep the loop busy.
                timer.Stop();
                // Passing true searches nested containers, and [0] throws if the dialog has no
                // control of that name.
                TextBox box = (TextBox)getter.Controls.Find("edt_SearchKey", true)[0];
                DataGridView grid = (DataGridView)getter.Controls.Find("dbAdmdvs", true)[0];
                box.Text = key;
                // Enter in the search box starts the search, which fills the grid through the
                // GetData handler above.
                Call(box, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                // Joins each data row as "code name", with ";" between rows and the new-row
                // placeholder skipped; an empty result leaves n as "".
                foreach (DataGridViewRow r in grid.Rows)
                    if (!r.IsNewRow) n += (n == "" ? "" : ";") + r.Cells["Code"].Value + " " + r.Cells["Name"].Value;
                pick(getter, grid);
            };
            timer.Start();
            // listed and result are only set once the dialog has closed; n was already filled
            // during the tick.
            result = getter.ShowDialog();
            listed = n;
            return getter;
        }

        [Fact]
        public void CodeGetterSearchesByKeywordAndReturnsThePickedRow()
        {
            // double-click on the one match
            CodeGetter g = Lookup("州", (f, grid) =>
                Call(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(1, 0)), out string listed, out DialogResult dr);
            // Of the three names, only 广州市 contains 州, so exactly one entry is listed.
            Assert.Equal("440100 广州市", listed);
            Assert.Equal(DialogResult.OK, dr);
            // code and name are read from the form after ShowDialog has returned.
            Assert.Equal("440100", g.code);
            Assert.Equal("广州市", g.name);

            // OK takes the current row
            g = Lookup("市", (f, grid) =>
            {
                ((UIDataGridView)grid).SelectedIndex = 2;
                ((Button)f.Controls.Find("btnOk", true)[0]).PerformClick();
            }, out listed, out dr);
            // Every name contains 市, so all three rows are listed in table order. SelectedIndex 2
            // makes the third row current before OK is pressed.
            Assert.Equal("441900 东莞市;440100 广州市;440300 深圳市", listed);
            Assert.Equal(DialogResult.OK, dr);
            Assert.Equal("440300", g.code);
            Assert.Equal("深圳市", g.name);

            // a double-click on a column header picks nothing (raised as .NET's grid raises it; Mono's raises none)
            g = Lookup("州", (f, grid) =>
            {
                // The form's handler is called directly with row -1, the header row. Cancel then
                // closes the dialog, which the header double-click is expected to leave open.
                f.GetType().GetMethod("dbAdmdvs_CellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(f, new object[] { grid, new DataGridViewCellEventArgs(0, -1) });
                ((Button)f.Controls.Find("btnCancel", true)[0]).PerformClick();
            }, out listed, out dr);
            Assert.Equal(DialogResult.Cancel, dr);
            // Nothing was picked, so code keeps its null value.
            Assert.Null(g.code);

            // nor do a double-click and OK when nothing was found
            Exception error = null;
            g = Lookup("无", (f, grid) =>
            {
                try
                {
                    Call(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(0, 0));
                    ((Button)f.Controls.Find("btnOk", true)[0]).PerformClick();
                }
                catch (Exception ex) { error = ex; }
                ((Button)f.Controls.Find("btnCancel", true)[0]).PerformClick();
            }, out listed, out dr);
            Assert.Null(error);
            // No name contains 无, so the grid is empty, nothing is listed, and only Cancel can
            // close the dialog.
            Assert.Equal("", listed);
            Assert.Equal(DialogResult.Cancel, dr);
        }

        /// <summary>
        /// Gives a new combo box a parent Form, which is never shown, so that setting its
        /// DataSource has a binding context to work with.
        /// </summary>
        static UIComboBox OnForm()
        {
            UIComboBox cbx = new UIComboBox();
            new Form().Controls.Add(cbx);
            return cbx;
        }

        [Fact]
        public void InterfaceComboListsTheHospitalsInterfacesAndKeepsThemWhenNoneCome()
        {
            ComboxSetter setter = new ComboxSetter();
            UIComboBox cbx = OnForm();
            setter.setCbxInterfaceDataSource(cbx);
            object listed = cbx.DataSource;

            // The hospital in Global.inf has two interfaces, and the first one is selected after
            // binding.
            Assert.Equal(2, cbx.Items.Count);
            Assert.Equal("东莞市医保", cbx.Text);
            cbx.SelectedIndex = 1;
            Assert.Equal("广东省医保", cbx.Text);
            // getCbxSelectedValue reads a column of the selected row by name; a column that does
            // not exist yields "".
            Assert.Equal("GDS", setter.getCbxSelectedValue(cbx, "InterfaceID"));
            Assert.Equal("440000", setter.getCbxSelectedValue(cbx, "AreaCode"));
            Assert.Equal("", setter.getCbxSelectedValue(cbx, "NoSuchColumn"));

            // a hospital with no interfaces: the box keeps what it had
            Global.inf.hospitalDr = 99;
            setter.setCbxInterfaceDataSource(cbx);
            // Same checks that the very same DataSource object is kept, not just rows that are
            // equal.
            Assert.Same(listed, cbx.DataSource);
            Assert.Equal(2, cbx.Items.Count);
        }

        [Fact]
        public void DictionaryComboListsOneTypeOfOneInterfaceAndEmptiesWhenNoneCome()
        {
            ComboxSetter setter = new ComboxSetter();
            UIComboBox cbx = OnForm();
            // Dictionary type med_type of interface "1" yields three entries.
            setter.setCbxDictionaryDataSource("1", "med_type", cbx);

            Assert.Equal(3, cbx.Items.Count);
            Assert.Equal("普通门诊", cbx.Text);
            cbx.SelectedIndex = 2;
            Assert.Equal("普通住院", cbx.Text);
            // SelectedValue is the code of the selected entry, 21 for the third one.
            Assert.Equal("21", cbx.SelectedValue.ToString());
            Assert.Equal("21", setter.getCbxSelectedValue(cbx, "code"));

            // a type with no entries leaves none of the earlier ones
            setter.setCbxDictionaryDataSource("1", "no_such_type", cbx);
            // An unknown type clears the box; with nothing selected, the value read back is "".
            Assert.Empty(cbx.Items);
            Assert.Equal("", setter.getCbxSelectedValue(cbx, "code"));
        }

        // Binds rows shaped as the data comes (plus a field no layout shows) and checks every
        // column finds its field and only the layout's columns show.
        static void BindAndCheck(Action<DataGridView> layout, string rows)
        {
            DataGridView dgv = new DataGridView();
            new Form().Controls.Add(dgv);
            layout(dgv);
            // This count has to survive binding. The assert below fails if binding adds a column,
            // as automatic column generation would do for extra_field.
            int columns = dgv.Columns.Count;
            JArray ja = JArray.Parse(rows);
            ja[0]["extra_field"] = "x";
            // The conversion makes one column per property of the objects, extra_field included,
            // and keeps number values as numbers.
            DataTable dt = (DataTable)ja.ToObject(typeof(DataTable));
            dgv.DataSource = dt;

            Assert.Equal(columns, dgv.Columns.Count);
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                // Each column's DataPropertyName must name a field of the data, and the name is
                // used as the assert message; its first-row cell must show that field's value as
                // text.
                Assert.True(dt.Columns.Contains(col.DataPropertyName), col.DataPropertyName);
                Assert.Equal(dt.Rows[0][col.DataPropertyName].ToString(), dgv.Rows[0].Cells[col.Index].Value.ToString());
            }
        }

        [Fact]
        public void EachSetterLayoutMeetsTheFieldsOfItsData()
        {
            // 2207 setldetail
            BindAndCheck(new Forms.Setters.CenterQuery.GridViewSetter().SetHeaderTextOfSettlResultDetail3,
                "[{fund_pay_type:'310100',inscp_scp_amt:120.5,crt_payb_lmt_amt:0,fund_payamt:84.35,fund_pay_type_name:'职工基本医疗保险统筹基金',setl_proc_info:''}]");
            // 1101 idetinfo
            BindAndCheck(new Forms.Setters.PatientInsuInfos.GridViewSetter().setDgvIDInfo,
                "[{psn_idet_type:'2',psn_type_lv:'1',memo:'',begntime:'2020-01-01 00:00:00',endtime:'2099-12-31 00:00:00'}]");
            // medication records of a filed chronic disease
            BindAndCheck(new Forms.Setters.ToPutOnRecord.GridViewSetter().SetHeaderTextOfResult1,
                "[{psn_no:'44000019900101001',psn_cert_type:'01',certno:'441900199001010011',med_type:'14',fixmedins_code:'H44190000001',"
                + "fixmedins_name:'东莞测试医院',dise_codg:'M03900',dise_name:'高血压',diag_code:'I10.x00',diag_name:'原发性高血压',"
                + "hilist_code:'XC08CAA102A001010104536',hilist_name:'硝苯地平缓释片',cnt:2,dosform_name:'缓释片',spec:'20mg',sin_dos_dscr:'20mg',"
                + "used_frqu_dscr:'每日两次',prd_days:14,medc_way_dscr:'口服',begndate:'2024-03-01',enddate:'2024-03-14',"
                + "setl_time:'2024-03-01 09:30:00',setl_id:'S20240301001'}]");
            BindAndCheck(new Forms.Setters.GetInsuCode.GridViewSetter().SetAdmdvsData, "[{Code:'441900',Name:'东莞市'}]");
        }

        [Fact]
        public void OcxSettingSendsTradesThroughTheLocalLibraryPath()
        {
            // signno is cleared first, so the last assert shows that the failed sign-in left it
            // untouched.
            Global.curEvt.signno = "";
            // Global is shared by every test, so the finally block puts Rest back even when an
            // assert fails.
            Global.inf.centerInvokeType = "Ocx";
            try
            {
                CallResult cr = new SignInProcess().Process(new JObject());

                // InvokeOcxCenter.Init has no library to call and fails before anything is sent
                Assert.Equal(-1, cr.Code);
                Assert.Equal("签到异常", cr.ErrMsg);
                // PureData carries the exception text of the failed Init.
                Assert.StartsWith("invokeInitByDLL.Init 异常:", (string)cr.PureData);
                Assert.Equal("", Global.curEvt.signno);
            }
            finally
            {
                Global.inf.centerInvokeType = "Rest";
            }
        }
    }
}
