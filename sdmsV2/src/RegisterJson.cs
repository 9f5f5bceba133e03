/*
 * Holds the request bodies for the registration and the activation call. Each constructor copies
 * its arguments one to one onto the properties without checks, so nulls and empty strings are
 * passed on as given.
 */
namespace sdmsV2
{
    /// <summary>
    /// Request of register.php; the property names are the JSON field names.
    /// </summary>
    public class RegisterJson
    {
        public int p_Salutation { get; set; }
        public string p_FirstName { get; set; }
        public string p_LastName { get; set; }
        public string p_EmailAddress { get; set; }
        public string p_Password { get; set; }
        public int p_NewsLetter { get; set; }

        /// <summary>
        /// Arguments are taken in the same order as the properties. Renaming a property changes the
        /// JSON field it fills.
        /// </summary>
        public RegisterJson(int p_salutation, string p_firstName, string p_lastName, string p_emailAddress, string p_password, int p_newsLetter)
        {
            p_Salutation = p_salutation;
            p_FirstName = p_firstName;
            p_LastName = p_lastName;
            p_EmailAddress = p_emailAddress;
            p_Password = p_password;
            p_NewsLetter = p_newsLetter;
        }
    }

    /// <summary>
    /// Request of activation.php.
    /// </summary>
    public class ActivationJson
    {
        public string p_EmailAddress { get; set; }
        public string p_ActivationCode { get; set; }

        public ActivationJson(string p_emailAddress, string p_activationCode)
        {
            p_EmailAddress = p_emailAddress;
            p_ActivationCode = p_activationCode;
        }
    }
}
