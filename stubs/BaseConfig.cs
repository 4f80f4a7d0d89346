// Stand-in for SunnyUI's Sunny.UI.BaseConfig<TConfig> (SunnyUI is not served here):
// Current is one TConfig with its defaults, read from no file.
namespace Sunny.UI
{
    public class BaseConfig<TConfig> where TConfig : new()
    {
        public static TConfig Current { get; } = new TConfig();
    }
}
