namespace GARVITIA;

/// <summary>
/// Every per-box array has 24 slots, so nNumBox and any box index must stay within 0 to 24.
/// </summary>
public class DataBoxes
{
    public int nNumBox = 0;
    // Angle, Atten(db), Delay(ms) of Setup
    public int[] Ang = new int[24];
    public float[] Att = new float[24];
    public float[] Del = new float[24];
    public int[] nModel = new int[24];
    public int[] nAdapter = new int[24];
    // Design Angle or Overall Attenuation
    public float OverAtt = 0f;
    public float Ang0 = 0f;
    public int nAirAbsorb = 1;
}
