/*
 * Holds the status number and message parsed from a decrypted JSON reply.
 */
namespace jInternetCommunication
{
    public class cResponse
    {
        public int Status
        {
            get;
            set;
        }

        public string Message
        {
            get;
            set;
        }
    }
}
