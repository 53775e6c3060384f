/*
 * Drives the add/edit page over HTTP, then reads the menugroup table directly through
 * MenuGroupService; one test reads the language file instead. Each database test takes the stored
 * maximum plus one as its ID and leaves its row behind, so repeated runs only add rows. Submit
 * first fetches the form to get its view state, then posts it back. Redirects are not followed, so
 * a save's 302 and its Location can be checked.
 */
namespace MenuGroupSetting.Tests {
    using System;
    using System.Net;
    using System.Net.Http;
    using System.Text.RegularExpressions;
    using ClsModel;
    using ClsService;
    using MySql.Data.MySqlClient;
    using POSMySQL.POSControl;
    using Xunit;
    
    
    /// <summary>
    /// Drives the page served by ./run.sh (nginx + fastcgi-mono-server4) and reads what it stored
    /// in MariaDB. MENUGROUP_HOST names the machine that serves both, 127.0.0.1 by default.
    /// </summary>
    public class MenuGroupPageTests {
        
        private static readonly string Host = Environment.GetEnvironmentVariable("MENUGROUP_HOST") ?? "127.0.0.1";
        
        private static readonly string PageUrl = "http://" + Host + ":8080/MenuGroupSetting/addMenuGroup.aspx";
        
        /// <summary>
        /// Redirects stay unfollowed, so tests see the 302 Found and its Location header rather
        /// than the list page.
        /// </summary>
        private static readonly HttpClient Client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
        
        [Fact]
        public void AddFormProposesTheNextIdWithThaiLabelsAndTheLevelInTheBackLink() {
            string html = Get("?page=add&productLevelId=3");
            // The proposed ID is one above the stored maximum; with 41 stored, the box must hold
            // 42.
            Assert.Equal((MaxStoredId() + 1).ToString(), InputValue(html, "txtMenuGroupID"));
            Assert.Equal("0", InputValue(html, "txtGroupOrder"));
            Assert.Contains("<span id=\"Label1\">เพิ่ม / แก้ไข กลุ่มเมนู</span>", html);
            Assert.Contains("value=\"บันทึก\"", html);
            Assert.Matches("<option value=\"0\">ปกติ</option>\\s*<option value=\"1\">เมนูแนะนำ</option>\\s*<option value=\"2\">โปรโมชั่น</option>", html);
            Assert.Contains("<a href='listMenuGroup.aspx?productLevelId=3'><< รายการกลุ่มเมนู</a>", html);
        }
        
        [Fact]
        public void SavingTheAddFormStoresTheGroupAndGoesBackToTheList() {
            int id = MaxStoredId() + 1;
            // Type "1" is posted as the dropdown value, and Submit fills both other names and the
            // default order 4, which the stored row must show.
            HttpResponseMessage response = Submit("?page=add&productLevelId=3", id, "เครื่องดื่ม", "1");
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            Assert.EndsWith("listMenuGroup.aspx?productLevelId=3", response.Headers.Location.ToString());
            ClsMenuGroupModel stored = Stored(id);
            Assert.Equal(new object[] { 3, "เครื่องดื่ม", "Name 1", "Name 2", 1, 4 },
                new object[] { stored.ProductLevelID, stored.MenuGroupName_0, stored.MenuGroupName_1, stored.MenuGroupName_2, stored.MenuGroupType, stored.MenuGroupOrdering });
            // The stored UpdateDate only has to lie within five minutes of this machine's clock,
            // allowing for the round trip.
            Assert.True(Math.Abs((DateTime.Now - stored.UpdateDate).TotalMinutes) < 5);
        }
        
        [Fact]
        public void EditFormShowsTheStoredGroupWithItsTypeSelected() {
            int id = MaxStoredId() + 1;
            Submit("?page=add&productLevelId=3", id, "อาหาร", "2");
            string html = Get("?page=edit&id=" + id + "&productLevelId=3");
            Assert.Equal(new[] { id.ToString(), "อาหาร", "Name 1", "Name 2", "4" },
                new[] { InputValue(html, "txtMenuGroupID"), InputValue(html, "txtNameDefault"), InputValue(html, "txtName1"), InputValue(html, "txtName2"), InputValue(html, "txtGroupOrder") });
            // The type stored as 2 must come back as the selected option.
            Assert.Contains("<option selected=\"selected\" value=\"2\">", html);
        }
        
        [Fact]
        public void SavingTheEditFormChangesTheStoredGroup() {
            int id = MaxStoredId() + 1;
            Submit("?page=add&productLevelId=3", id, "อาหาร", "2");
            // The edit is posted with level 5 in the query. Both the redirect and the stored
            // ProductLevelID must follow it rather than the 3 used when adding.
            HttpResponseMessage response = Submit("?page=edit&id=" + id + "&productLevelId=5", id, "ของหวาน", "0");
            Assert.EndsWith("listMenuGroup.aspx?productLevelId=5", response.Headers.Location.ToString());
            ClsMenuGroupModel stored = Stored(id);
            Assert.Equal(new object[] { 5, "ของหวาน", 0 }, new object[] { stored.ProductLevelID, stored.MenuGroupName_0, stored.MenuGroupType });
        }
        
        [Fact]
        public void ListLangInfoGivesTheTenEntriesOfTheLanguageAskedInFileOrder() {
            // Climbs four folders from the test binary's folder to src and appends the resource
            // path.
            string path = System.IO.Path.GetFullPath(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../src/")) + "\\Resources\\Language05.xml";
            // Passing -1 for both bounds takes every entry of set 40003. Languages 1 and 2 are
            // checked against the English and Thai texts asserted below.
            System.Collections.Generic.List<pRoMiSeLanguage.Language_Data> english = pRoMiSeLanguage.pRoMiSeLanguage.ListLangInfo(40003, -1, -1, 1, path);
            System.Collections.Generic.List<pRoMiSeLanguage.Language_Data> thai = pRoMiSeLanguage.pRoMiSeLanguage.ListLangInfo(40003, -1, -1, 2, path);
            Assert.Equal(new[] { 10, 10 }, new[] { english.Count, thai.Count });
            Assert.Equal(new[] { "Save", "Cancel", "Menu Group List" }, new[] { english[0].Lang, english[1].Lang, english[9].Lang });
            Assert.Equal(new[] { "บันทึก", "ยกเลิก", "รายการกลุ่มเมนู" }, new[] { thai[0].Lang, thai[1].Lang, thai[9].Lang });
        }
        
        [Fact]
        public void AFormOpenedWithoutProductLevelSavesWithLevelZero() {
            int id = MaxStoredId() + 1;
            // With productLevelId absent from the query, both the saved row and the redirect carry
            // level 0.
            HttpResponseMessage response = Submit("?page=add", id, "x", "0");
            Assert.EndsWith("listMenuGroup.aspx?productLevelId=0", response.Headers.Location.ToString());
            Assert.Equal(0, Stored(id).ProductLevelID);
        }
        
        [Fact]
        public void ANonNumericOrderFailsTheSaveAndStoresNothing() {
            int id = MaxStoredId() + 1;
            // Posting "four" as the order must end in a 500, and the maximum staying at id - 1
            // shows that no row was written.
            HttpResponseMessage response = Submit("?page=add&productLevelId=3", id, "x", "0", "four");
            Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
            Assert.Equal(id - 1, MaxStoredId());
        }
        
        private static string Get(string query) {
            HttpResponseMessage response = Client.GetAsync(PageUrl + query).Result;
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return response.Content.ReadAsStringAsync().Result;
        }
        
        /// <summary>
        /// Opens the form at query and posts it back as a browser does when the save button is clicked.
        /// </summary>
        private static HttpResponseMessage Submit(string query, int id, string name, string type, string order = "4") {
            // The GET comes first because the post must carry the __VIEWSTATE and
            // __EVENTVALIDATION this form issued. Posting back to the same query keeps page, id
            // and productLevelId.
            string html = Get(query);
            System.Collections.Generic.Dictionary<string, string> fields = new System.Collections.Generic.Dictionary<string, string> {
                { "__VIEWSTATE", InputValue(html, "__VIEWSTATE") }, { "__EVENTVALIDATION", InputValue(html, "__EVENTVALIDATION") },
                { "txtMenuGroupID", id.ToString() }, { "txtNameDefault", name }, { "txtName1", "Name 1" }, { "txtName2", "Name 2" },
                { "ddListMenuGroupType", type }, { "txtGroupOrder", order }, { "btnSubmit", InputValue(html, "btnSubmit") } };
            // FormUrlEncodedContent sends the Thai names as UTF-8. The btnSubmit pair, sent as a
            // clicked button would send it, makes the page treat the post as a save.
            return Client.PostAsync(PageUrl + query, new FormUrlEncodedContent(fields)).Result;
        }
        
        private static string InputValue(string html, string name) {
            // Takes the first input tag whose name matches, then its value attribute, and decodes
            // HTML entities. A missing tag or value yields an empty string.
            string input = Regex.Match(html, "<input[^>]* name=\"" + name + "\"[^>]*>").Value;
            return WebUtility.HtmlDecode(Regex.Match(input, "value=\"([^\"]*)\"").Groups[1].Value);
        }
        
        private static int MaxStoredId() {
            // Each call opens its own connection to the pos database on Host and closes it on
            // return.
            using (MySqlConnection conn = new CDBUtil().EstablishConnection(Host, "pos")) {
                return new MenuGroupService().getMaxMenuGroupID(null, conn)[0].MenuGroupID;
            }
        }
        
        private static ClsMenuGroupModel Stored(int id) {
            using (MySqlConnection conn = new CDBUtil().EstablishConnection(Host, "pos")) {
                // Element 0 is taken unchecked, so a save that stored nothing fails the test with
                // an out-of-range exception.
                return new MenuGroupService().getMenuGroup(null, conn, id)[0];
            }
        }
    }
}
