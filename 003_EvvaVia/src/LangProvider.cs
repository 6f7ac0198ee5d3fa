namespace EvvaVia
{
    /// <summary>
    /// 界面文字：给出的文字即为显示的文字
    /// </summary>
    class LangProvider
    {
        private readonly string text;
        private readonly string section;

        public LangProvider(string text, string section)
        {
            this.text = text;
            this.section = section;
        }

        public string Str
        {
            get { return text; }
        }
    }
}
