public static class Module1
{
    public static string SERT(string text, int key)
    {
        char[] chars = text.ToCharArray();
        for (int i = 0; i < chars.Length; i++)
        {
            chars[i] = (char)(chars[i] ^ (key & 0xFFFF));
        }
        return new string(chars);
    }
}
