namespace com.bribevex.Common
{
    /// <summary>
    /// A progress handler that receives the total (expected) number of bytes and the number of bytes processed so far.
    /// </summary>
    /// <param name="fileSize">Total (expected) number of bytes.</param>
    /// <param name="processSize">Number of bytes processed so far.</param>
    public delegate void ProgressDelegate(long fileSize, long processSize);
}
