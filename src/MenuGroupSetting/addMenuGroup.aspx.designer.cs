namespace ASP {
    using System;
    using System.Configuration;
    using System.Web;
    using System.Web.Caching;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    public partial class MenuGroupSetting_addMenuGroup : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        protected System.Web.UI.WebControls.Label Label1;
        
        protected System.Web.UI.WebControls.Label Label2;
        
        protected System.Web.UI.WebControls.TextBox txtMenuGroupID;
        
        protected System.Web.UI.WebControls.Label Label3;
        
        protected System.Web.UI.WebControls.TextBox txtNameDefault;
        
        protected System.Web.UI.WebControls.Label Label4;
        
        protected System.Web.UI.WebControls.TextBox txtName1;
        
        protected System.Web.UI.WebControls.Label Label5;
        
        protected System.Web.UI.WebControls.TextBox txtName2;
        
        protected System.Web.UI.WebControls.Label Label6;
        
        protected System.Web.UI.WebControls.DropDownList ddListMenuGroupType;
        
        protected System.Web.UI.WebControls.Label Label7;
        
        protected System.Web.UI.WebControls.TextBox txtGroupOrder;
        
        protected System.Web.UI.WebControls.Button btnSubmit;
        
        protected System.Web.UI.HtmlControls.HtmlInputButton btnCancel;
        
        protected System.Web.UI.HtmlControls.HtmlGenericControl previousPage;
        
        protected System.Web.UI.HtmlControls.HtmlForm frmAddMenuGroup;
        
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected ASP.GlobalParam ApplicationInstance {
            get {
                return ((ASP.GlobalParam)(this.Context.ApplicationInstance));
            }
        }
    }
}
