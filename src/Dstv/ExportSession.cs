namespace Dstv
{
    /// <summary>The settings of one DSTV export: the company and user written into each file, the folder and the format.</summary>
    public class ExportSession
    {
        public string Company { get; private set; }

        public string Folder { get; private set; }

        public string User { get; private set; }

        public App.ReportEngine.ExportFormat Format { get; private set; }

        public void SetCompany(string company) => Company = company;

        public void SetFolder(string folder) => Folder = folder;

        public void SetUser(string user) => User = user;

        public void SetFormat(App.ReportEngine.ExportFormat format) => Format = format;
    }
}
