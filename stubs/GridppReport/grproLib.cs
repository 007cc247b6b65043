// Plain stand-in for the Grid++Report 5 engine's interop (grproLib): the real engine is a Windows COM
// renderer that can't be had here. Only the members PayM calls; the work is done by ReportEngine.
namespace grproLib
{
    public delegate void _IGridppReportEvents_BeforePostRecordEventHandler();
    public delegate void _IGridppReportEvents_FetchRecordEventHandler();

    public class GridppReport : GridppReportStandIn.ReportEngine
    {
        public event _IGridppReportEvents_FetchRecordEventHandler FetchRecord;
        public event _IGridppReportEvents_BeforePostRecordEventHandler BeforePostRecord;

        protected override void OnFetchRecord()
        {
            if (FetchRecord != null) FetchRecord();
        }

        protected override void OnBeforePostRecord()
        {
            if (BeforePostRecord != null) BeforePostRecord();
        }
    }
}
