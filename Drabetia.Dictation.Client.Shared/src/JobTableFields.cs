/*
 * Defines the string keys for job record fields as constants, each holding exactly its own
 * identifier text. A mistyped key then fails to compile instead of silently missing a lookup.
 * Several keys come in pairs with and without a _LOCAL suffix, and the five numbered user fields
 * each have matching description and confidential keys.
 */
namespace DrabeTia.Client
{
    public class JobTableFields
    {
        public const string J_ARCHIVED = "J_ARCHIVED";
        public const string J_ATTACHMENTS = "J_ATTACHMENTS";
        public const string J_AUTHOR = "J_AUTHOR";
        public const string J_AUTHORID = "J_AUTHORID";
        public const string J_CODATE = "J_CODATE";
        /// <summary>
        /// J_CODATE_LOCAL is one of several _LOCAL twins, alongside CODATE, CURPOS, LENGTH, REDATE,
        /// STDATE and TRANTIME. A new key that needs both forms should follow the same suffix
        /// pattern so the pairs stay recognisable.
        /// </summary>
        public const string J_CODATE_LOCAL = "J_CODATE_LOCAL";
        public const string J_CURPOS = "J_CURPOS";
        public const string J_CURPOS_LOCAL = "J_CURPOS_LOCAL";
        public const string J_DATA1 = "J_DATA1";
        public const string J_DEPT = "J_DEPT";
        public const string J_DOCUMENTCHARS = "J_DOCUMENTCHARS";
        public const string J_DOWNLOADED = "J_DOWNLOADED";
        public const string J_JNUMBER = "J_JNUMBER";
        public const string J_JOBTYPE = "J_JOBTYPE";
        public const string J_LASTUPDATE = "J_LASTUPDATE";
        public const string J_LENGTH = "J_LENGTH";
        public const string J_LENGTH_LOCAL = "J_LENGTH_LOCAL";
        /// <summary>
        /// Unlike the other _LOCAL keys, this one has no unsuffixed twin; J_LENGTH and
        /// J_LENGTH_LOCAL are separate keys.
        /// </summary>
        public const string J_LENGTH_MINS_LOCAL = "J_LENGTH_MINS_LOCAL";
        public const string J_NOTES = "J_NOTES";
        public const string J_SPEECHKITGUID = "J_SPEECHKITGUID";
        public const string J_ONHOLD = "J_ONHOLD";
        public const string J_PASSWORD = "J_PASSWORD";
        public const string J_PRIORITY = "J_PRIORITY";
        public const string J_REDATE = "J_REDATE";
        public const string J_REDATE_LOCAL = "J_REDATE_LOCAL";
        public const string J_REVIEW = "J_REVIEW";
        public const string J_SRSTATUS = "J_SRSTATUS";
        public const string J_SRCONTEXT = "J_SRCONTEXT";
        public const string J_STATUS = "J_STATUS";
        public const string J_STDATE = "J_STDATE";
        public const string J_STDATE_LOCAL = "J_STDATE_LOCAL";
        public const string J_TEMPLATECHARS = "J_TEMPLATECHARS";
        public const string J_TGROUP = "J_TGROUP";
        public const string J_TRANS = "J_TRANS";
        public const string J_TRANTIME = "J_TRANTIME";
        public const string J_TRANTIME_LOCAL = "J_TRANTIME_LOCAL";
        public const string J_URI = "J_URI";
        public const string J_USER = "J_USER";
        /// <summary>
        /// J_USER1 to J_USER5 form a numbered set. J_USERDESCn and J_USERnCONFIDENTIAL reuse the
        /// same n, so a sixth field means adding all three keys.
        /// </summary>
        public const string J_USER1 = "J_USER1";
        public const string J_USER2 = "J_USER2";
        public const string J_USER3 = "J_USER3";
        public const string J_USER4 = "J_USER4";
        public const string J_USER5 = "J_USER5";
        public const string J_USERDESC1 = "J_USERDESC1";
        public const string J_USERDESC2 = "J_USERDESC2";
        public const string J_USERDESC3 = "J_USERDESC3";
        public const string J_USERDESC4 = "J_USERDESC4";
        public const string J_USERDESC5 = "J_USERDESC5";
        /// <summary>
        /// The keys from here on sit outside the alphabetical run above, so find a key by name
        /// rather than by position.
        /// </summary>
        public const string J_SPLIT = "J_SPLIT";
        public const string J_POREVIEW = "J_POREVIEW";
        public const string J_SFDATE = "J_SFDATE";
        public const string J_USER1CONFIDENTIAL = "J_USER1CONFIDENTIAL";
        public const string J_USER2CONFIDENTIAL = "J_USER2CONFIDENTIAL";
        public const string J_USER3CONFIDENTIAL = "J_USER3CONFIDENTIAL";
        public const string J_USER4CONFIDENTIAL = "J_USER4CONFIDENTIAL";
        public const string J_USER5CONFIDENTIAL = "J_USER5CONFIDENTIAL";
        /// <summary>
        /// Notes and review also have confidential counterparts, matching J_NOTES and J_REVIEW
        /// above.
        /// </summary>
        public const string J_NOTESCONFIDENTIAL = "J_NOTESCONFIDENTIAL";
        public const string J_REVIEWCONFIDENTIAL = "J_REVIEWCONFIDENTIAL";
        public const string J_SOURCE = "J_SOURCE";
    }
}
