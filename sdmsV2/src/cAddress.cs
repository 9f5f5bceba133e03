/*
 * Carries one address record as a plain data holder. The constructor copies all twelve values
 * unchanged, and every setter is public, so callers may change any field afterwards.
 */
namespace sdmsV2
{
    /// <summary>
    /// One address (the sender of documents), in the column order of DataProvider's address queries.
    /// </summary>
    public class cAddress
    {
        /// <summary>
        /// Ident is the only numeric value. Nothing here keeps it unique or positive.
        /// </summary>
        public int Ident { get; set; }
        public string Name { get; set; }
        public string Street { get; set; }
        public string PostCode { get; set; }
        public string Location { get; set; }
        public string Country { get; set; }
        public string Telephone { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string WebPage { get; set; }
        public string CustomerCode { get; set; }
        public string CustomerPassword { get; set; }

        /// <summary>
        /// Values are matched by position only. Passing two string values in swapped order still
        /// compiles but fills the wrong properties.
        /// </summary>
        public cAddress(int p_Ident, string p_Name, string p_Street, string p_PostCode, string p_Location, string p_Country, string p_Telephone, string p_Fax, string p_Email, string p_WebPage, string p_CustomerCode, string p_CustomerPassword)
        {
            Ident = p_Ident;
            Name = p_Name;
            Street = p_Street;
            PostCode = p_PostCode;
            Location = p_Location;
            Country = p_Country;
            Telephone = p_Telephone;
            Fax = p_Fax;
            Email = p_Email;
            WebPage = p_WebPage;
            CustomerCode = p_CustomerCode;
            CustomerPassword = p_CustomerPassword;
        }
    }
}
