/*
 * Moves menugroup rows between the database and ClsMenuGroupModel over a connection the caller has
 * already opened and still owns. No method here opens or closes that connection. Each read issues
 * one query. insertMenuGroup and updateMenuGroup send one command per list item through execute,
 * which binds the same eight named parameters for either statement. Items are written one after
 * another without a transaction, so an exception on one item leaves the earlier items stored.
 */
namespace ClsService {
    using ClsModel;
    using MySql.Data.MySqlClient;
    using POSMySQL.POSControl;
    
    
    /// <summary>
    /// Reads and writes the menugroup table on the connection the page opened through CDBUtil.
    /// </summary>
    public class MenuGroupService {
        
        /// <summary>
        /// One model whose MenuGroupID is the largest stored, 0 on an empty table.
        /// </summary>
        public System.Collections.Generic.List<ClsMenuGroupModel> getMaxMenuGroupID(CDBUtil db, MySqlConnection conn) {
            System.Collections.Generic.List<ClsMenuGroupModel> menuGroupList = new System.Collections.Generic.List<ClsMenuGroupModel>();
            // COALESCE turns the NULL that MAX gives on an empty table into 0, so a caller adding
            // 1 gets 1. Convert.ToInt32 accepts whichever integer type ExecuteScalar returns.
            MySqlCommand cmd = new MySqlCommand("SELECT COALESCE(MAX(MenuGroupID), 0) FROM menugroup", conn);
            ClsMenuGroupModel menuGroupModel = new ClsMenuGroupModel();
            menuGroupModel.MenuGroupID = System.Convert.ToInt32(cmd.ExecuteScalar());
            // The single result still comes back inside a list, so callers take element 0.
            menuGroupList.Add(menuGroupModel);
            return menuGroupList;
        }
        
        public System.Collections.Generic.List<ClsMenuGroupModel> getMenuGroup(CDBUtil db, MySqlConnection conn, int id) {
            System.Collections.Generic.List<ClsMenuGroupModel> menuGroupList = new System.Collections.Generic.List<ClsMenuGroupModel>();
            // Returns every row with that ID, or an empty list when none matches. The ID is bound
            // as a parameter rather than spliced into the SQL.
            MySqlCommand cmd = new MySqlCommand("SELECT * FROM menugroup WHERE MenuGroupID = @MenuGroupID", conn);
            cmd.Parameters.AddWithValue("@MenuGroupID", id);
            // Disposing the reader closes it, which must happen before this connection can run
            // another command.
            using (MySqlDataReader reader = cmd.ExecuteReader()) {
                while (reader.Read()) {
                    ClsMenuGroupModel menuGroupModel = new ClsMenuGroupModel();
                    // Columns are read by name, so the order in which SELECT * returns them does
                    // not matter.
                    menuGroupModel.MenuGroupID = reader.GetInt32("MenuGroupID");
                    menuGroupModel.ProductLevelID = reader.GetInt32("ProductLevelID");
                    menuGroupModel.MenuGroupName_0 = reader.GetString("MenuGroupName_0");
                    menuGroupModel.MenuGroupName_1 = reader.GetString("MenuGroupName_1");
                    menuGroupModel.MenuGroupName_2 = reader.GetString("MenuGroupName_2");
                    menuGroupModel.MenuGroupType = reader.GetInt32("MenuGroupType");
                    menuGroupModel.MenuGroupOrdering = reader.GetInt32("MenuGroupOrdering");
                    menuGroupModel.UpdateDate = reader.GetDateTime("UpdateDate");
                    menuGroupList.Add(menuGroupModel);
                }
            }
            return menuGroupList;
        }
        
        public void insertMenuGroup(CDBUtil db, MySqlConnection conn, System.Collections.Generic.List<ClsMenuGroupModel> menuGroupList) {
            foreach (ClsMenuGroupModel menuGroupModel in menuGroupList) {
                // MenuGroupID is written from the model, so the caller chooses the ID, for example
                // the stored maximum plus one.
                this.execute(conn, "INSERT INTO menugroup (MenuGroupID, ProductLevelID, MenuGroupName_0, MenuGroupName_1, MenuGroupName_2, " +
                    "MenuGroupType, MenuGroupOrdering, UpdateDate) VALUES (@MenuGroupID, @ProductLevelID, @MenuGroupName_0, " +
                    "@MenuGroupName_1, @MenuGroupName_2, @MenuGroupType, @MenuGroupOrdering, @UpdateDate)", menuGroupModel);
            }
        }
        
        public void updateMenuGroup(CDBUtil db, MySqlConnection conn, System.Collections.Generic.List<ClsMenuGroupModel> menuGroupList) {
            foreach (ClsMenuGroupModel menuGroupModel in menuGroupList) {
                // Rows are matched on MenuGroupID, which this statement never changes. A model
                // whose ID has no row changes nothing and raises no error, since execute discards
                // the affected-row count.
                this.execute(conn, "UPDATE menugroup SET ProductLevelID = @ProductLevelID, MenuGroupName_0 = @MenuGroupName_0, " +
                    "MenuGroupName_1 = @MenuGroupName_1, MenuGroupName_2 = @MenuGroupName_2, MenuGroupType = @MenuGroupType, " +
                    "MenuGroupOrdering = @MenuGroupOrdering, UpdateDate = @UpdateDate WHERE MenuGroupID = @MenuGroupID", menuGroupModel);
            }
        }
        
        private void execute(MySqlConnection conn, string sql, ClsMenuGroupModel menuGroupModel) {
            MySqlCommand cmd = new MySqlCommand(sql, conn);
            // Both statements use all eight names, so one binding serves INSERT and UPDATE alike.
            // AddWithValue takes each parameter's type from the property's value.
            cmd.Parameters.AddWithValue("@MenuGroupID", menuGroupModel.MenuGroupID);
            cmd.Parameters.AddWithValue("@ProductLevelID", menuGroupModel.ProductLevelID);
            cmd.Parameters.AddWithValue("@MenuGroupName_0", menuGroupModel.MenuGroupName_0);
            cmd.Parameters.AddWithValue("@MenuGroupName_1", menuGroupModel.MenuGroupName_1);
            cmd.Parameters.AddWithValue("@MenuGroupName_2", menuGroupModel.MenuGroupName_2);
            cmd.Parameters.AddWithValue("@MenuGroupType", menuGroupModel.MenuGroupType);
            cmd.Parameters.AddWithValue("@MenuGroupOrdering", menuGroupModel.MenuGroupOrdering);
            cmd.Parameters.AddWithValue("@UpdateDate", menuGroupModel.UpdateDate);
            cmd.ExecuteNonQuery();
        }
    }
}
