/*
 * Adds a user ident, token and password to the shared response type.
 */
using System;

namespace sdmsV2
{
  public class cLogInResponse:jInternetCommunication.cResponse
  {
    public Int64 UserIdent { get; set; }
    public String Token { get; set; }
    public String Password { get; set; }
  }
}
