namespace SQLHelper
{
    /// <summary>
    /// The second (card / ERP) database: connection string "ClsCNK32".
    /// </summary>
    public class ClsCNK32 : ClsCN
    {
        public ClsCNK32() : base("ClsCNK32")
        {
        }
    }
}
