// Stand-in for the report-data interface of the legacy users database: the shell implements it to
// run a module with data loaded from a report.
namespace TWTShellEngine.Private.AppData
{
    public interface ITWTReportAppDataLoaderCallback
    {
        void LoadAppData(string selectionInfo, string reportFile);
    }
}
