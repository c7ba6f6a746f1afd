namespace DrabeTia.Client
{
    /// <summary>
    /// Describes return codes for GetJobPassword function
    /// </summary>
    public enum GetJobPasswordReturnCode : int
    {
        /// <summary>
        /// Password was found and returned in strPassword OutVar
        /// </summary>
        passwordFound = 0,      
        /// <summary>
        /// No password was attached to job.
        /// </summary>
        noPassword = 1,				
        /// <summary>
        /// Failure occurred whilst calling service.
        /// </summary>
        failed = 2,							
    }
}
