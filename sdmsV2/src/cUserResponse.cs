/*
 * Adds one user's name, email, status, license and usage fields to the shared response type.
 */
using System;

namespace sdmsV2
{
  public class cUserResponse: jInternetCommunication.cResponse
  {
    public Int64 Ident { get; set; }
    public String FirstName { get; set; }
    public String LastName { get; set; }
    public String EmailAddress { get; set; }
    public int IsActive { get; set; }

    public int NewsLetter { get; set; }
    public int License { get; set; }
    /// <summary>
    /// Nullable, so a reply may leave the license booking date unset.
    /// </summary>
    public DateTime? LicenseBookingDate { get; set; }
    public int UserGroupIdent { get; set; }
    public int DaysForTesting { get; set; }
    public int UsageDays { get; set; }
  }
}
