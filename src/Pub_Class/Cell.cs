namespace Pub_Class
{
    /// <summary>
    /// A grid cell: Row is 1-based (grid row index + 1), Col the column index.
    /// </summary>
    public class Cell
    {
        public int Row;
        public int Col;
    }
}
