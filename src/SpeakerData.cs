namespace GARVITIA
{
    /// <summary>
    /// The record sent to LACprimb.dll by SetSpData. IPValue holds GetDataValue() + 8 ints (nIPV),
    /// filled by DLLInit; Path is the last path the library was loaded from.
    /// </summary>
    public class SpeakerData
    {
        public int[] IPValue;
        public int nIPV;
        public string Path;
    }
}
