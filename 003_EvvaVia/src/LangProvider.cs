/*
 * Wraps one display text; Str returns the constructor's text unchanged, with no lookup or
 * translation.
 */
namespace EvvaVia
{
    /// <summary>
    /// 界面文字：给出的文字即为显示的文字
    /// </summary>
    class LangProvider
    {
        private readonly string text;

        public LangProvider(string text, string section)
        {
            this.text = text;
        }

        public string Str
        {
            get { return text; }
        }
    }
}
