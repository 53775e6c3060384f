/*
 * Holds one row of the menugroup table as MenuGroupService reads and writes it: ID, product level,
 * three name columns, type, ordering and update time.
 */
namespace ClsModel {
    
    public class ClsMenuGroupModel {
        
        public int MenuGroupID { get; set; }
        
        public int ProductLevelID { get; set; }
        
        public string MenuGroupName_0 { get; set; }
        
        public string MenuGroupName_1 { get; set; }
        
        public string MenuGroupName_2 { get; set; }
        
        public int MenuGroupType { get; set; }
        
        public int MenuGroupOrdering { get; set; }
        
        public System.DateTime UpdateDate { get; set; }
    }
}
