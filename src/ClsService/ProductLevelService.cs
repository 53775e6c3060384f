namespace ClsService {
    
    
    /// <summary>
    /// The page only constructs this; product levels are kept by the rest of the back office.
    /// </summary>
    public class ProductLevelService {
    }
}
