// Plain stand-in of the Stimulsoft engine for this project (no renderer here; it prints by writing
// rows to a text file): there are no engine windows to translate, so loading a localization file
// changes nothing.
namespace Stimulsoft.Base.Localization
{
    public static class StiLocalization
    {
        public static void Load(string path)
        {
        }
    }
}
