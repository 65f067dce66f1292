/// <summary>
/// Declares encrypt and decrypt entry points for byte arrays, strings, ints and floats, together
/// with two Format values, five key constants, and Enable and Disable switches. Every method body
/// is empty, so each call returns with its ref argument as it came in, and Enable or Disable change
/// nothing.
/// </summary>
public static class Encryption {

    private const uint KEY_1 = 3135024436u;
    private const uint KEY_2 = 57810478u;
    private const uint KEY_3 = 15160399u;
    private const uint KEY_4 = 3691580704u;
    private const uint KEY_5 = 411854191u;

    public enum Format {
        JERB = 162886976,
        BREJ = 200447964
    }

    public static void Encrypt(ref byte[] arr, Format f) {
    }

    public static void Decrypt(ref byte[] arr, Format f) {
    }

    public static void Encrypt(ref string str) {
    }

    public static void EncryptKey(ref string str) {
    }

    public static void Decrypt(ref string str) {
    }

    public static void Decrypt(ref string str, int format) {
    }

    public static void Encrypt(ref int d) {
    }

    public static void Decrypt(ref int d) {
    }

    public static void Decrypt(ref int d, int format) {
    }

    public static void Encrypt(ref float d) {
    }

    public static void Decrypt(ref float d) {
    }

    public static void Decrypt(ref float d, int format) {
    }

    public static void Enable() {
    }

    public static void Disable() {
    }
}
