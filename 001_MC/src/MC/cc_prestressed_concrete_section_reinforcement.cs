/*
 * Field-only steel material records with no behaviour; values are stored exactly as assigned.
 */
namespace MC
{
    public class APISteel
    {
        public string name;
        public string type;
        public double esu;
    }

    public class BiLinear
    {
        public string name;
        public double moe;
        public double fy;
        public double fu;
        public double esu;
    }
}
