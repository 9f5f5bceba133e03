/*
 * Holds search filter definitions and small wrappers for lookup objects. SearchFilter stores a
 * filter's display name, its database table and field, a value type and three matching flags. Both
 * of its constructors go through Init, and the shorter one sets all three flags to false.
 * SearchFilterObjectTmp wraps an address, document type or project object and gives back its Ident
 * and Name; any other object gives 0 or an empty string. SearchObject is a plain name and ident
 * pair.
 */
using System;
using System.Windows.Forms;

namespace sdmsV2
{
    public class SearchFilter
    {
        public SearchFilterType Type { set; get; }
        public string Name { set; get; }
        public string DbTableName { set; get; }
        public string DbFieldName { set; get; }
        public bool AllowFreeText { set; get; }
        public bool IgnoreCaseSensity { set; get; }
        public bool IsPartOf { set; get; }
        public Type DataType { set; get; }
        /// <summary>
        /// Constructor SearchFilter
        /// </summary>
        /// <param name="p_Type"></param>
        /// <param name="p_DataType"></param>
        /// <param name="p_Name"></param>
        /// <param name="p_DbTableName"></param>
        /// <param name="p_DbFieldName"></param>
        public SearchFilter(SearchFilterType p_Type, Type p_DataType,
                            string p_Name,
                            string p_DbTableName, string p_DbFieldName)
        {
            Init(p_Type, p_DataType, p_Name, p_DbTableName, p_DbFieldName, false, false, false);
        }
        /// <summary>
        /// Constructor SearchFilter
        /// </summary>
        /// <param name="p_Type"></param>
        /// <param name="p_DataType"></param>
        /// <param name="p_Name"></param>
        /// <param name="p_DbTableName"></param>
        /// <param name="p_DbFieldName"></param>
        /// <param name="p_AllowFreeText"></param>
        /// <param name="p_IgnoreCaseSensity"></param>
        /// <param name="p_IsPartOf"></param>
        public SearchFilter(SearchFilterType p_Type, Type p_DataType,
            string p_Name,
            string p_DbTableName, string p_DbFieldName,
            bool p_AllowFreeText, bool p_IgnoreCaseSensity, bool p_IsPartOf)
        {
            Init(p_Type, p_DataType, p_Name, p_DbTableName, p_DbFieldName, p_AllowFreeText, p_IgnoreCaseSensity, p_IsPartOf);
        }
        /// <summary>
        /// Init is the only place that assigns every property, so a new property must be added here
        /// and passed from both constructors.
        /// </summary>
        private void Init(SearchFilterType p_Type, Type p_DataType,
                            string p_Name,
                            string p_DbTableName, string p_DbFieldName,
                            bool p_AllowFreeText, bool p_IgnoreCaseSensity, bool p_IsPartOf)
        {
            Type = p_Type;
            Name = p_Name;
            DbTableName = p_DbTableName;
            DbFieldName = p_DbFieldName;
            AllowFreeText = p_AllowFreeText;
            IgnoreCaseSensity = p_IgnoreCaseSensity;
            IsPartOf = p_IsPartOf;
            DataType = p_DataType;
        }

        /// <summary>
        /// Returns Name, so list controls that display items through ToString show the filter name;
        /// a null Name gives null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }

    public class SearchFilterObjectTmp
    {
        public object DataObject;
        public SearchFilterObjectTmp(object p_DataObject)
        {
            DataObject = p_DataObject;
        }

        /// <summary>
        /// Checks address, then document type, then project, and the first match wins. A null
        /// DataObject or any other type gives 0, so a result of 0 looks the same as a wrapped
        /// object whose Ident is 0.
        /// </summary>
        public int GetDataIdent()
        {
            if (DataObject is cAddress) return ((cAddress)DataObject).Ident;
            if (DataObject is cDocumentType) return ((cDocumentType)DataObject).Ident;
            if (DataObject is cProject) return ((cProject)DataObject).Ident;
            return 0;
        }

        /// <summary>
        /// Uses the same type checks as GetDataIdent, and a null or unknown DataObject gives an
        /// empty string rather than null.
        /// </summary>
        public override string ToString()
        {
            if (DataObject is cAddress) return ((cAddress)DataObject).Name;
            if (DataObject is cDocumentType) return ((cDocumentType)DataObject).Name;
            if (DataObject is cProject) return ((cProject)DataObject).Name;
            return string.Empty;
        }
    }

    public class SearchObject
    {
        public string Name { set; get; }
        public int Ident { set; get; }
    }
}
