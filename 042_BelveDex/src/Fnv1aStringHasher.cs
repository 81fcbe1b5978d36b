/// <summary>
/// Hashes each UTF-16 char of a string by XOR then multiply, in FNV-1a style; null hashes to 0.
/// </summary>
internal sealed class Fnv1aStringHasher {
    internal static uint ComputeStringHash(string s) {
        uint hash = 0;
        if (s != null) {
            hash = 2166136261;

            for (int i = 0; i < s.Length; i++)
                hash = ((uint)s[i] ^ hash) * 16777619;
        }
        return hash;
    }
}
