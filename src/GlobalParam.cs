namespace ASP {
    
    
    /// <summary>
    /// The site's application class, named by Global.asax; the page reaches it as ApplicationInstance.
    /// </summary>
    public class GlobalParam : System.Web.HttpApplication {
    }
}
