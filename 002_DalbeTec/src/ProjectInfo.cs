/*
 * Holds project name, company and engineer as strings; the parameterless constructor leaves all
 * three null for callers to fill.
 */
namespace DalbeTec
{
    public class ProjectInfo
    {
        public string Project { get; set; } //工程名
        public string Company { get; set; } //公司名
        public string Engineer { get; set; } //工程师
        public ProjectInfo(string project, string company, string engineer)
        {
            Project = project;
            Company = company;
            Engineer = engineer;
        }

        public ProjectInfo()
        {

        }
    }
}
