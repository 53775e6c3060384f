/*
 * Serves one form for both adding and editing a menu group, chosen by the "page" query value
 * ("add" or "edit"). Each request opens a connection through connectDB, which the create methods
 * and the submit handler use through the shared db and conn fields, and Page_Unload closes it.
 * Page_Load loads the localized labels first, then fills the controls on the first request only.
 * On postback btnSubmit_Click reads the controls back into one ClsMenuGroupModel, inserts or
 * updates it, and redirects to the list page for the same product level.
 */
namespace ASP {
    using System;
    using System.Configuration;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using POSMySQL.POSControl;
    using ClsModel;
    using ClsService;
    using MySql.Data.MySqlClient;
    
    
    public partial class MenuGroupSetting_addMenuGroup : System.Web.UI.Page {
        
        private CDBUtil db = new CDBUtil();
        
        /// <summary>
        /// Replaced by the connection that connectDB returns, so the service calls must run after
        /// connectDB in the same request.
        /// </summary>
        private MySqlConnection conn = new MySqlConnection();
        
        private MenuGroupService menuGroupService = new MenuGroupService();
        
        private ProductLevelService productLevelService = new ProductLevelService();
        
        private ClsMenuGroupModel menuGroupModel = new ClsMenuGroupModel();
        
        private ClsProductLevelModel productLevelModel = new ClsProductLevelModel();
        
        /// <summary>
        /// The position of each entry is the stored menu group type value (0 Normal, 1 Recommend
        /// menu, 2 Promotion), so the English and Thai arrays must keep the same length and order.
        /// </summary>
        private string[] arrMenuGroupType = new string[] {
                "Normal",
                "Recommend menu",
                "Promotion"};
        
        private string[] arrMenuGroupTypeTh = new string[] {
                "ปกติ",
                "เมนูแนะนำ",
                "โปรโมชั่น"};
        
        /// <summary>
        /// Caption for the back link, set by callLanguageXml and read when Page_Load builds that
        /// link.
        /// </summary>
        private string txtPrevPage = "";
        
        /// <summary>
        /// Both the DBServer and DBName appSettings keys must exist, since ToString on a missing
        /// key throws NullReferenceException.
        /// </summary>
        protected void connectDB() {
            string serverName = "";
            string dbName = "";
            serverName = System.Web.Configuration.WebConfigurationManager.AppSettings["DBServer"].ToString();
            dbName = System.Web.Configuration.WebConfigurationManager.AppSettings["DBName"].ToString();
            conn = db.EstablishConnection(serverName, dbName);
        }
        
        /// <summary>
        /// Gives back the connection that connectDB opened for this request.
        /// </summary>
        protected void Page_Unload(object sender, System.EventArgs e) {
            conn.Close();
        }
        
        protected void Page_Load(object sender, System.EventArgs e) {
			// A session with no language gets 2, which also picks the Thai names for the type
			// drop-down.
			if (Session["LangID"] == null) {
	            Session["LangID"] = 2;			
			}
			
            if (Session["LangID"] != null) {
                int langID = System.Convert.ToInt32(Session["LangID"]);
                connectDB();
                // Runs on every request, postbacks included, and must come before the back link is
                // built, because it sets txtPrevPage.
                callLanguageXml();
                // Controls are filled only on the first request, so on postback the submit handler
                // reads the values the user posted rather than reloaded ones.
                if (!this.Page.IsPostBack) {
                    string page = "";
                    int id = 0;
                    int productLevelId = 0;
                    if ((Request.QueryString.Get("page") != null)) {
                        page = Request.QueryString.Get("page");
                    }
                    if (page == "edit") {
                        // An edit URL without a numeric id makes Convert.ToInt32 throw, while a
                        // missing id gives 0.
                        id = System.Convert.ToInt32(Request.QueryString.Get("id"));
                    }
                    if ((Request.QueryString.Get("productLevelId") != null)) {
                        productLevelId = System.Convert.ToInt32(Request.QueryString.Get("productLevelId"));
                    }
                    createTxtMenuGroupID(page, id);
                    createTxtNameDefault(page, id);
                    createTxtName1(page, id);
                    createTxtName2(page, id);
                    createDDListMenuGroupType(page, id, langID);
                    createTxtMenuGroupOrder(page, id);
                    // With productLevelId 3 the link points to listMenuGroup.aspx?productLevelId=3
                    // and shows "<< " followed by the localized caption.
                    this.previousPage.InnerHtml = ((("<a href=\'listMenuGroup.aspx?productLevelId=" 
                                + (productLevelId + ("\'><< " 
                                + (this.txtPrevPage + "</a>"))))));
                }
            }
        }
        
        /// <summary>
        /// An add page shows the highest stored ID plus one, for example 14 becomes 15, and an edit
        /// page shows the stored ID. Any other page value leaves 0. Both branches read the first
        /// row, so the service must return at least one.
        /// </summary>
        protected void createTxtMenuGroupID(string page, int id) {
            System.Collections.Generic.List<ClsMenuGroupModel> menuGroupModel = new System.Collections.Generic.List<ClsMenuGroupModel>();
            int intMenuGroupID = 0;
            if ((page == "add")) {
                menuGroupModel = this.menuGroupService.getMaxMenuGroupID(this.db, this.conn);
                intMenuGroupID = (menuGroupModel[0].MenuGroupID + 1);
            }
            else if ((page == "edit")) {
                menuGroupModel = this.menuGroupService.getMenuGroup(this.db, this.conn, id);
                intMenuGroupID = menuGroupModel[0].MenuGroupID;
            }
            this.txtMenuGroupID.Text = intMenuGroupID.ToString();
        }
        
        /// <summary>
        /// On add the three name boxes stay empty, and on edit each is filled from the first row
        /// that getMenuGroup returns for the id.
        /// </summary>
        protected void createTxtNameDefault(string page, int id) {
            System.Collections.Generic.List<ClsMenuGroupModel> menuGroupModel = new System.Collections.Generic.List<ClsMenuGroupModel>();
            if ((page == "edit")) {
                menuGroupModel = this.menuGroupService.getMenuGroup(this.db, this.conn, id);
                this.txtNameDefault.Text = menuGroupModel[0].MenuGroupName_0;
            }
        }
        
        protected void createTxtName1(string page, int id) {
            System.Collections.Generic.List<ClsMenuGroupModel> menuGroupModel = new System.Collections.Generic.List<ClsMenuGroupModel>();
            if ((page == "edit")) {
                menuGroupModel = this.menuGroupService.getMenuGroup(this.db, this.conn, id);
                this.txtName1.Text = menuGroupModel[0].MenuGroupName_1;
            }
        }
        
        protected void createTxtName2(string page, int id) {
            System.Collections.Generic.List<ClsMenuGroupModel> menuGroupModel = new System.Collections.Generic.List<ClsMenuGroupModel>();
            if ((page == "edit")) {
                menuGroupModel = this.menuGroupService.getMenuGroup(this.db, this.conn, id);
                this.txtName2.Text = menuGroupModel[0].MenuGroupName_2;
            }
        }
        
        /// <summary>
        /// Each item's value is its index as text, so the selected value posts back as the type
        /// number. On edit the stored type must be 0, 1 or 2 to match an item.
        /// </summary>
        protected void createDDListMenuGroupType(string page, int id, int lang) {
            System.Collections.Generic.List<ClsMenuGroupModel> menuGroupModel = new System.Collections.Generic.List<ClsMenuGroupModel>();
            string[] arrMenuGroupType = this.arrMenuGroupType;
            // Only language 2 switches to the Thai names, and every other language ID keeps the
            // English ones.
            if ((lang == 2)) {
                arrMenuGroupType = this.arrMenuGroupTypeTh;
            }
            for (int i = 0; (i < arrMenuGroupType.Length); i = (i + 1)) {
                this.ddListMenuGroupType.Items.Insert(i, arrMenuGroupType[i]);
                this.ddListMenuGroupType.Items[i].Value = System.Convert.ToString(i);
            }
            if ((page == "edit")) {
                menuGroupModel = this.menuGroupService.getMenuGroup(this.db, this.conn, id);
                this.ddListMenuGroupType.SelectedValue = menuGroupModel[0].MenuGroupType.ToString();
            }
        }
        
        protected void createTxtMenuGroupOrder(string page, int id) {
            System.Collections.Generic.List<ClsMenuGroupModel> menuGroupModel = new System.Collections.Generic.List<ClsMenuGroupModel>();
            // New groups default to order 0, which the edit branch then overwrites with the stored
            // order.
            this.txtGroupOrder.Text = "0";
            if ((page == "edit")) {
                menuGroupModel = this.menuGroupService.getMenuGroup(this.db, this.conn, id);
                this.txtGroupOrder.Text = menuGroupModel[0].MenuGroupOrdering.ToString();
            }
        }
        
        protected void btnSubmit_Click(object sender, System.EventArgs e) {
            ClsMenuGroupModel menuGroupModel = new ClsMenuGroupModel();
            System.Collections.Generic.List<ClsMenuGroupModel> menuGroupList = new System.Collections.Generic.List<ClsMenuGroupModel>();
            string page = "";
            if ((Request.QueryString.Get("page") != null)) {
                page = Request.QueryString.Get("page");
            }
            string intMenuGroupID = "";
            // Kept as a string because it goes back unchanged into the redirect URL as well as
            // into the model.
            string intProductLevelId = "0";
            string strMenuGroupName_0 = "";
            string strMenuGroupName_1 = "";
            string strMenuGroupName_2 = "";
            string intMenuGroupType = "";
            string intMenuGroupOrdering = "";
            // The same timestamp is stored as UpdateDate for both insert and update.
            System.DateTime dtUpdateDate = System.DateTime.Now;
            if ((Request.QueryString.Get("productLevelId") != null)) {
                intProductLevelId = Request.QueryString.Get("productLevelId");
            }
            intMenuGroupID = this.txtMenuGroupID.Text;
            strMenuGroupName_0 = this.txtNameDefault.Text;
            strMenuGroupName_1 = this.txtName1.Text;
            strMenuGroupName_2 = this.txtName2.Text;
            // The drop-down value is the array index set in createDDListMenuGroupType, so it
            // converts straight to the type number.
            intMenuGroupType = this.ddListMenuGroupType.SelectedValue;
            intMenuGroupOrdering = this.txtGroupOrder.Text;
            // Convert.ToInt32 throws FormatException on non-numeric text in the ID or order box. A
            // missing productLevelId stays "0", so the group is saved with level 0.
            menuGroupModel.MenuGroupID = System.Convert.ToInt32(intMenuGroupID);
            menuGroupModel.ProductLevelID = System.Convert.ToInt32(intProductLevelId);
            menuGroupModel.MenuGroupName_0 = strMenuGroupName_0;
            menuGroupModel.MenuGroupName_1 = strMenuGroupName_1;
            menuGroupModel.MenuGroupName_2 = strMenuGroupName_2;
            menuGroupModel.MenuGroupType = System.Convert.ToInt32(intMenuGroupType);
            menuGroupModel.MenuGroupOrdering = System.Convert.ToInt32(intMenuGroupOrdering);
            menuGroupModel.UpdateDate = dtUpdateDate;
            // The service methods take a list, so the single model is wrapped in one.
            menuGroupList.Add(menuGroupModel);
            // With any page value other than "add" or "edit", nothing is saved and the page stays
            // without redirecting.
            if ((page == "add")) {
                this.menuGroupService.insertMenuGroup(this.db, this.conn, menuGroupList);
                Response.Redirect(("listMenuGroup.aspx?productLevelId=" 
                                + intProductLevelId));
            }
            else if ((page == "edit")) {
                this.menuGroupService.updateMenuGroup(this.db, this.conn, menuGroupList);
                Response.Redirect(("listMenuGroup.aspx?productLevelId=" 
                                + intProductLevelId));
            }
        }
        
        /// <summary>
        /// Loads the captions from Resources\Language05.xml under the application's physical path,
        /// using the session language.
        /// </summary>
        protected void callLanguageXml() {
            string _strFile = null;
            string _strPath = null;
            int _langID = System.Convert.ToInt32(Session["LangID"]);
            _strFile = "Language05.xml";
            _strPath = Request.PhysicalApplicationPath;
            _strPath = (_strPath + ("\\Resources\\" + _strFile));
            System.Collections.Generic.List<pRoMiSeLanguage.Language_Data> listLangInfo = new System.Collections.Generic.List<pRoMiSeLanguage.Language_Data>();
            listLangInfo = pRoMiSeLanguage.pRoMiSeLanguage.ListLangInfo(40003, -1, -1, _langID, _strPath);
            // Entries are mapped by position, so the list must hold at least ten items in this
            // order: submit, cancel, the seven labels, then the back link caption.
            this.btnSubmit.Text = listLangInfo[0].Lang;
            this.btnCancel.Value = listLangInfo[1].Lang;
            this.Label1.Text = listLangInfo[2].Lang;
            this.Label2.Text = listLangInfo[3].Lang;
            this.Label3.Text = listLangInfo[4].Lang;
            this.Label4.Text = listLangInfo[5].Lang;
            this.Label5.Text = listLangInfo[6].Lang;
            this.Label6.Text = listLangInfo[7].Lang;
            this.Label7.Text = listLangInfo[8].Lang;
            this.txtPrevPage = listLangInfo[9].Lang;
        }
    }
}
