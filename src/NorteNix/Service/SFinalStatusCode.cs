namespace NorteNix.Service
{
    /// <summary>
    /// FinalStatusCode values of tbServiceInfo (see ServiceHelper.GetFinalStatusCode)
    /// </summary>
    public class SFinalStatusCode
    {
        /// <summary>
        /// URLScanWatcher runs its log scan timer only while IIS reports this value.
        /// </summary>
        public const byte Running = 1;
    }
}
