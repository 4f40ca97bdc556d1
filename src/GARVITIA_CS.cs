/*
 * Declares two four-value enums; both default to POINT, value zero.
 */
namespace GARVITIA
{
    public enum LowerMode
    {
        POINT,
        NARROW,
        BROAD,
        DOWNFILL
    }

    public enum UpperMode
    {
        POINT,
        TIGHT,
        NARROW,
        MEDIUM
    }
}
