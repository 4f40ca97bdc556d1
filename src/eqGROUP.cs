// Other stuff did not belong to any module, just put it here

using GARVITIA;
namespace GARVITIA
{
    // For eq Graph

    public class eqGROUP
    {
        public bool bGroup = false;
        /// <summary>
        /// One flag per slider, with 21 slots, so slider indices run 0 to 20.
        /// </summary>
        public bool[] bSlNum = new bool[21];
    }

}
