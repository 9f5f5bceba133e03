/*
 * Holds a project as an ident, name, code and description. The constructor copies its four
 * arguments unchanged and unchecked.
 */
namespace sdmsV2
{
    public class cProject
    {
        public int Ident { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }

        public cProject(int p_Ident, string p_Name, string p_Code, string p_Description)
        {
            Ident = p_Ident;
            Name = p_Name;
            Code = p_Code;
            Description = p_Description;
        }
    }
}
