/*
 * Holds the Together SDK version string as a public static field that can be read without an
 * instance.
 */
namespace Together
{
  public class TGSDKVersion
  {
    public static string TGSDKVERSION = "1.6.7";
  }
}
