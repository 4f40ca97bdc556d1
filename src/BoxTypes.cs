/*
 * Maps box model names to integer codes, with -1 for none and CBT50, CBT500, CBT50HJ and Generic
 * sharing code 0.
 */
using System.IO.Ports;
using System.Windows.Forms;

namespace GARVITIA
{
    public enum BoxTypes
    {
        None = -1,
        CBT50LA = 0,
        CBT100LA = 1,
        CBT200LA_SYM = 2,
        CBT200LA_PGC = 3,
        CBT70J = 4,
        CBT70JE = 5,
        CBT70J_70JE = 6,
        CBT50 = CBT50LA, CBT500 = CBT50LA, CBT50HJ = CBT50LA, Generic = CBT50LA
    }
}
