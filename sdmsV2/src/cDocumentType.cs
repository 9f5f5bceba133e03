/*
 * Holds a document type as an ident, name and description, all copied unchanged from the
 * constructor.
 */
namespace sdmsV2
{
    public class cDocumentType
    {
        public int Ident { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }

        public cDocumentType(int p_Ident, string p_Name, string p_Description)
        {
            Ident = p_Ident;
            Name = p_Name;
            Description = p_Description;
        }
    }
}
