// Stand-in for the interop interfaces of the legacy TWTSHELM ActiveX library (the resource tree and
// the module tree controls and their event interfaces), as the AxTWTSHELM wrappers call them.
namespace TWTShellEngine.Private.TWTSHELM
{
    public interface _TWTShellInfoResTreeCtrl
    {
        bool EnableWrongFolders { get; set; }
        bool OkEnabled { get; set; }
        void Scan(ref string lastSelection);
        object CheckCurrentInfoRes();
        bool GetCurrentInfoRes(ref string name, ref string path, ref bool cdrom);
    }

    public interface __TWTShellInfoResTreeCtrl
    {
        void LastSelectionChanged(ref string lastSelection);
        void SetStatusText(ref string text);
        void DblClick();
        void OkEnabledChanged(bool ok);
    }

    public interface _TWTShellModulesTreeCtrl
    {
        string LastSelectionInfo { get; }
        string SelItemFName { get; }
        bool LastNoTree { get; set; }
        void FullScreen(ref bool fullScreen);
        int ExecuteLegacyUI(int cmd, int param1, int param2, string text1, string text2, ref string result);
        void SetModulesMap(ModulesTreeModulesMap map);
        void SetTOCXml(string xml);
        void ScanTree(ref string name, ref string path, ref bool fastScan, ref bool noCheck, ref bool noIcons,
            ref string lastSelection, ref bool lastNoTree, ref bool updated, ref CTWTFastScanUpdateInfo updateInfo, ref string error);
        void SetRootImg(ref bool cdrom);
        int GetStartFileNamePos();
        string GetNextFileName(ref int pos);
        void RunExternalTreeScanner(ref string program);
        void CheckFile(ref string fileName, ref bool check);
        bool FileIsChecked(ref string fileName);
    }

    public interface __TWTShellModulesTreeCtrl
    {
        void BeforeRescan(ref string lastSelection);
        void Scan(string path, int modules);
        void SetStatusText(string text);
        void SetStatusText2(string text, bool enableNext);
        void SetStatusText3(string text, bool enableNext, int infoBits);
        void SetStatusText4(string text, bool enableNext, int infoBits, string n_group, int moduleId);
        void ItemDblClick();
    }
}
