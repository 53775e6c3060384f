namespace pRoMiSeLanguage {
    using System.Xml.Linq;
    
    
    public class Language_Data {
        
        public string Lang { get; set; }
    }
    
    /// <summary>
    /// Reads the entries of one resource set from a language file such as Resources\Language05.xml.
    /// </summary>
    public class pRoMiSeLanguage {
        
        /// <summary>
        /// The entries of set setID for language langID, in file order, whose ID lies from fromID
        /// to toID; -1 for either bound leaves that side open.
        /// </summary>
        public static System.Collections.Generic.List<Language_Data> ListLangInfo(int setID, int fromID, int toID, int langID, string path) {
            System.Collections.Generic.List<Language_Data> listLangInfo = new System.Collections.Generic.List<Language_Data>();
            foreach (XElement entry in XDocument.Load(path).Root.Elements("Lang")) {
                int id = (int)entry.Attribute("ID");
                if ((int)entry.Attribute("SetID") == setID && (int)entry.Attribute("LangID") == langID
                        && (fromID == -1 || id >= fromID) && (toID == -1 || id <= toID)) {
                    Language_Data languageData = new Language_Data();
                    languageData.Lang = entry.Value;
                    listLangInfo.Add(languageData);
                }
            }
            return listLangInfo;
        }
    }
}
