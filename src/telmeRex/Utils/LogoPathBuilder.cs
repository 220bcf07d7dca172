namespace telmeRex.Utils;

public static class LogoPathBuilder
{
    /// <summary>
    /// The logo is served on the same image route as the other images; null without a logo.
    /// </summary>
    public static string LogoPath(int? logoId, string domain) => logoId == null ? null : $"{domain}/image/image/{logoId}";
}
