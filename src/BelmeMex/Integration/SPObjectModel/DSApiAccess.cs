namespace BelmeMex
{
    /// <summary>
    /// Access to the DocuSign API environments.
    /// </summary>
    public class DSApiAccess
    {
        /// <summary>
        /// NotSet is 0, so default(DocuSignEnv) reads as NotSet.
        /// </summary>
        public enum DocuSignEnv
        {
            NotSet = 0,
            Demo = 1,
            Production = 2
        }
    }
}
